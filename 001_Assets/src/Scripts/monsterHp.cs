/*
 * Holds a single inspector-editable hit-point value, 100 by default.
 */
using UnityEngine;

[System.Serializable]
public class monsterHp : MonoBehaviour {
	
	public float monsterHP= 100;
    public virtual void Main() {}
}
