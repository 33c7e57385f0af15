/*
 * When the player enters, raises CurStageCount in the shared PotalBox and teleports the player to
 * the start position that StageArray gives for the new count. It then sets NextDengeonFlag on each
 * EnemyArea entry.
 */
using UnityEngine;

public class Dengeon_6_town : MonoBehaviour {
	
	public PotalBox MainPotal;
	public EnemyArea_Dengeon_Attack[] EnemyArea;
	
	// Use this for initialization
	void Start () {
	
	}
	
	void OnTriggerEnter(Collider other) {
		if (other.gameObject.tag == "Player") {
			MainPotal.CurStageCount++;
			
			GameObject Player = GameObject.FindWithTag("Player");
			int stageIndex = MainPotal.StageArray[MainPotal.SelectStageID][MainPotal.CurStageCount];		
			Player.transform.position = new Vector3(MainPotal.StartPos[stageIndex].x, MainPotal.StartPos[stageIndex].y, MainPotal.StartPos[stageIndex].z);

			// GetLength(0) is the length of this one-dimensional array, so an empty array skips
			// the loop.
			int numEnemys = EnemyArea.GetLength(0);
			for(int index = 0; index < numEnemys; index++)
			{
				EnemyArea[index].NextDengeonFlag = true;
			}
		}		
	}	
	
	// Update is called once per frame
	void Update () {
	
	}
}
