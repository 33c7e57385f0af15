using UnityEngine;

public class Dengeon_2 : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
	
	}
	
	/// <summary>
	/// Any Player-tagged collider entering sends the tagged player to this fixed destination.
	/// </summary>
	void OnTriggerEnter(Collider other) {
		if (other.gameObject.tag == "Player") {
			GameObject Player = GameObject.FindWithTag("Player");
			Player.transform.position = new Vector3(-61.87f, 6.50f, 47.12f);
		}
	}		
	
	// Update is called once per frame
	void Update () {
	
	}
}
