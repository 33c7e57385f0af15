/*
 * When the player enters, moves to the next stage of the route selected in the shared
 * PotalBoxsoso. It raises CurStageCount, destroys any portal objects that were created, and
 * teleports the player to the new stage's start position, with no loading step.
 */
using UnityEngine;

public class Dengeon_6_nextsoso : MonoBehaviour {
		
	public PotalBoxsoso		MainPotal;
	
	// Use this for initialization
	void Start () {
	
	}
	
	void OnTriggerEnter(Collider other) {
		if (other.gameObject.tag == "Player") {
			MainPotal.CurStageCount++;
			if(MainPotal.bCreatePotal == true)
			{
				// Destory
				if(MainPotal.StageStartPosID == 4)
				{
					Destroy(MainPotal.thisPotalObj);
					Destroy(MainPotal.thisPotalObj1);
				}
				else if(MainPotal.StageStartPosID == 3)
				{
					Destroy(MainPotal.thisPotalObj);
					Destroy(MainPotal.thisPotalObj1);
					Destroy(MainPotal.thisPotalObj2);
				}
				else
				{
					Destroy(MainPotal.thisPotalObj);
				}
				MainPotal.bCreatePotal = false;
			}	
			
			GameObject Player = GameObject.FindWithTag("Player");
			int stageIndex = MainPotal.StageArray[MainPotal.SelectStageID][MainPotal.CurStageCount];		
			Player.transform.position = new Vector3(MainPotal.StartPos[stageIndex].x, MainPotal.StartPos[stageIndex].y, MainPotal.StartPos[stageIndex].z);
		}		
	}	
	
	// Update is called once per frame
	void Update () {
	
	}
}
