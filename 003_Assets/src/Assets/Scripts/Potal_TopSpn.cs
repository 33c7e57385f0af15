using UnityEngine;

public class Potal_TopSpn : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
	
	}
	
	void OnTriggerEnter(Collider other)
	{
		if(other.gameObject.tag == "Player")
		{
			// This moves whatever is tagged Player, which is not necessarily other.
			GameObject p = GameObject.FindWithTag("Player");
			GameObject s = GameObject.FindWithTag("PlayerTopSpn");
			
			p.transform.position = s.transform.position;	
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
