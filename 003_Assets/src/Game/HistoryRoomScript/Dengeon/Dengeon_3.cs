using UnityEngine;

public class Dengeon_3 : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
	
	}
	
	/// <summary>
	/// Fixed target; entering again repeats the jump, since no state is kept.
	/// </summary>
	void OnTriggerEnter(Collider other) {
		if (other.gameObject.tag == "Player") {
			GameObject Player = GameObject.FindWithTag("Player");
			Player.transform.position = new Vector3(45.09f, 3.05f, 76.34f);
		}
	}	
	
	// Update is called once per frame
	void Update () {
	
	}
}
