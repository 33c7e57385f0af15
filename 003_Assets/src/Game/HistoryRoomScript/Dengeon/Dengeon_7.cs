/*
 * When the player enters, raises CurStageCount in the shared PotalBox and teleports the player to
 * the StartPos entry for the new count. For example, a count going from 1 to 2 reads
 * StageArray[SelectStageID][2].
 */
using UnityEngine;

public class Dengeon_7 : MonoBehaviour {
	
	public PotalBox MainPotal;
	
	// Use this for initialization
	void Start () {
	
	}
	
	void OnTriggerEnter(Collider other) {
		if (other.gameObject.tag == "Player") {
			MainPotal.CurStageCount++;
			
			GameObject Player = GameObject.FindWithTag("Player");
			int stageIndex = MainPotal.StageArray[MainPotal.SelectStageID][MainPotal.CurStageCount];		
			Player.transform.position = new Vector3(MainPotal.StartPos[stageIndex].x, MainPotal.StartPos[stageIndex].y, MainPotal.StartPos[stageIndex].z);
		}		
	}	
	
	// Update is called once per frame
	void Update () {
	
	}
}
