using UnityEngine;

public class Dengeon_1 : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
	
	}
	
	/// <summary>
	/// Moves the first object tagged Player to a fixed spot, which may not be the collider that
	/// entered.
	/// </summary>
	void OnTriggerEnter(Collider other) {
		if (other.gameObject.tag == "Player") {
			GameObject Player = GameObject.FindWithTag("Player");
			Player.transform.position = new Vector3(-3.78f, 6.50f, 35.72f);
		}
	}	
	
	// Update is called once per frame
	void Update () {
	
	}
}
