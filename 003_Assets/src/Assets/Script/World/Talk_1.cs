/*
 * Drives one NPC's quest dialogue and rewards for the NPC whose quest-table ID is held in NpcID.
 * Trigger callbacks open and close the conversation and handle delivery quests that end here.
 * FixedUpdate, which runs before OnGUI each frame, does two jobs: it scans the player's
 * in-progress quests for one of this NPC's quests whose condition is met, and it decides whether
 * to offer QuestNextID. OnGUI then draws, from the flags those steps leave behind, either the talk
 * pages, the offer window, the reward window or a fallback line, and applies accept or reward
 * changes to QuestPlayer.Questinfo before saving. Three other NPC components are called through
 * DeliverQuestComplete and NoDeliverQuestComplete when a delivery quest moves between NPCs.
 */
using UnityEngine;
using System;

public class Talk_1 : MonoBehaviour {
	
	/// <summary>
	/// Set when the player enters the trigger, so a repeated OnTriggerEnter does not reopen the
	/// talk; cleared on exit or when a close button is pressed.
	/// </summary>
	bool 		Chktests;
	public Texture 		BackSteamTalkFace;
	public GameObject	CameraTYPE_NPC;
	public GameObject 	OrgCamera;
	public float		TexPosX;
	public float		TexPosY;
	
	public	GUIStyle 		OkBtn;
	public	GUIStyle 		NoBtn;
	public	GUIStyle 		OkNpcBtn;
	public	AudioClip		BtnSound;
	
	public	Texture    		TexItemMoney;
	public	Texture    		TexItemExp;
	public	GUISkin				FontSkin;
	public	GameSaveLoad	SaveLoadFile;
	/// <summary>
	/// While true, FixedUpdate switches to the NPC camera and OnGUI draws the conversation UI.
	/// </summary>
	public	bool			bTalk;
	public GameObject   QuestObject;
	public GameObject   QuestComleteObject;
	public GameObject   QuestPosition;
	private     GameObject  thisQuestObj;
	private     GameObject  thisQuestComleteObj;
	/// <summary>
	/// True when QuestNextID is already in the progress list. It is only recomputed in the offer
	/// check in FixedUpdate, and OnGUI reads it to choose between the offer window and the fallback
	/// line.
	/// </summary>
	private		bool        bChk;
	/// <summary>
	/// Latches once a next-quest offer has been set up, so FixedUpdate does not spawn the offer
	/// marker again each step; cleared after a reward is taken.
	/// </summary>
	private     bool        bInitChkQuest;
	/// <summary>
	/// Quest ID currently awaiting its reward. FixedUpdate skips this ID so a completed quest is
	/// not detected again while its reward window is pending; 0 means none.
	/// </summary>
	private		int	   CompleteID;
	/// <summary>
	/// Quest type code (the Flag01 value) of the quest being rewarded, used on reward confirmation
	/// to pick which tracking fields in Questinfo to reset.
	/// </summary>
	private		int 	   CompleteFlag;
	public      Texture     BackTextureQuest;
	public      XmlFileReadWirte  QuestData;
	public		playerInventoryList  QuestPlayer;
	public		InventoryWin playerinvens;
	private		int		CompensationItemType;
	private 	int		CompensationItemID;
	private		int		CompensationMoney;
	private		int		CompensationExp;
	private		int		SelectQuestID;
	public		bool		bQuestCompleteChk;
	private		bool		bQuestCompensation;
	private     WordEntity  SelectWordEntity;
	/// <summary>
	/// Index into QuestProgressListID of the quest being rewarded; that slot is read for the reward
	/// text and zeroed when the reward is taken.
	/// </summary>
	private     int         CompleteListID;
	public		bool		bQuestEvent;
	public		int			EventID;
	public		int			QuestNextID;
	public		bool		bQuestResiveEvent;
	public 		Texture     BgQuestAccepted;
	public		Texture     BgQuestComplete;
	private     bool		bQuestMarkAccept;
	private		bool		bQuestMarkComplete;
	public		Texture[]	NumberIcon;
	/// <summary>
	/// Single counter shared by the accept and complete banners in OnGUI; it counts OnGUI calls,
	/// not seconds.
	/// </summary>
	private     int			DisplayTime;
	private		int			DisplayTimeMax =100;
	/// <summary>
	/// True while the multi-page quest talk is being stepped through before the offer window
	/// appears.
	/// </summary>
	private		bool		bTalkProcess;
	public		Texture		BgQuest;
	public		Texture		BgChildNextQuest;
	public		Texture		BgDengeonPreviewWin;
	public		Texture		BgNextQuestinfo;
	
	public		GUIStyle	BtnChallenge;
	public		GUIStyle	BtnQuestNo;
	public		GUIStyle	BtnWndClose;
	
	public 		Texture     BgBoxCompensation;
	public 		Texture     BgBoxCompensationText;
	
	public		Vector3 	[] QuestNpcPos;
	public		GameObject 	QuestSelectNpcEff;
	private		GameObject 	InstanceQuestSelectNpcEff;
	/// <summary>
	/// ID of the delivery quest this NPC handed out, used by DeliverQuestComplete to find its
	/// progress slot and reward.
	/// </summary>
	public		int		DeliverQuestID;
	/// <summary>
	/// Set by OnGUI while talk pages are showing and after a reward is confirmed; OnTriggerStay
	/// uses it to reopen the talk while the player is still inside the trigger.
	/// </summary>
	public		bool		NextQuest;
	/// <summary>
	/// Compared with WordEntity.NPCID and with the delivery source and destination IDs, so only
	/// quests tied to this NPC ID are handled here.
	/// </summary>
	private		int		NpcID =4;
	/// <summary>
	/// Page index of the quest talk: 0 shows the generic greeting line, 1 to 4 show _QuestTalk01 to
	/// _QuestTalk04.
	/// </summary>
	public		int		CurQuestTalkPage;
	
	/// <summary>
	/// NPC01, NPC02 and NPC03 are called when Questinfo.SrcDeliverNpcID is 1, 2 or 3 respectively.
	/// </summary>
	public		Talk_4      NPC01;
	public		Talk_5      NPC02;
	public		Talk_3      NPC03;
	
	public   Texture[]  BgQuestinfoShotTex;
	public   Texture[]  BgQuestinfoShotTex_En;
	public      Health  HealthPlayer;
	public      XmlTalkReadWirte  XmlTalk;
	public int      SelectCharicID;
	
	void    Awake() {

	}
	void start () {
	Chktests = false;
	bTalk = false;
	}
	
	/// <summary>
	/// Opens the conversation on the first player contact and resets the talk page. If a delivery
	/// quest is running, is not yet delivered, and targets this NPC, it marks the delivery done and
	/// tells the source NPC component to show its reward; bTalk is then cleared so this NPC's own
	/// talk does not open alongside it.
	/// </summary>
	void OnTriggerEnter ( Collider  other) {


	    if(other.gameObject.tag == "Player") {
		       if( Chktests == false) {
			  Chktests = true;
			  bTalk = true;
			 playerinvens.bTalkNpc = true;
			 CurQuestTalkPage =0;
			 if(QuestPlayer.Questinfo.bQuestDeliver==true && QuestPlayer.Questinfo.bQuestResultDeliver==false) {
			    if(QuestPlayer.Questinfo.DecDeliverNpcID == NpcID) {
				    QuestPlayer.Questinfo.bQuestResultDeliver = true;
				    if(QuestPlayer.Questinfo.SrcDeliverNpcID==1) {
				       NPC01.DeliverQuestComplete();
					}
				   if(QuestPlayer.Questinfo.SrcDeliverNpcID==2) {
				       NPC02.DeliverQuestComplete();
					}
				    if(QuestPlayer.Questinfo.SrcDeliverNpcID==3) {
				       NPC03.DeliverQuestComplete();
					}
				   bTalk = false;
				}
			 }
		       }
	       }
	
	   }

