// Stand-in for the Unity sample script Joystick (from Unity's Standard Assets (Mobile), not shipped with the
// game's code): Talk_2 and Talk_so2 only declare a field of this type and call none of its members.
using UnityEngine;

public class Joystick : MonoBehaviour {
}
