using UnityEngine;

public class Dengeon_5 : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
	
	}
	
	/// <summary>
	/// The destination is hard-coded, so moving the scene geometry needs this vector updated.
	/// </summary>
	void OnTriggerEnter(Collider other) {
		if (other.gameObject.tag == "Player") {
			GameObject Player = GameObject.FindWithTag("Player");
			Player.transform.position = new Vector3(48.14f, 2.62f, -49.09f);
		}
	}	
	
	// Update is called once per frame
	void Update () {
	
	}
}