    /// <summary>
    /// Reopens the conversation while the player remains in the trigger, but only after NextQuest
    /// was set, for example after a reward was confirmed, so the next quest can be offered without
    /// leaving and re-entering.
    /// </summary>
    void OnTriggerStay(Collider other) {
        if (other.gameObject.tag == "Player" && !bTalk && NextQuest)
        {
            Chktests = true;
            bTalk = true;
            playerinvens.bTalkNpc = true;
        }
    }
	/// <summary>
	/// Ends the conversation when the player leaves. If a delivery to this NPC had been marked done
	/// but its reward not yet taken, the mark is undone and the source NPC is told to withdraw its
	/// reward prompt.
	/// </summary>
	void OnTriggerExit (Collider  other) {
      if(other.gameObject.tag == "Player") {
		        bTalk = false;
			Chktests = false;
		  	playerinvens.bTalkNpc = false;
			if(QuestPlayer.Questinfo.bQuestDeliver==true && QuestPlayer.Questinfo.bQuestResultDeliver==true)
			{
			    if( QuestPlayer.Questinfo.DecDeliverNpcID == NpcID ) {
				    QuestPlayer.Questinfo.bQuestResultDeliver = false;
				    if(QuestPlayer.Questinfo.SrcDeliverNpcID==1) {
				       NPC01.NoDeliverQuestComplete()	;
					}
				   	if(QuestPlayer.Questinfo.SrcDeliverNpcID==2) {
				       NPC02.NoDeliverQuestComplete()	;
					}
				   	if(QuestPlayer.Questinfo.SrcDeliverNpcID==3) {
				       NPC03.NoDeliverQuestComplete()	;
					}
				   	bTalk = false;
				}
			 }
	       }
		// This camera restore sits outside the Player tag check, so any collider leaving the
		// trigger switches back to OrgCamera if the NPC camera is active.
		if(CameraTYPE_NPC.GetComponent<Camera>().enabled == true) {
				   CameraTYPE_NPC.GetComponent<Camera>().enabled = false;
				   OrgCamera.GetComponent<Camera>().enabled = true;
				}
	}
	
	/// <summary>
	/// Called by another NPC component when a delivery this NPC handed out is cancelled by the
	/// player walking away. The reward prompt is cleared only if the delivered flag really is
	/// false, so a late call after a fresh delivery has no effect.
	/// </summary>
	public void  NoDeliverQuestComplete() {
	   if(QuestPlayer.Questinfo.bQuestResultDeliver == false ) {
				bQuestCompleteChk = false;
				bQuestCompensation = false;
				}
	}
	/// <summary>
	/// Called by another NPC component when the player reaches the delivery target for a quest this
	/// NPC handed out. It finds DeliverQuestID's slot in the progress list, loads its reward, and
	/// sets both completion flags so OnGUI goes straight to the reward window. If the ID is not
	/// found, index 0 is used.
	/// </summary>
	public void  DeliverQuestComplete() {
	 if( QuestPlayer.Questinfo.bQuestResultDeliver == true ) {
	        int     loadCount = QuestPlayer.Questinfo.QuestProgressListID.Length;
			int    tempholdListID =0;
		       
		         // Linear search for the slot. Example: list [12, 30, 0] with DeliverQuestID 30
		         // gives tempholdListID 1.
		         for(int i=0; i<loadCount; i++)
				 {
				  if(DeliverQuestID == QuestPlayer.Questinfo.QuestProgressListID[i])
				  {
				    tempholdListID = i;
					break;
				  }
				 }
 
	    	  WordEntity        findData = QuestData.GetInfo(DeliverQuestID );    
		      CompensationItemType = findData._itemID;
		      CompensationItemID   = findData._CompensationItemID;
		      CompensationMoney = findData._Compensation;
		      CompensationExp  = findData._Exp;
		      CompleteListID =tempholdListID;
			  // Type 11 is the delivery type, so the reward confirmation in OnGUI clears the
			  // delivery state and destroys its markers.
			  CompleteFlag =11;
			  
			  bQuestCompleteChk = true;
			  bQuestCompensation = true;
			  CompleteID = DeliverQuestID;
			  bTalk = false;
		 }
	}
	
