using UnityEngine;

public class Dengeon_4 : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
	
	}
	
	/// <summary>
	/// Teleports the Player-tagged object whenever a Player-tagged collider enters this trigger.
	/// </summary>
	void OnTriggerEnter(Collider other) {
		if (other.gameObject.tag == "Player") {
			GameObject Player = GameObject.FindWithTag("Player");
			Player.transform.position = new Vector3(12.96f, 4.15f, -18.88f);
		}
	}	
	
	// Update is called once per frame
	void Update () {
	
	}
}
