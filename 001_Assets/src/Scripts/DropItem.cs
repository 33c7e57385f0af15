/*
 * When a collider tagged Player touches the drop, writes its item id into the PlayerMain object's
 * inventory, along with its quest id (only for item 5, otherwise 0) and its stage and level capped
 * at 6 and 4. The drop then removes itself through Spawner.Destroy in its following Update.
 */
using UnityEngine;

[System.Serializable]
public class DropItem : MonoBehaviour {
	
	public bool DropItemSelect ;
	
	public GameObject Players ;
	public playerInventoryList PlayersInven;
	
	public int ItemID  ;
	public int QuestItemID ;
	
	public int CurSelectStage;
	public int CurStageLv ;
	
	public AudioClip PickSound;
			
	public virtual void   Awake (  ){
		DropItemSelect = false;
		
		// Awake needs an object tagged PlayerMain that carries a playerInventoryList.
		Players = GameObject.FindWithTag("PlayerMain");
		PlayersInven = (playerInventoryList)Players.GetComponent(typeof(playerInventoryList));
	}
	
	public virtual void   OnTriggerEnter ( Collider other  ){
		if( other.gameObject.tag == "Player" )
		{
			DropItemSelect = true;
			PlayersInven.DropItemSelect = true;
			PlayersInven.DropItemIndex = ItemID;
			if( ItemID == 5 )
				PlayersInven.DropQuestItemID = QuestItemID;
			else
				PlayersInven.DropQuestItemID = 0;
			
			if( CurSelectStage > 6 )
				CurSelectStage = 6;
			if( CurStageLv > 4 )
				CurStageLv = 4;
			
			PlayersInven.CurSelectStage = CurSelectStage;
			PlayersInven.CurStageLv = CurStageLv;
		}
	}	
	
	
	public virtual void   Update (  ){
		if( DropItemSelect == true )
		{
			DropItemSelect = false ;

			Spawner.Destroy(gameObject);
		}
	}
    public virtual void Main() {}
}