	/// <summary>
	/// Runs each physics step. It first swaps to the NPC camera when a talk is open. It then looks
	/// for a completable quest belonging to this NPC. Finally it prepares the offer for
	/// QuestNextID.
	/// </summary>
	void FixedUpdate()
	{
	if((bTalk==true) && OrgCamera.GetComponent<Camera>().enabled==true )
	{
	    OrgCamera.GetComponent<Camera>().enabled = false;
	    CameraTYPE_NPC.GetComponent<Camera>().enabled = true;
		// Relies on the legacy Animation component on CameraTYPE_NPC having a clip with this name.
		CameraTYPE_NPC.animation.Play("NpcCAM04");
	}
	
	// Completion scan. Empty slots (0) are skipped, and the first quest of this NPC whose
	// condition holds fills the reward fields, spawns the completion marker and stops the loop.
	// Because the scan repeats every step, CompleteID stops the same quest from spawning a new
	// marker each time.
	int loadCount = QuestPlayer.Questinfo.QuestProgressListID.Length;
	
      for(int i=0; i<loadCount; i++)
	  {
	    
		     int  QuestID= QuestPlayer.Questinfo.QuestProgressListID[i];
		     if(QuestID == 0) continue;
		     WordEntity        findData = QuestData.GetInfo(QuestID );    
		     if(findData.NPCID==NpcID && CompleteID != QuestID) {
				 // Kill-count types (1, 2, 3, 6, 7, 8, 9) complete when their tracking flag is on
				 // and the counter has reached Flag02. Example: Flag02 = 10 and
				 // QuestHelMobKillCount = 10 passes, 9 does not.
				 if (findData.Flag01 ==1 )
				 {
				 		if(QuestPlayer.Questinfo.bQuestHelMobKillCount ==true && findData.Flag02 <= QuestPlayer.Questinfo.QuestHelMobKillCount ) {
						     CompensationItemType = findData._itemID;
						     CompensationItemID   = findData._CompensationItemID;
						     CompensationMoney = findData._Compensation;
						     CompensationExp  = findData._Exp;
						     CompleteListID =i;
					  	     CompleteFlag =1;
						    thisQuestComleteObj =  Instantiate(QuestComleteObject, QuestPosition.transform.position,  QuestPosition.transform.rotation) as GameObject;
						     bQuestCompleteChk = true;
						     CompleteID = QuestID;
						     Debug.Log("Coloetesa");
						break;
						}
					}		
					
				 if (findData.Flag01 ==2 )
				 {
				 	if(QuestPlayer.Questinfo.bQuestOreMobKillCount ==true &&  findData.Flag02 <= QuestPlayer.Questinfo.QuestOreMobKillCount ) {
				     CompensationItemType = findData._itemID;
				     CompensationItemID   = findData._CompensationItemID;
				     CompensationMoney = findData._Compensation;
				     CompensationExp  = findData._Exp;
				     CompleteListID =i;
				 	 CompleteFlag =2;
					  thisQuestComleteObj =  Instantiate(QuestComleteObject, QuestPosition.transform.position,  QuestPosition.transform.rotation) as GameObject;
					  bQuestCompleteChk = true;
					  CompleteID = QuestID;
					  Debug.Log("Coloet111esa");
					break;
					}
				}		
				 if (findData.Flag01 ==3 )
				 {
				 		if(QuestPlayer.Questinfo.bQuestBossHelMobKillCount ==true && findData.Flag02 <= QuestPlayer.Questinfo.QuestBossHelMobKillCount ) {
						     CompensationItemType = findData._itemID;
						     CompensationItemID   = findData._CompensationItemID;
						     CompensationMoney = findData._Compensation;
						     CompensationExp  = findData._Exp;
						     CompleteListID =i;
					  	     CompleteFlag =3;
						    thisQuestComleteObj =  Instantiate(QuestComleteObject, QuestPosition.transform.position,  QuestPosition.transform.rotation) as GameObject;
						    
						    bQuestCompleteChk = true;
						    CompleteID = QuestID;
						   Debug.Log("Coloet111esa");
						break;
						}
				}
				if (findData.Flag01 ==6 )
				 {
				 	if(QuestPlayer.Questinfo.bQuestBetMobKillCount ==true &&   findData.Flag02 <= QuestPlayer.Questinfo.QuestBetMobKillCount ) {
				     CompensationItemType = findData._itemID;
				     CompensationItemID   = findData._CompensationItemID;
				     CompensationMoney = findData._Compensation;
				     CompensationExp  = findData._Exp;
				     CompleteListID =i;
				 	 CompleteFlag =6;
					  thisQuestComleteObj =  Instantiate(QuestComleteObject, QuestPosition.transform.position,  QuestPosition.transform.rotation) as GameObject;
					  bQuestCompleteChk = true;
					  CompleteID = QuestID;
					break;
					}
				}			
				if (findData.Flag01 ==7 )
				 {
				 	if(QuestPlayer.Questinfo.bQuestbotdariMobKillCount ==true &&   findData.Flag02 <= QuestPlayer.Questinfo.QuestbotdariMobKillCount ) {
				     CompensationItemType = findData._itemID;
				     CompensationItemID   = findData._CompensationItemID;
				     CompensationMoney = findData._Compensation;
				     CompensationExp  = findData._Exp;
				     CompleteListID =i;
				 	 CompleteFlag =7;
					  thisQuestComleteObj =  Instantiate(QuestComleteObject, QuestPosition.transform.position,  QuestPosition.transform.rotation) as GameObject;
					  bQuestCompleteChk = true;
					  CompleteID = QuestID;
					break;
					}
				}		
				if (findData.Flag01 ==8 )
				 {
				 	if(QuestPlayer.Questinfo.bQuestmoiMobKillCount ==true &&  findData.Flag02 <= QuestPlayer.Questinfo.QuestmoiMobKillCount ) {
				     CompensationItemType = findData._itemID;
				     CompensationItemID   = findData._CompensationItemID;
				     CompensationMoney = findData._Compensation;
				     CompensationExp  = findData._Exp;
				     CompleteListID =i;
				 	 CompleteFlag =8;
					  thisQuestComleteObj =  Instantiate(QuestComleteObject, QuestPosition.transform.position,  QuestPosition.transform.rotation) as GameObject;
					  bQuestCompleteChk = true;
					  CompleteID = QuestID;
					break;
					}
				}				
				if (findData.Flag01 ==9 )
				 {
				 	if(QuestPlayer.Questinfo.bQuestKelterMobKillCount ==true &&   findData.Flag02 <= QuestPlayer.Questinfo.QuestKelterMobKillCount ) {
				     CompensationItemType = findData._itemID;
				     CompensationItemID   = findData._CompensationItemID;
				     CompensationMoney = findData._Compensation;
				     CompensationExp  = findData._Exp;
				     CompleteListID =i;
				 	 CompleteFlag =9;
					  thisQuestComleteObj =  Instantiate(QuestComleteObject, QuestPosition.transform.position, QuestPosition.transform.rotation) as GameObject;
					  bQuestCompleteChk = true;
					  CompleteID = QuestID;
					break;
					}
				}		
				// Types 10, 12, 13, 5 and 15 complete when both the "started" flag and its
				// matching result flag are true; other code is expected to set the result flag.
				if (findData.Flag01 ==10 )
				 {
				 	if( (QuestPlayer.Questinfo.bQuestCombinLv ==true  &&  QuestPlayer.Questinfo.bQuestResultCombinLv==true) )  {
				     CompensationItemType = findData._itemID;
				     CompensationItemID   = findData._CompensationItemID;
				     CompensationMoney = findData._Compensation;
				     CompensationExp  = findData._Exp;
				     CompleteListID =i;
				 	 CompleteFlag =10;
					  thisQuestComleteObj =  Instantiate(QuestComleteObject, QuestPosition.transform.position,  QuestPosition.transform.rotation) as GameObject;
					  bQuestCompleteChk = true;
					  CompleteID = QuestID;
					  Debug.Log("Coloet111esa");
					break;
					}
				}
				// Delivery completion sets no marker here, unlike the other types; the marker for
				// a delivery is spawned at the target NPC when the quest is accepted.
				if (findData.Flag01 ==11 )
				 {
				 	if( (QuestPlayer.Questinfo.bQuestDeliver ==true  &&  QuestPlayer.Questinfo.bQuestResultDeliver==true) )  {
				     CompensationItemType = findData._itemID;
				     CompensationItemID   = findData._CompensationItemID;
				     CompensationMoney = findData._Compensation;
				     CompensationExp  = findData._Exp;
				     CompleteListID =i;
				 	 CompleteFlag =11;
					    bQuestCompleteChk = true;
					  CompleteID = QuestID;
					break;
					}
				}	
				if (findData.Flag01 ==12 )
				 {
				 	if( (QuestPlayer.Questinfo.bQuestSell ==true  &&  QuestPlayer.Questinfo.bQuestResultSell==true) )  {
				     CompensationItemType = findData._itemID;
				     CompensationItemID   = findData._CompensationItemID;
				     CompensationMoney = findData._Compensation;
				     CompensationExp  = findData._Exp;
				     CompleteListID =i;
				 	 CompleteFlag =12;
					  thisQuestComleteObj =  Instantiate(QuestComleteObject, QuestPosition.transform.position,  QuestPosition.transform.rotation) as GameObject;
					  bQuestCompleteChk = true;
					  CompleteID = QuestID;
					break;
					}
				}
				if (findData.Flag01 ==13 )
				 {
				 	if( (QuestPlayer.Questinfo.bQuestSkillLearn ==true  &&  QuestPlayer.Questinfo.bQuestResultSkillLearn==true) )  {
				     CompensationItemType = findData._itemID;
				     CompensationItemID   = findData._CompensationItemID;
				     CompensationMoney = findData._Compensation;
				     CompensationExp  = findData._Exp;
				     CompleteListID =i;
				 	 CompleteFlag =13;
					  thisQuestComleteObj =  Instantiate(QuestComleteObject, QuestPosition.transform.position, QuestPosition.transform.rotation) as GameObject;
					  bQuestCompleteChk = true;
					  CompleteID = QuestID;
					break;
					}
				}		  
				if (findData.Flag01 ==5 )
				 {
				 	if( (QuestPlayer.Questinfo.bStageClear ==true  &&  QuestPlayer.Questinfo.bResultStageClear==true) )  {
				     CompensationItemType = findData._itemID;
				     CompensationItemID   = findData._CompensationItemID;
				     CompensationMoney = findData._Compensation;
				     CompensationExp  = findData._Exp;
				     CompleteListID =i;
				 	 CompleteFlag =5;
					  thisQuestComleteObj =  Instantiate(QuestComleteObject, QuestPosition.transform.position, QuestPosition.transform.rotation) as GameObject;
					  bQuestCompleteChk = true;
					  CompleteID = QuestID;
					break;
					}
				}
				// Item collection compares Flag04, not Flag02, against the collected count.
				if (findData.Flag01 ==14 )
				 {
				 	if(QuestPlayer.Questinfo.bQuestItemCollection ==true )  {
					Debug.Log("bQuestItemCollection-FindData.Flag04"+findData.Flag04+"oo"+QuestPlayer.Questinfo.QuestItemCollectionCount);
						if(findData.Flag04 <= QuestPlayer.Questinfo.QuestItemCollectionCount)
						{
						     CompensationItemType = findData._itemID;
						     CompensationItemID   = findData._CompensationItemID;
						     CompensationMoney = findData._Compensation;
						     CompensationExp  = findData._Exp;
						     CompleteListID =i;
					 	     CompleteFlag =14;
							  thisQuestComleteObj =  Instantiate(QuestComleteObject, QuestPosition.transform.position,  QuestPosition.transform.rotation) as GameObject;
							  bQuestCompleteChk = true;
							  CompleteID = QuestID;
						break;
						}
					}
				}
				if (findData.Flag01 ==15 )
				 {
				 	if( (QuestPlayer.Questinfo.bQuestCombinCryStalLv ==true  &&  QuestPlayer.Questinfo.bQuestResultCrytalCombinLv==true) )  {
				     CompensationItemType = findData._itemID;
				     CompensationItemID   = findData._CompensationItemID;
				     CompensationMoney = findData._Compensation;
				     CompensationExp  = findData._Exp;
				     CompleteListID =i;
				 	 CompleteFlag =15;
					  thisQuestComleteObj =  Instantiate(QuestComleteObject, QuestPosition.transform.position, QuestPosition.transform.rotation) as GameObject;
					  bQuestCompleteChk = true;
					  CompleteID = QuestID;
					  Debug.Log("Coloet111esa");
					break;
					}
				}
		  }
	   }
	
	     // Next-quest offer. It runs once per QuestNextID while bInitChkQuest is false, and only
	     // when the player's level is at least Flag05 and the quest belongs to this NPC.
	     if(QuestNextID != 0 && bInitChkQuest==false )
		 {
			 loadCount = QuestPlayer.Questinfo.QuestProgressListID.Length;
			 bChk =false;
			 Debug.Log("QuestProgressCount"+loadCount);
				WordEntity        findData = QuestData.GetInfo(QuestNextID );
			  float TempValue =  findData.Flag05;
	           if( TempValue <=HealthPlayer.MyLevel &&   NpcID==findData.NPCID ) {
				// Sets bChk if the quest is already in progress; in that case no offer is made,
				// and the fallback line is shown instead.
				for(int i=0; i<loadCount; i++)
				{
			
					if(QuestNextID == QuestPlayer.Questinfo.QuestProgressListID[i])
					{
						Debug.Log("bChk = true");
						bChk = true;
					}
				}
			
				// When the quest is new, it becomes SelectQuestID, its marker is spawned, and the
				// talk pages start. QuestNextID is cleared so the offer is not rebuilt.
				if(!bChk)
				{
				 bInitChkQuest = true;
	             SelectQuestID = QuestNextID;
				  thisQuestObj =  Instantiate(QuestObject, QuestPosition.transform.position,  QuestPosition.transform.rotation) as GameObject;
				  QuestNextID =0;
				  bTalkProcess = true;
				}
				        }
		 }
	}
	
	/// <summary>
	/// Draws all NPC UI. OnGUI can be called several times per frame (once per GUI event), so the
	/// button handlers below run inside whichever call receives the click.
	/// </summary>
	void OnGUI () {
		
		
		// Banner timer: DisplayTime counts up from 0, and the banner draws on every call until
		// DisplayTime exceeds DisplayTimeMax, which is 101 calls for a max of 100; then the flag
		// and the counter reset.
		if(bQuestMarkComplete) {
		   if(DisplayTime>DisplayTimeMax) {
		      bQuestMarkComplete = false;
			  DisplayTime =0;
			  }else {
			  DisplayTime++;
			     GUI.DrawTexture(new Rect(Screen.width/2-70.1f,Screen.height/2-57.94f,148		,63							),BgQuestComplete);
			     
				  }
		   }
		
		if(bQuestMarkAccept) {
		   if(DisplayTime>DisplayTimeMax) {
		      bQuestMarkAccept = false;
			  DisplayTime =0;
			  }else {
			  DisplayTime++;
			     GUI.DrawTexture(new Rect(Screen.width/2-70.1f,Screen.height/2-57.94f,148		,63							),BgQuestAccepted);
			     
				  }
		   }		
		
	// Conversation UI. When a completion is pending it shows a prompt that leads to the reward
	// window; otherwise it steps through the quest talk and then shows the offer window.
	if(bTalk==true)
	{
		GUI.skin = FontSkin;
	    if( bQuestCompleteChk == true) {
		  // Before the reward window opens, a talk line is shown; pressing OK sets
		  // bQuestCompensation, which makes the reward block below take over.
		  if(bQuestCompensation == false) {
		  GUI.DrawTexture(new Rect(0, Screen.height/2+477-415,800,183),BackSteamTalkFace);
		 GUI.Label(new Rect(240.57f,378.3f,600,240),XmlTalk.GetInfo(18).Talk01);
		  if( GUI.Button (new Rect(Screen.width/2+300,Screen.height/2+221-62,64,64	),"",OkNpcBtn)) {
		        bQuestCompensation = true;
				}
		  }
		}else {
		   // Talk paging. Each OK press loads the selected quest into QuestData._currentWord and
		   // advances the page. Once the page reaches _QuestTalkSize, paging ends and the page
		   // resets, which lets the offer window below appear.
		   if(bTalkProcess) {
		     GUI.DrawTexture(new Rect(0, Screen.height/2+477-415,800,183),BackSteamTalkFace);
			 if(CurQuestTalkPage==0) {
		       
			   GUI.Label(new Rect(85,378.3f,600,240), XmlTalk.GetInfo(19).Talk01 );
			 }
			 if( GUI.Button (new Rect(Screen.width/2+300,Screen.height/2+221-62,64,64	),"",OkNpcBtn)) {
						QuestData.SetInfo(SelectQuestID);
			        CurQuestTalkPage++;
				}
			 if(QuestData._currentWord!=null)	{
			   if( QuestData._currentWord._QuestTalkSize > CurQuestTalkPage)	{ 
			       if(CurQuestTalkPage==1) {
			         GUI.Label(new Rect(85,378.3f,600,240),QuestData._currentWord._QuestTalk01);
			       }
			       if(CurQuestTalkPage==2) {
			         GUI.Label(new Rect(85,378.3f,600,240),QuestData._currentWord._QuestTalk02);
			       }
			       if(CurQuestTalkPage==3) {
			         GUI.Label(new Rect(85,378.3f,600,240),QuestData._currentWord._QuestTalk03);
			       }
			       if(CurQuestTalkPage==4) {
			         GUI.Label(new Rect(85,378.3f,600,240),QuestData._currentWord._QuestTalk04);
			       }
				}else {
				  bTalkProcess = false;
				   CurQuestTalkPage =0;
				}
			  }
			   // Keeps NextQuest true while pages are showing, so OnTriggerStay can restore bTalk;
			   // otherwise it is cleared each call.
			   NextQuest = true;
		   }else {
		     NextQuest = false;
		    }
		   
		   // Offer window, shown once paging is finished for a selected quest that is not already
		   // in progress. The reward fields and SelectWordEntity are refreshed from the quest
		   // table on every call.
		   if(bChk == false && SelectQuestID!=0 && bTalkProcess==false ) 
		   {
		     GUI.DrawTexture(new Rect(0, 0,800,480),BgQuest);
			   GUI.DrawTexture(new Rect(285f, 80.67f,512,256),BgChildNextQuest);
			   GUI.DrawTexture(new Rect(-31.48f, 80.96f,512,256),BgDengeonPreviewWin);
			   GUI.DrawTexture(new Rect(Screen.width/2-(285.23f),Screen.height/2-(89.32f),215,165),BgNextQuestinfo);
			 
			   QuestData.SetInfo(SelectQuestID);
			   
		   	   GUI.color = Color.yellow;
			    GUI.Label(new Rect(Screen.width/2-(220.72f),Screen.height/2-(136.61f),100,100),QuestData._currentWord._QuestName );
			    GUI.color = Color.white;
		       GUI.Label(new Rect(Screen.width/2+(26.14f),Screen.height/2-(102.35f),250,100),QuestData._currentWord.QuestInfo );
				CompensationItemID = QuestData._currentWord._CompensationItemID;
				 CompensationItemType = QuestData._currentWord.itemID;
				 CompensationMoney = QuestData._currentWord._Compensation;
				 CompensationExp   = QuestData._currentWord._Exp;
				 SelectWordEntity = QuestData._currentWord;
				 
				 // Languages 0 uses BgQuestinfoShotTex and any other value uses
				 // BgQuestinfoShotTex_En. The index is chosen from Flag01: for type 11 it is
				 // Flag02, the same value that becomes DecDeliverNpcID on accept; types 12, 13, 1
				 // and 2 use 0, 5, 6 and 7; every other type uses 1.
				 if(playerinvens.Languages==0) {
				   if(SelectWordEntity.Flag01==11)
				    {
				       int   sex = SelectWordEntity.Flag02;
				       GUI.DrawTexture(new Rect(Screen.width/2-(285.23f),Screen.height/2-(89.32f),215,165),BgQuestinfoShotTex[sex]);
				     }
				    else if(SelectWordEntity.Flag01==12)
				    {
				       GUI.DrawTexture(new Rect(Screen.width/2-(285.23f),Screen.height/2-(89.32f),215,165),BgQuestinfoShotTex[0]);
				     }
					else if(SelectWordEntity.Flag01==13)
				    {
				       GUI.DrawTexture(new Rect(Screen.width/2-(285.23f),Screen.height/2-(89.32f),215,165),BgQuestinfoShotTex[5]);
				     }
					else if(SelectWordEntity.Flag01==1)
				    {
				       GUI.DrawTexture(new Rect(Screen.width/2-(285.23f),Screen.height/2-(89.32f),215,165),BgQuestinfoShotTex[6]);
				     }
					else if(SelectWordEntity.Flag01==2)
				    {
				       GUI.DrawTexture(new Rect(Screen.width/2-(285.23f),Screen.height/2-(89.32f),215,165),BgQuestinfoShotTex[7]);
				     }
				    else {
				      GUI.DrawTexture(new Rect(Screen.width/2-(285.23f),Screen.height/2-(89.32f),215,165),BgQuestinfoShotTex[1]);
				    }
				   }else {
				   
				   
				   if(SelectWordEntity.Flag01==11)
				    {
				       int   sex = SelectWordEntity.Flag02;
				       GUI.DrawTexture(new Rect(Screen.width/2-(285.23f),Screen.height/2-(89.32f),215,165),BgQuestinfoShotTex_En[sex]);
				     }
				    else if(SelectWordEntity.Flag01==12)
				    {
				       GUI.DrawTexture(new Rect(Screen.width/2-(285.23f),Screen.height/2-(89.32f),215,165),BgQuestinfoShotTex_En[0]);
				     }
					else if(SelectWordEntity.Flag01==13)
				    {
				       GUI.DrawTexture(new Rect(Screen.width/2-(285.23f),Screen.height/2-(89.32f),215,165),BgQuestinfoShotTex_En[5]);
				     }
					else if(SelectWordEntity.Flag01==1)
				    {
				       GUI.DrawTexture(new Rect(Screen.width/2-(285.23f),Screen.height/2-(89.32f),215,165),BgQuestinfoShotTex_En[6]);
				     }
					else if(SelectWordEntity.Flag01==2)
				    {
				       GUI.DrawTexture(new Rect(Screen.width/2-(285.23f),Screen.height/2-(89.32f),215,165),BgQuestinfoShotTex_En[7]);
				     }
				    else {
				      GUI.DrawTexture(new Rect(Screen.width/2-(285.23f),Screen.height/2-(89.32f),215,165),BgQuestinfoShotTex_En[1]);
				    }
				    
				    
				    }
				 // Reward item icon by CompensationItemType: 10 weapon table, 11 jacket table, 1
				 // use-item table. Item IDs start at 1, so ID - 1 indexes the table.
				 if(CompensationItemType==10)
				 		{		
				 		   GUI.DrawTexture(new Rect(Screen.width/2+24.42f,Screen.height/2+(8.67f),64,64),playerinvens.ItemInvenIconSlot[QuestPlayer.WeaponItemInfo[CompensationItemID-1].IconIndex]);
				 		}
				 if(CompensationItemType==11)
				 		{		
				 		   GUI.DrawTexture(new Rect(Screen.width/2+24.42f,Screen.height/2+(8.67f),64,64),playerinvens.ItemInvenJacketIconSlot[QuestPlayer.SteamTongItem1[CompensationItemID-1].Iconid]);
				 		}		 		
				 if(CompensationItemType==1)
				 		{		
				 		   GUI.DrawTexture(new Rect(Screen.width/2+24.42f,Screen.height/2+(8.67f),64,64),playerinvens.ItemInvenUseItemIconSlot[QuestPlayer.UseIteminfo[CompensationItemID-1].Iconid]);
				 		}				 				 				 
				 GUI.DrawTexture(new Rect(Screen.width/2+126.4f,Screen.height/2+(19.36f),32,32),TexItemMoney);
		       GUI.color = Color.yellow;
		       GUI.Label(new Rect(Screen.width/2+(129.83f),Screen.height/2+(52.75f),150,30),""+CompensationMoney );
			 GUI.color = Color.white;
		       GUI.Label(new Rect(Screen.width/2+(216.65f),Screen.height/2+(28.72f),150,30),"Exp"  );
		       GUI.Label(new Rect(Screen.width/2+(220.65f),Screen.height/2+(53.95f),150,30),""+CompensationExp  );
			    // Declining or closing the window only ends the talk and restores the camera;
			    // SelectQuestID stays set, so the offer shows again on the next talk.
			    if(GUI.Button(new Rect(Screen.width/2-(20),Screen.height/2+(118.05f),128,64),"",BtnQuestNo)) {
				   bTalk = false;
				   Chktests = false;
				   if(CameraTYPE_NPC.GetComponent<Camera>().enabled == true) {
				   CameraTYPE_NPC.GetComponent<Camera>().enabled = false;
				   OrgCamera.GetComponent<Camera>().enabled = true;
				}
				 }
				 
				  if(GUI.Button(new Rect(Screen.width/2+(280),Screen.height/2+(145.63f),32,32),"",BtnWndClose)) {
				   bTalk = false;
				   Chktests = false;
				   if(CameraTYPE_NPC.GetComponent<Camera>().enabled == true) {
				   CameraTYPE_NPC.GetComponent<Camera>().enabled = false;
				   OrgCamera.GetComponent<Camera>().enabled = true;
				}
				 }			 
				   // Accepting: the offer marker is destroyed after 0.1 s and the sound plays if
				   // the audio source and clip exist. Per-type tracking in Questinfo is switched
				   // on from Flag02 to Flag04. The quest is then added to the progress list, and
				   // the result is saved.
				   if(GUI.Button(new Rect(Screen.width/2-(152.96f),Screen.height/2+(118.05f),128,64),"",BtnChallenge)) {
				   Destroy(thisQuestObj,0.1f);
				    QuestNextID   = 0;
			 	   if(  audio && BtnSound) {
			      audio.clip = BtnSound;
			      audio.volume = 0.6f;
			      audio.Play();}
				  
				  if(SelectWordEntity.Flag01 ==1)
				  {
				     QuestPlayer.Questinfo.bQuestHelMobKillCount =true;
					 QuestPlayer.Questinfo.QuestHelMobKillStage = SelectWordEntity.Flag03;
					 QuestPlayer.Questinfo.QuestHelMobKillDengeon = SelectWordEntity.Flag04;
				  }
				  if(SelectWordEntity.Flag01==2) {
				     QuestPlayer.Questinfo.bQuestOreMobKillCount =true;
					 QuestPlayer.Questinfo.QuestOreMobKillStage = SelectWordEntity.Flag03;
					 QuestPlayer.Questinfo.QuestOreMobKillDengeon = SelectWordEntity.Flag04;
				  }
				  if(SelectWordEntity.Flag01==3) {
				     QuestPlayer.Questinfo.bQuestBossHelMobKillCount =true;
					 QuestPlayer.Questinfo.QuestHelBossMobKillStage = SelectWordEntity.Flag03;
					 QuestPlayer.Questinfo.QuestHelBossMobKillDengeon = SelectWordEntity.Flag04;
				  }
				   // Stage-clear quests also reset bResultStageClear, so a clear from before
				   // acceptance does not count.
				   if(SelectWordEntity.Flag01==5) {
				     QuestPlayer.Questinfo.bStageClear =true;
					 QuestPlayer.Questinfo.bResultStageClear =false;
					 QuestPlayer.Questinfo.StageClearID = SelectWordEntity.Flag02;
					 QuestPlayer.Questinfo.StageClearLv = SelectWordEntity.Flag03;
					
					 QuestPlayer.Questinfo.StageClearRebirth = SelectWordEntity.Flag04;
					 Debug.Log("Questinfo"+QuestPlayer.Questinfo.StageClearID+QuestPlayer.Questinfo.StageClearLv);
				  }
				  if(SelectWordEntity.Flag01==6) {
				     QuestPlayer.Questinfo.bQuestBetMobKillCount =true;
					 QuestPlayer.Questinfo.QuestBetMobKillStage = SelectWordEntity.Flag03;
					 QuestPlayer.Questinfo.QuestBetMobKillDengeon = SelectWordEntity.Flag04;
				  }
				  if(SelectWordEntity.Flag01==7) {
				     QuestPlayer.Questinfo.bQuestbotdariMobKillCount =true;
					 QuestPlayer.Questinfo.QuestBotdariMobKillStage = SelectWordEntity.Flag03;
					 QuestPlayer.Questinfo.QuestBotdariMobKillDengeon = SelectWordEntity.Flag04;
				  }
				   if(SelectWordEntity.Flag01==8) {
				     QuestPlayer.Questinfo.bQuestmoiMobKillCount =true;
					 QuestPlayer.Questinfo.QuestMoiMobKillStage = SelectWordEntity.Flag03;
					 QuestPlayer.Questinfo.QuestMoiMobKillDengeon = SelectWordEntity.Flag04;
				  }
				   if(SelectWordEntity.Flag01==9) {
				     QuestPlayer.Questinfo.bQuestKelterMobKillCount =true;
					 QuestPlayer.Questinfo.QuestKelterMobKillStage = SelectWordEntity.Flag03;
					 QuestPlayer.Questinfo.QuestKelterMobKillDengeon = SelectWordEntity.Flag04;
				  }
				  int   mobID=0;
				  if(SelectWordEntity.Flag01==10) {
				     QuestPlayer.Questinfo.bQuestCombinLv =true;
					 QuestPlayer.Questinfo.QuestCombinLvType = SelectWordEntity.Flag02;
					 QuestPlayer.Questinfo.QuestCombinLvItem = SelectWordEntity.Flag03;
				  }
				  // Delivery: this NPC is recorded as source and Flag02 as destination NPC. A
				  // highlight effect is placed at QuestNpcPos[Flag02], with the completion marker
				  // 1.8 units above it; QuestNpcPos must have an entry at that index.
				  if(SelectWordEntity.Flag01==11) {
				     QuestPlayer.Questinfo.bQuestDeliver =true;
				     DeliverQuestID = SelectQuestID;
					 QuestPlayer.Questinfo.DecDeliverNpcID = SelectWordEntity.Flag02;
					 QuestPlayer.Questinfo.SrcDeliverNpcID = NpcID;
					mobID = SelectWordEntity.Flag02;
					
					if(mobID!=0)
					{
		           Vector3 			pos =QuestNpcPos[mobID];
			       pos.y =pos.y+1.8f;
				   InstanceQuestSelectNpcEff =  Instantiate(QuestSelectNpcEff, QuestNpcPos[mobID],  QuestSelectNpcEff.transform.rotation) as GameObject;
				   thisQuestComleteObj =  Instantiate(QuestComleteObject, pos,  QuestPosition.transform.rotation) as GameObject;
					}
				  }
				   if(SelectWordEntity.Flag01==12) {
				     QuestPlayer.Questinfo.bQuestSell =true;
					 QuestPlayer.Questinfo.QuestSellId = SelectWordEntity.Flag02	;
					 QuestPlayer.Questinfo.QuestSellType = SelectWordEntity.Flag03;
				  }
				   if(SelectWordEntity.Flag01==13) {
				     QuestPlayer.Questinfo.bQuestSkillLearn =true;
				  }
				  if(SelectWordEntity.Flag01==14) {
				     Debug.Log("bQuestItemCollection");
				     QuestPlayer.Questinfo.bQuestItemCollection =true;
					 QuestPlayer.Questinfo.QuestDropMob = SelectWordEntity.Flag02	;
					 QuestPlayer.Questinfo.QuestItemCollectionID = SelectWordEntity.Flag03;
				  }
				    if(SelectWordEntity.Flag01==15) {
				     QuestPlayer.Questinfo.bQuestCombinCryStalLv =true;
					 QuestPlayer.Questinfo.QuestCombinCryStalLvType = SelectWordEntity.Flag02;
					 QuestPlayer.Questinfo.QuestCombinCryStalLvItem = SelectWordEntity.Flag03;
				  }
					// Progress list insertion. The first QuestProgressCount slots are searched for
					// a hole left by a finished quest; if there is none, the quest goes at index
					// QuestProgressCount. Example: [5, 0, 7] with count 2 fills index 1; [5, 7, 0]
					// with count 2 appends at index 2. Count becomes 3 either way.
					if( QuestPlayer.Questinfo.QuestProgressCount ==0) {
					  QuestPlayer.Questinfo.QuestProgressListID[0] = SelectQuestID;
					  QuestPlayer.Questinfo.QuestProgressCount +=1;
					}else {
					  int   loadCount = QuestPlayer.Questinfo.QuestProgressCount;
					  bool  bChk=false;
					  for(int i=0; i<loadCount; i++)
						{
							if(QuestPlayer.Questinfo.QuestProgressListID[i] ==0)
						    {
							 QuestPlayer.Questinfo.QuestProgressListID[i] = SelectQuestID;
							 bChk = true;
							 QuestPlayer.Questinfo.QuestProgressCount++;
							 break;
							}
						}
						if(!bChk) {
					  QuestPlayer.Questinfo.QuestProgressListID[QuestPlayer.Questinfo.QuestProgressCount] = SelectQuestID ;
					  QuestPlayer.Questinfo.QuestProgressCount +=1;
						}
					}
					bQuestMarkAccept = true;
					
					
					
					
		       		    // Saves right after acceptance so the new progress entry and tracking
		       		    // fields persist.
		       		    SaveLoadFile.Save(SelectCharicID );
					if(CameraTYPE_NPC.GetComponent<Camera>().enabled == true) {
				   CameraTYPE_NPC.GetComponent<Camera>().enabled = false;
				   OrgCamera.GetComponent<Camera>().enabled = true;
				}
				   SelectQuestID = 0;
				    bTalk = false;
				 }
		   }
		 }
	   }
	
		
	
	// Reward window. It clears bTalk on every call so the talk UI stays hidden. The quest info is
	// read from the progress slot at CompleteListID, which must still hold the quest ID at this
	// point.
	if(bQuestCompensation==true)
	{
	     bTalk = false;
		playerinvens.QuestCompensationNoDisplay = true;
		GUI.skin = FontSkin;
	    GUI.DrawTexture(new Rect(Screen.width/2-226.76f,Screen.height/2-264.9f,512,512),BgBoxCompensation);
	     GUI.DrawTexture(new Rect(Screen.width/2-225,Screen.height/2-160,512,256),BgBoxCompensationText);
	    int    tempholdListID= QuestPlayer.Questinfo.QuestProgressListID[CompleteListID];
		
        WordEntity        findData = QuestData.GetInfo(tempholdListID );
        GUI.Label(new Rect(Screen.width/2-(100.5f),Screen.height/2-(82.65f),260,410),findData.QuestInfo  );
		
		GUI.color = Color.yellow;
		GUI.Label(new Rect(Screen.width/2+(78.2f),Screen.height/2+26.0f,500,140),""+CompensationMoney );
		GUI.color = Color.white;
		GUI.Label(new Rect(Screen.width/2+(6.2f),Screen.height/2+0.0f,150,30),"Exp    :         "+CompensationExp   );
		if(CompensationItemType==10)
				 		{		
				 		   GUI.DrawTexture(new Rect(Screen.width/2-85.96f,Screen.height/2-10.15f,64,64),playerinvens.ItemInvenIconSlot[QuestPlayer.WeaponItemInfo[CompensationItemID-1].IconIndex]);
				 		}
				 if(CompensationItemType==11)
				 		{		
				 		   GUI.DrawTexture(new Rect(Screen.width/2-85.96f,Screen.height/2-10.15f,64,64),playerinvens.ItemInvenJacketIconSlot[QuestPlayer.SteamTongItem1[CompensationItemID-1].Iconid]);
				 		}		 		
				 if(CompensationItemType==1)
				 		{		
				 		   GUI.DrawTexture(new Rect(Screen.width/2-85.96f,Screen.height/2-10.15f,64,64),playerinvens.ItemInvenUseItemIconSlot[QuestPlayer.UseIteminfo[CompensationItemID-1].Iconid]);
				 		}	
	
		// Confirming the reward clears the type-specific tracking chosen by CompleteFlag. It then
		// grants the item, money and exp, frees the progress slot, appends CompleteID to the
		// complete list and saves. Afterwards it raises bQuestEvent with EventID, so code outside
		// this class can react to the finished quest.
		if( GUI.Button (new Rect(Screen.width/2-(27.37f),Screen.height/2+85.48f,127,50),"",OkBtn)) {
		       bQuestCompensation = false;
			   bQuestCompleteChk = false;
			   playerinvens.QuestCompensationNoDisplay = false;
			   if((GameObject)thisQuestComleteObj!=null)
			   {
			    Destroy(thisQuestComleteObj);
			   }
			   NextQuest = true;
			   if( CompleteFlag ==1 )
			   {
			     QuestPlayer.Questinfo.bQuestHelMobKillCount =false;
				 QuestPlayer.Questinfo.QuestHelMobKillCount = 0;
			   }
			   if( CompleteFlag ==2 )
			   {
			     QuestPlayer.Questinfo.bQuestOreMobKillCount =false;
				 QuestPlayer.Questinfo.QuestOreMobKillCount = 0;
			   }
			   if( CompleteFlag ==3 )
			   {
			     QuestPlayer.Questinfo.bQuestBossHelMobKillCount =false;
				 QuestPlayer.Questinfo.QuestBossHelMobKillCount = 0;
			   } 
			    if( CompleteFlag ==5 )
			   {
			      QuestPlayer.Questinfo.bStageClear =false;
				 QuestPlayer.Questinfo.bResultStageClear =false;
				 QuestPlayer.Questinfo.StageClearID =0;
				 QuestPlayer.Questinfo.StageClearLv =0;
				 QuestPlayer.Questinfo.StageClearRebirth =0;
			   }
			    if( CompleteFlag ==6 )
			   {
			     QuestPlayer.Questinfo.bQuestBetMobKillCount =false;
				 QuestPlayer.Questinfo.QuestBetMobKillCount = 0;
			   }
			   if( CompleteFlag ==7 )
			   {
			     QuestPlayer.Questinfo.bQuestbotdariMobKillCount =false;
				 QuestPlayer.Questinfo.QuestbotdariMobKillCount = 0;
			   }
			   if( CompleteFlag ==8 )
			   {
			     QuestPlayer.Questinfo.bQuestmoiMobKillCount =false;
				 QuestPlayer.Questinfo.QuestmoiMobKillCount = 0;
			   }
			   if( CompleteFlag ==9 )
			   {
			     QuestPlayer.Questinfo.bQuestKelterMobKillCount =false;
				 QuestPlayer.Questinfo.QuestKelterMobKillCount = 0;
			   }
			   if( CompleteFlag ==10 )
			   {
			     QuestPlayer.Questinfo.bQuestCombinLv =false;
				 QuestPlayer.Questinfo.bQuestResultCombinLv = false;		
				 QuestPlayer.Questinfo.QuestCombinLvType =0;
				 QuestPlayer.Questinfo.QuestCombinLvItem =0;
			   }
			   if( CompleteFlag ==11 )
			   {
			    if((GameObject)InstanceQuestSelectNpcEff!=null)
			   {
			    Destroy(InstanceQuestSelectNpcEff);
			   }
			      if((GameObject)thisQuestComleteObj!=null)
			   {
			    Destroy(thisQuestComleteObj);
			   }
			     QuestPlayer.Questinfo.bQuestDeliver =false;
				 QuestPlayer.Questinfo.DecDeliverNpcID =0;
				 QuestPlayer.Questinfo.SrcDeliverNpcID =0;
				 QuestPlayer.Questinfo.bQuestResultDeliver = false;		
			   }
			    if( CompleteFlag ==12 )
			   {
			     QuestPlayer.Questinfo.bQuestSell =false;
				 QuestPlayer.Questinfo.bQuestResultSell = false;		
				 QuestPlayer.Questinfo.QuestSellId =0;
				 QuestPlayer.Questinfo.QuestSellType =0;
			   }
			    if( CompleteFlag ==13 )
			   {
			     QuestPlayer.Questinfo.bQuestSkillLearn =false;
				 QuestPlayer.Questinfo.bQuestResultSkillLearn = false;		
			
			   }
			   if( CompleteFlag ==14 )
			   {
			    Debug.Log("bQuestItemCollection-CompleteFlag");
			     QuestPlayer.Questinfo.bQuestItemCollection =false;
				 QuestPlayer.Questinfo.QuestDropMob =0;
				 QuestPlayer.Questinfo.QuestItemCollectionID =0;
				 QuestPlayer.Questinfo.QuestItemCollectionCount = 0;
			   }
			   if( CompleteFlag ==15 )
			   {
			     QuestPlayer.Questinfo.bQuestCombinCryStalLv =false;
				 QuestPlayer.Questinfo.bQuestResultCrytalCombinLv = false;		
				 QuestPlayer.Questinfo.QuestCombinCryStalLvType =0;
				 QuestPlayer.Questinfo.QuestCombinCryStalLvItem =0;
			   }
			   
			   InvenSaveItem(CompensationItemType,CompensationItemID);
			   QuestPlayer.GameMoney = QuestPlayer.GameMoney+CompensationMoney;
			   HealthPlayer.MyExp = HealthPlayer.MyExp+CompensationExp;
				// The slot is zeroed rather than compacted, which is why acceptance searches for
				// holes. QuestCompleteListID must be large enough for QuestCompleteCount.
				QuestPlayer.Questinfo.QuestProgressCount--;
				QuestPlayer.Questinfo.QuestProgressListID[CompleteListID] = 0;
				QuestPlayer.Questinfo.QuestCompleteListID[QuestPlayer.Questinfo.QuestCompleteCount] =    CompleteID;
				QuestPlayer.Questinfo.QuestCompleteCount++;
				SaveLoadFile.Save(SelectCharicID);
				
				bQuestEvent = true;
				EventID = CompleteID;
				// Resetting CompleteID and bInitChkQuest lets FixedUpdate detect further
				// completions and evaluate the next QuestNextID.
				CompleteID =0;
				CompleteFlag = 0;
				
				bQuestMarkComplete = true;
				bInitChkQuest =false;
				
				if(CameraTYPE_NPC.GetComponent<Camera>().enabled == true) {
				   CameraTYPE_NPC.GetComponent<Camera>().enabled = false;
				   OrgCamera.GetComponent<Camera>().enabled = true;
				   }
				}
		   }
	  
	 
	 	 Debug.Log("a -"+bQuestCompensation+"b-"+bQuestCompleteChk+"c-"+bChk+"d-"+bTalk+"e-"+NextQuest);
	   // Fallback line, shown when the talk is open with nothing to complete, offer or page
	   // through. Its OK button ends the talk and restores the camera.
	   if(  bQuestCompensation == false &&  bQuestCompleteChk == false && bChk==false && SelectQuestID == 0 && bTalk== true && NextQuest ==false)
	   {
	    GUI.DrawTexture(new Rect(0, Screen.height/2+61.88f,800,183),BackTextureQuest);
	       GUI.Label(new Rect(84-(9.32f),170+210.82f,600,240),XmlTalk.GetInfo(20).Talk01 );
		   if( GUI.Button (new Rect(Screen.width/2+300,Screen.height/2+221-62,64,64	),"",OkNpcBtn)) {
		        bTalk = false;
				playerinvens.QuestCompensationNoDisplay = false;
				if(CameraTYPE_NPC.GetComponent<Camera>().enabled == true) {
				   CameraTYPE_NPC.GetComponent<Camera>().enabled = false;
				   OrgCamera.GetComponent<Camera>().enabled = true;
				}
				}
				NextQuest =false;
	    }
	  }	
	  
	  
	  /// <summary>
	  /// Adds a reward item to the player's inventory by type. Types 10 and 11 take the first empty
	  /// slot (value 0), and nothing is added if every slot is full. A weapon also copies its stats
	  /// from the WeaponItemInfo template at ID - 1 into the player's slot.
	  /// </summary>
	  void InvenSaveItem(int Type,int ID) {
	     Debug.Log("InvenSaveItem Type="+Type+"ID"+ID);
		 if(Type==10) {
		      int    SizeWeapon = QuestPlayer.ItemSlotIndex.GetLength(0);
			  for(int i=0; i<SizeWeapon; i++) {
			      if(QuestPlayer.ItemSlotIndex[i] == 0) {
				     QuestPlayer.ItemSlotIndex[i] = ID;
					 QuestPlayer.PlayerWeaponItemInfo[i].BulletCount =  QuestPlayer.WeaponItemInfo[ID-1].BulletCount;
					 QuestPlayer.PlayerWeaponItemInfo[i].	BulletDist =QuestPlayer.WeaponItemInfo[ID-1].BulletDist;
					 QuestPlayer.PlayerWeaponItemInfo[i].BulletLifeTime=QuestPlayer.WeaponItemInfo[ID-1].BulletLifeTime;
					 QuestPlayer.PlayerWeaponItemInfo[i].BulletSpeed =QuestPlayer.WeaponItemInfo[ID-1].BulletSpeed;
					 QuestPlayer.PlayerWeaponItemInfo[i].CombinLev =QuestPlayer.WeaponItemInfo[ID-1].CombinLev;
					 QuestPlayer.PlayerWeaponItemInfo[i].Damage =QuestPlayer.WeaponItemInfo[ID-1].Damage;
					 QuestPlayer.PlayerWeaponItemInfo[i].IconIndex =QuestPlayer.WeaponItemInfo[ID-1].IconIndex;
					 QuestPlayer.PlayerWeaponItemInfo[i].Level =QuestPlayer.WeaponItemInfo[ID-1].Level;
					 QuestPlayer.PlayerWeaponItemInfo[i].Money =QuestPlayer.WeaponItemInfo[ID-1].Money;
					 QuestPlayer.PlayerWeaponItemInfo[i].ReLoad =QuestPlayer.WeaponItemInfo[ID-1].ReLoad;
					 QuestPlayer.PlayerWeaponItemInfo[i].Name =QuestPlayer.WeaponItemInfo[ID-1].Name;
					
					break;
				  }
			  }
		 }
		 
		 if(Type==11) {
		      int    SizeJacket = QuestPlayer.JacketSlotIndex.GetLength(0);
			  for(int i=0; i<SizeJacket; i++) {
			      if(QuestPlayer.JacketSlotIndex[i] == 0) {
				     QuestPlayer.JacketSlotIndex[i] = ID;
					break;
				  }
			  }
		 }
		 
		 // Use items stack. The loop remembers the first empty slot and stops when a slot already
		 // holds this ID. Example: slots [3, 0, 5] with ID 5 increments the count in slot 2; ID 9
		 // puts 9 in slot 1 with count 1. If there is no match and no empty slot, the method
		 // returns without granting anything.
		 if(Type==1) {
		 		 bool  		SaveCollected = false;
		 		 
		 		 int	tempID =-1;
		 		 
				 int		SelectSorketToSlotID =0 ;   
				    int    SlotSize;
					SlotSize =QuestPlayer.UseItemSlotIndex.GetLength(0);
					Debug.Log("InvenSaveItem SizeUseItem="+SlotSize);
			        for(int i=0;i<SlotSize;i++) {
			        	    if(QuestPlayer.UseItemSlotIndex[i]==0 && tempID==-1)
							{
							   tempID = i;
							}
							
			        	   if(QuestPlayer.UseItemSlotIndex[i]==ID) {
							     SaveCollected =true;
							   SelectSorketToSlotID=i;
							   break;
						   }
						   
					}
					if(!SaveCollected && tempID == -1)
					  return;
					if(!SaveCollected)
					{
					  SelectSorketToSlotID = tempID;
					   QuestPlayer.UseItemSlotIndex[SelectSorketToSlotID] =ID;
					   QuestPlayer.UseItemSlotSize[SelectSorketToSlotID] =1;
					}
					else
					{
					  QuestPlayer.UseItemSlotSize[SelectSorketToSlotID]++;
					}	
				  int     temp ;
				  // The use-item template's Type also bumps a separate counter: 1 raises HpCount
				  // and 2 raises MpCount.
				  temp = QuestPlayer.UseIteminfo[ID-1].Type;
				  if(temp==1) {
				    QuestPlayer.HpCount ++;
				  }
				  if(temp==2) {
				    QuestPlayer.MpCount ++;
				  }
		 
		 }
		 
		 
	  
		
	  }
	
}
