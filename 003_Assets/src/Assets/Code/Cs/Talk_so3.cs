/*
 * Runs one NPC's quest flow: its trigger callbacks open and close a talk state when the object
 * tagged Player enters or leaves, FixedUpdate reacts to that state and scans the shared
 * QuestPlayer.Questinfo, and OnGUI draws whichever window the resulting flags select. FixedUpdate
 * switches to the NPC camera while bTalk is set, looks for an in-progress quest owned by this NPC
 * whose goal is met (caching its reward and spawning a marker), and offers QuestNextID once the
 * player's level allows it. Accepting an offer writes that quest's Flag fields into Questinfo,
 * inserts it into QuestProgressListID and saves. Claiming a reward clears the same Questinfo
 * fields, pays the item, money and experience, moves the quest to the completed list and saves
 * again. Deliver quests (kind 11) also involve NPC10, whose DeliverQuestComplete and
 * NoDeliverQuestComplete open or cancel the reward window.
 */
using UnityEngine;
using System;
using System.Security.Cryptography;
using System.Xml.Serialization;

public class Talk_so3 : MonoBehaviour {

	
	/// <summary>
	/// Set when the player enters, so OnTriggerEnter's body runs once per visit; OnTriggerExit and
	/// the close buttons of the offer window clear it.
	/// </summary>
	private bool Chktests;
	public Texture BackTextureClearQuest;
	public Texture BackSteamTalkFace;
	public GameObject CameraTYPE_NPC;
	public GameObject OrgCamera;
	public float TexPosX = 0.0f; //Texture Position
	public float TexPosY = 0.0f;
	public GUIStyle OkBtn;
	public GUIStyle NoBtn;
	public GUIStyle OkNpcBtn;

	/// <summary>
	/// This NPC's id, compared with the quest table's NPCID and with the deliver source and
	/// destination ids in Questinfo.
	/// </summary>
	private int NpcID = 6;
	public AudioClip BtnSound;
	
	public Texture TexItemMoney;
	public Texture TexItemExp;
	public	GUISkin  FontSkin;

	public GameSaveLoad SaveLoadFile ;


	
	/// <summary>
	/// Master talk flag: while true, FixedUpdate shows the NPC camera and OnGUI draws dialogue; the
	/// close buttons, trigger exit and the reward window all clear it.
	/// </summary>
	public bool bTalk = false;
	

	public GameObject QuestObject;
	public GameObject QuestComleteObject;
	public GameObject QuestPosition;



	/// <summary>
	/// Offer marker spawned in FixedUpdate when a quest is offered; accepting destroys it 0.1 s
	/// later.
	/// </summary>
	private GameObject thisQuestObj;
	/// <summary>
	/// Latest completion marker; each detected completion or deliver acceptance reassigns it, and
	/// claiming the reward destroys it.
	/// </summary>
	private GameObject thisQuestComleteObj;
	/// <summary>
	/// True when QuestNextID is already in the progress list; the offer window is drawn only while
	/// it is false.
	/// </summary>
	private bool bChk = false;
	/// <summary>
	/// Latch that stops FixedUpdate from setting up the same offer again; cleared after a reward is
	/// claimed so the next QuestNextID can be offered.
	/// </summary>
	private bool bInitChkQuest = false;

	/// <summary>
	/// Quest number whose reward is pending; FixedUpdate skips it so the same completion is not
	/// detected on every physics step. Reset to 0 on claim.
	/// </summary>
	private int CompleteID = 0;
	/// <summary>
	/// Quest kind (the table's Flag01) of the pending reward; the claim button uses it to pick
	/// which Questinfo fields to reset.
	/// </summary>
	private int CompleteFlag = 0;
	
	
	
	public Texture BackTextureQuest;
	

	public XmlFileReadWirte QuestData;
	public playerInventoryList QuestPlayer;
	public InventoryWin playerinvens;

	/// <summary>
	/// Reward cache shared by the offer preview and the reward window; type 10 draws from the
	/// WeaponItemInfo table, 11 from SteamTongItem1 and 1 from UseIteminfo, each indexed by item id
	/// minus one.
	/// </summary>
	private int  CompensationItemType= 0 ;
	private int  CompensationItemID= 0 ;
	private int  CompensationMoney= 0 ;
	private int  CompensationExp = 0 ;


	/// <summary>
	/// Quest currently offered; nonzero keeps the offer window available, and accepting resets it
	/// to 0.
	/// </summary>
	private int  SelectQuestID= 0 ;


	/// <summary>
	/// Set when a completion is found; while bQuestCompensation is still false, OnGUI first shows a
	/// completion talk line.
	/// </summary>
	public	bool bQuestCompleteChk = false;
	/// <summary>
	/// While true, OnGUI draws the reward window and clears bTalk every call.
	/// </summary>
	public	bool bQuestCompensation = false;


	
	private WordEntity SelectWordEntity;
	/// <summary>
	/// Index in QuestProgressListID of the pending quest; the reward window reads the quest number
	/// from this slot and the claim zeroes it.
	/// </summary>
	private int CompleteListID = 0;
	
	
	/// <summary>
	/// Only set here, on claim, together with EventID holding the completed quest number.
	/// </summary>
	public	bool   bQuestEvent = false;
	public	int    EventID = 0;

	/// <summary>
	/// Nonzero asks FixedUpdate to offer this quest; it is zeroed once the offer is set up or
	/// accepted.
	/// </summary>
	public  int    QuestNextID = 0;
	

	public	bool   bQuestResiveEvent = false;

	public Texture	BgQuestAccepted;
	public Texture	BgQuestComplete;
	/// <summary>
	/// Banner flags drawn near screen centre until DisplayTime passes DisplayTimeMax.
	/// </summary>
	private bool bQuestMarkAccept = false;
	private bool bQuestMarkComplete = false;

	public Texture[] NumberIcon;
	
	/// <summary>
	/// Counts OnGUI calls, not seconds, and both banners share it; Unity calls OnGUI several times
	/// per frame, so 100 calls last fewer frames.
	/// </summary>
	private int DisplayTimeMax = 100;
	private int DisplayTime = 0;

	/// <summary>
	/// True while the intro talk pages are shown; the offer window waits until it is false.
	/// </summary>
	private bool bTalkProcess = false;
	public Texture BgQuest;
	public Texture BgChildNextQuest;
	public Texture BgDengeonPreviewWin;
	public Texture BgNextQuestinfo;
	
	
	public GUIStyle BtnChallenge;
	public GUIStyle BtnQuestNo;
	public GUIStyle BtnWndClose;
	
	
	public Texture BgBoxCompensation;
	public Texture BgBoxCompensationText;


	/// <summary>
	/// Positions indexed by destination NPC id (Flag02 of a deliver quest), used to place the
	/// destination effect and marker.
	/// </summary>
	public Vector3[] QuestNpcPos;
	
	public GameObject QuestSelectNpcEff;
	/// <summary>
	/// Destination effect for a deliver quest, destroyed when that reward is claimed.
	/// </summary>
	private GameObject InstanceQuestSelectNpcEff;
	
	/// <summary>
	/// Quest accepted here as a deliver quest; DeliverQuestComplete looks it up to load its reward.
	/// </summary>
	public int DeliverQuestID = 0 ;
	/// <summary>
	/// While true, OnTriggerStay reopens talk for a player still inside the trigger, and the idle
	/// line at the end of OnGUI is not drawn.
	/// </summary>
	public bool NextQuest = false;


	/// <summary>
	/// Page 0 shows talk entry 19, pages 1 to 4 show _QuestTalk01 to _QuestTalk04 of the loaded
	/// quest.
	/// </summary>
	public int CurQuestTalkPage = 0 ;
	/// <summary>
	/// Another talk component, notified when a delivery whose source NPC id is 10 reaches this NPC.
	/// </summary>
	public Talk_Filed2 NPC10;
	
	/// <summary>
	/// Offer-window picture sets; Languages 0 selects the first array, any other value the _En
	/// array.
	/// </summary>
	public Texture[] BgQuestinfoShotTex;
	public Texture[] BgQuestinfoShotTex_En;
	
	public Health HealthPlayer;
	public XmlTalkReadWirte XmlTalk;
	

	
	/// <summary>
	/// Save slot passed to SaveLoadFile.Save after accepting and after claiming.
	/// </summary>
	public int SelectCharicID ;
	
	
	
	public Talk_so3() {
	
		
		
		
	}

	
	void Awake () {
			

	}

	
	void start () {
		Chktests = false;	
		bTalk=false;
		
	}
	
	/// <summary>
	/// Opens talk on the player's first entry. If the player is carrying a deliver quest addressed
	/// to this NPC that is not yet marked delivered, it marks the delivery, lets NPC10 show the
	/// reward when it was the source, and clears bTalk so this NPC's own dialogue stays shut.
	/// </summary>
	void OnTriggerEnter(Collider other){
	
		
		          
	   	if((other.gameObject.tag == "Player")&&(Chktests==false)){
		   		Chktests=true;
		   		bTalk = true;
				playerinvens.bTalkNpc = true;
			// All three must hold: a deliver quest is active, its result is not yet set, and this
			// NPC is the destination.
			if((QuestPlayer.Questinfo.bQuestDeliver == true)&&(QuestPlayer.Questinfo.bQuestResultDeliver == false )&&(QuestPlayer.Questinfo.DecDeliverNpcID == NpcID)){
				QuestPlayer.Questinfo.bQuestResultDeliver  = true ;
				if(QuestPlayer.Questinfo.SrcDeliverNpcID == 10)
					NPC10.DeliverQuestComplete();
				bTalk = false;	
				} 		
				

		}
		
		
		
		
		
	}
	
	
	
	/// <summary>
	/// Reopens talk without a fresh entry, but only while NextQuest is set, such as during the
	/// intro pages or right after a claim.
	/// </summary>
	void OnTriggerStay(Collider other){
			   	if((other.gameObject.tag == "Player")){
			   		if(bTalk == false){
			   		 if(NextQuest)	{
						Chktests=true;
				   		bTalk = true;
				   		playerinvens.bTalkNpc = true;
					}
				}
			}
	}
	
	
	
	/// <summary>
	/// Closes talk for the player and, if a delivery to this NPC was marked but not yet claimed,
	/// clears that mark and tells NPC10 so its pending reward is cancelled.
	/// </summary>
	void OnTriggerExit(Collider other){
	
		if((other.gameObject.tag == "Player")){
   		bTalk = false;
		Chktests=false;
		  playerinvens.bTalkNpc = false;    	
		  if((QuestPlayer.Questinfo.bQuestDeliver == true)&&(QuestPlayer.Questinfo.bQuestResultDeliver==true)&&(QuestPlayer.Questinfo.DecDeliverNpcID == NpcID)) {
		  	QuestPlayer.Questinfo.bQuestResultDeliver = false;
		  	if(QuestPlayer.Questinfo.SrcDeliverNpcID == 10)
					NPC10.NoDeliverQuestComplete();
			bTalk = false;	
			}
		}	
		
		
		// Outside the tag check, so any collider leaving restores the main camera whenever the NPC
		// camera is on.
		if(CameraTYPE_NPC.GetComponent<Camera>().enabled ==true)
				{
					CameraTYPE_NPC.GetComponent<Camera>().enabled = false;
					OrgCamera.GetComponent<Camera>().enabled = true;
				}
		
	}
	
	/// <summary>
	/// Clears both reward flags, hiding the reward window, but only when the delivery result flag
	/// is already false.
	/// </summary>
	public  void NoDeliverQuestComplete( ){
		if(QuestPlayer.Questinfo.bQuestResultDeliver  ==false){
				bQuestCompleteChk = false;
				bQuestCompensation =false;
		}	
				
	} 

	/// <summary>
	/// Opens the reward window for DeliverQuestID directly, skipping the completion talk line, when
	/// the delivery result is set. It finds the quest's slot in the progress list; if no slot
	/// matches, index 0 is used.
	/// </summary>
	public  void DeliverQuestComplete( ){

		
		if(QuestPlayer.Questinfo.bQuestResultDeliver ){
			int  CompleteCount = QuestPlayer.Questinfo.QuestProgressListID.Length;
			int  SelectCompleteID = 0;
			for(int i=0 ;i<CompleteCount;i++){
				if(DeliverQuestID == QuestPlayer.Questinfo.QuestProgressListID[i]) {
					SelectCompleteID = i;
					break;
				}
			}
			WordEntity   FindData = QuestData.GetInfo(DeliverQuestID);
			CompensationItemType = FindData._itemID;
			CompensationItemID = FindData._CompensationItemID;
			CompensationMoney = FindData._Compensation;
			CompensationExp = FindData._Exp;
			CompleteListID = SelectCompleteID;
			// Kind 11 makes the claim button clear the deliver fields and destroy the destination
			// effect and marker.
			CompleteFlag = 11;
			bQuestCompleteChk = true;
			bQuestCompensation = true;
			CompleteID = DeliverQuestID;
			bTalk = false;
			}
			
		
		
	}
	
	
	/// <summary>
	/// Per physics step: swaps cameras for talk, detects completed quests of this NPC, and sets up
	/// a pending offer.
	/// </summary>
	void FixedUpdate(){
	
		
		// Checking that the main camera is still on makes the swap and the camera animation run
		// once per opening, not every step.
		if((bTalk==true)&&(OrgCamera.GetComponent<Camera>().enabled==true))
	    {
					OrgCamera.GetComponent<Camera>().enabled = false;
					CameraTYPE_NPC.GetComponent<Camera>().enabled = true;
			 		CameraTYPE_NPC.animation.Play("NpcCAMPhilrip");
		}
		
		
		
		

		
		// Scans every progress slot; the first quest that qualifies wins and the break stops the
		// scan, so at most one completion is found per step.
		int  ChkQuestCount  = QuestPlayer.Questinfo.QuestProgressListID.Length;
		for(int i=0; i < ChkQuestCount ;i++){
			 int  GetQuestNumber = QuestPlayer.Questinfo.QuestProgressListID[i];
			 // Zero marks an empty slot, left by claimed quests.
			 if(GetQuestNumber == 0) continue;
			 WordEntity   FindData = QuestData.GetInfo(GetQuestNumber);
			if(FindData.NPCID == NpcID ){
				// Skips the quest whose reward is already pending so it is not found again.
				if(CompleteID != GetQuestNumber ) {
						// Kill-count kinds (Flag01 1, 2, 3, 6, 7, 8, 9) complete once their
						// counter reaches the Flag02 target. For example, Flag02 of 10 with a
						// counter of 10 completes, and 9 does not.
						if((FindData.Flag01 == 1)&&(QuestPlayer.Questinfo.bQuestHelMobKillCount==true)){
					if(FindData.Flag02<=	QuestPlayer.Questinfo.QuestHelMobKillCount){
								CompensationItemType = FindData._itemID;	
								CompensationItemID = FindData._CompensationItemID;	
								CompensationMoney = FindData._Compensation;
				    			CompensationExp = FindData._Exp;
				    			CompleteListID = i;
				    			CompleteFlag = 1;
				    			
				    			// Completion marker at the quest position; each kind that
				    			// completes does this except kind 11.
				    			thisQuestComleteObj	= Instantiate( QuestComleteObject,QuestPosition.transform.position , QuestPosition.transform.rotation)as GameObject;
		
								bQuestCompleteChk = true;
								CompleteID = GetQuestNumber;
								
								Debug.Log("Coloetesa");
								break;
							}
						}
						
						if((FindData.Flag01 == 2)&&(QuestPlayer.Questinfo.bQuestOreMobKillCount==true)){
									if(FindData.Flag02<=	QuestPlayer.Questinfo.QuestOreMobKillCount){
								CompensationItemType = FindData._itemID;	
								CompensationItemID = FindData._CompensationItemID;	
								CompensationMoney = FindData._Compensation;
				    			CompensationExp = FindData._Exp;
				    			CompleteListID = i;
				    			CompleteFlag = 2;
				    			thisQuestComleteObj	= Instantiate( QuestComleteObject,QuestPosition.transform.position , QuestPosition.transform.rotation)as GameObject;
								bQuestCompleteChk = true;
								CompleteID = GetQuestNumber;

								Debug.Log("Coloet111esa");
								break;
							}
						
						}
						if((FindData.Flag01 == 3)&&(QuestPlayer.Questinfo.bQuestBossHelMobKillCount==true)){
									if(FindData.Flag02<=	QuestPlayer.Questinfo.QuestBossHelMobKillCount){
								CompensationItemType = FindData._itemID;	
								CompensationItemID = FindData._CompensationItemID;	
								CompensationMoney = FindData._Compensation;
				    			CompensationExp = FindData._Exp;
				    			CompleteListID = i;
				    			CompleteFlag = 3;
				    			thisQuestComleteObj	= Instantiate( QuestComleteObject,QuestPosition.transform.position , QuestPosition.transform.rotation)as GameObject;
								bQuestCompleteChk = true;
								CompleteID = GetQuestNumber;

								Debug.Log("Coloet111esa");
								break;
							}
						
						}
						
						if((FindData.Flag01 == 6)&&(QuestPlayer.Questinfo.bQuestBetMobKillCount==true)){
									if(FindData.Flag02<=	QuestPlayer.Questinfo.QuestBetMobKillCount){
								CompensationItemType = FindData._itemID;	
								CompensationItemID = FindData._CompensationItemID;	
								CompensationMoney = FindData._Compensation;
				    			CompensationExp = FindData._Exp;
				    			CompleteListID = i;
				    			CompleteFlag = 6;
				    			thisQuestComleteObj	= Instantiate( QuestComleteObject,QuestPosition.transform.position , QuestPosition.transform.rotation)as GameObject;
								bQuestCompleteChk = true;
								CompleteID = GetQuestNumber;

							
								break;
							}
						
						}
						
						if((FindData.Flag01 == 7)&&(QuestPlayer.Questinfo.bQuestbotdariMobKillCount==true)){
									if(FindData.Flag02<=	QuestPlayer.Questinfo.QuestbotdariMobKillCount){
								CompensationItemType = FindData._itemID;	
								CompensationItemID = FindData._CompensationItemID;	
								CompensationMoney = FindData._Compensation;
				    			CompensationExp = FindData._Exp;
				    			CompleteListID = i;
				    			CompleteFlag = 7;
				    			thisQuestComleteObj	= Instantiate( QuestComleteObject,QuestPosition.transform.position , QuestPosition.transform.rotation)as GameObject;
								bQuestCompleteChk = true;
								CompleteID = GetQuestNumber;

							
								break;
							}
						
						}
						
						if((FindData.Flag01 == 8)&&(QuestPlayer.Questinfo.bQuestmoiMobKillCount==true)){
									if(FindData.Flag02<=	QuestPlayer.Questinfo.QuestmoiMobKillCount){
								CompensationItemType = FindData._itemID;	
								CompensationItemID = FindData._CompensationItemID;	
								CompensationMoney = FindData._Compensation;
				    			CompensationExp = FindData._Exp;
				    			CompleteListID = i;
				    			CompleteFlag = 8;
				    			thisQuestComleteObj	= Instantiate( QuestComleteObject,QuestPosition.transform.position , QuestPosition.transform.rotation)as GameObject;
								bQuestCompleteChk = true;
								CompleteID = GetQuestNumber;

								break;
							}
						
						}
						
						
						if((FindData.Flag01 == 9)&&(QuestPlayer.Questinfo.bQuestKelterMobKillCount==true)){
									if(FindData.Flag02<=	QuestPlayer.Questinfo.QuestKelterMobKillCount){
								CompensationItemType = FindData._itemID;	
								CompensationItemID = FindData._CompensationItemID;	
								CompensationMoney = FindData._Compensation;
				    			CompensationExp = FindData._Exp;
				    			CompleteListID = i;
				    			CompleteFlag = 9;
				    			thisQuestComleteObj	= Instantiate( QuestComleteObject,QuestPosition.transform.position , QuestPosition.transform.rotation)as GameObject;
								bQuestCompleteChk = true;
								CompleteID = GetQuestNumber;

								break;
							}
						
						}

						// Kinds 10, 11, 12, 13, 5 and 15 complete when both their active flag and
						// their result flag are true; the result flags are set outside this class.
						if((FindData.Flag01 == 10)&&(QuestPlayer.Questinfo.bQuestCombinLv == true)&&(QuestPlayer.Questinfo.bQuestResultCombinLv == true)	){
							CompensationItemType = FindData._itemID;	
							CompensationItemID = FindData._CompensationItemID;	
							CompensationMoney = FindData._Compensation;
			    			CompensationExp = FindData._Exp;
			    			CompleteListID = i;
			    			CompleteFlag = 10;
			    			thisQuestComleteObj	= Instantiate( QuestComleteObject,QuestPosition.transform.position , QuestPosition.transform.rotation)as GameObject;
							bQuestCompleteChk = true;
							CompleteID = GetQuestNumber;

							Debug.Log("Coloet111esa");
							break;
						
						}
						
						// No marker here for a delivery, because acceptance already placed one at
						// the destination NPC.
						if((FindData.Flag01 == 11)&&(QuestPlayer.Questinfo.bQuestDeliver == true)&&(QuestPlayer.Questinfo.bQuestResultDeliver == true)	){
							CompensationItemType = FindData._itemID;	
							CompensationItemID = FindData._CompensationItemID;	
							CompensationMoney = FindData._Compensation;
			    			CompensationExp = FindData._Exp;
			    			CompleteListID = i;
			    			CompleteFlag = 11;
							bQuestCompleteChk = true;
							CompleteID = GetQuestNumber;

							break;
						
						}
						if((FindData.Flag01 == 12)&&(QuestPlayer.Questinfo.bQuestSell == true)&&(QuestPlayer.Questinfo.bQuestResultSell == true)	){
							CompensationItemType = FindData._itemID;	
							CompensationItemID = FindData._CompensationItemID;	
							CompensationMoney = FindData._Compensation;
			    			CompensationExp = FindData._Exp;
			    			CompleteListID = i;
			    			CompleteFlag = 12;
			    			thisQuestComleteObj	= Instantiate( QuestComleteObject,QuestPosition.transform.position , QuestPosition.transform.rotation)as GameObject;
							bQuestCompleteChk = true;
							CompleteID = GetQuestNumber;

							
							
							break;
						
						}
						
						if((FindData.Flag01 == 13)&&(QuestPlayer.Questinfo.bQuestSkillLearn == true)&&(QuestPlayer.Questinfo.bQuestResultSkillLearn == true)	){
							CompensationItemType = FindData._itemID;	
							CompensationItemID = FindData._CompensationItemID;	
							CompensationMoney = FindData._Compensation;
			    			CompensationExp = FindData._Exp;
			    			CompleteListID = i;
			    			CompleteFlag = 13;
			    			thisQuestComleteObj	= Instantiate( QuestComleteObject,QuestPosition.transform.position , QuestPosition.transform.rotation)as GameObject;
							bQuestCompleteChk = true;
							CompleteID = GetQuestNumber;

							
							break;
						
						}
						
						if((FindData.Flag01 == 5)&&(QuestPlayer.Questinfo.bStageClear ==true)&&(QuestPlayer.Questinfo.bResultStageClear == true )){
							CompensationItemType = FindData._itemID;	
							CompensationItemID = FindData._CompensationItemID;	
							CompensationMoney = FindData._Compensation;
			    			CompensationExp = FindData._Exp;
			    			CompleteListID = i;
			    			CompleteFlag = 5;
			    			thisQuestComleteObj	= Instantiate( QuestComleteObject,QuestPosition.transform.position , QuestPosition.transform.rotation)as GameObject;
							bQuestCompleteChk = true;
							CompleteID = GetQuestNumber;

							
							break;
						
						}
						
						// Item collection (kind 14) uses Flag04 as its target count instead of
						// Flag02.
						if((FindData.Flag01 == 14)&&(QuestPlayer.Questinfo.bQuestItemCollection)){
									Debug.Log("bQuestItemCollection-FindData.Flag04"+FindData.Flag04+"oo"+ QuestPlayer.Questinfo.QuestItemCollectionCount );
									if(FindData.Flag04 <=	QuestPlayer.Questinfo.QuestItemCollectionCount){
								CompensationItemType = FindData._itemID;	
								CompensationItemID = FindData._CompensationItemID;	
								CompensationMoney = FindData._Compensation;
				    			CompensationExp = FindData._Exp;
				    			CompleteListID = i;
				    			CompleteFlag = 14;
				    			thisQuestComleteObj	= Instantiate( QuestComleteObject,QuestPosition.transform.position , QuestPosition.transform.rotation)as GameObject;
								bQuestCompleteChk = true;
								CompleteID = GetQuestNumber;

								break;
							}
						
						}

						
						if((FindData.Flag01 == 15)&&(QuestPlayer.Questinfo.bQuestCombinCryStalLv == true)&&(QuestPlayer.Questinfo.bQuestResultCrytalCombinLv == true)	){
							CompensationItemType = FindData._itemID;	
							CompensationItemID = FindData._CompensationItemID;	
							CompensationMoney = FindData._Compensation;
			    			CompensationExp = FindData._Exp;
			    			CompleteListID = i;
			    			CompleteFlag = 15;
			    			thisQuestComleteObj	= Instantiate( QuestComleteObject,QuestPosition.transform.position , QuestPosition.transform.rotation)as GameObject;
							bQuestCompleteChk = true;
							CompleteID = GetQuestNumber;
							Debug.Log("Coloet111esa");
							break;
						
						}
				}
				
			}
			
			
		}
		
		
		
		// Offer setup runs once per latch: the quest must belong to this NPC, the player's level
		// must reach Flag05, and it must not already be in progress. If the level or NPC check
		// fails, QuestNextID stays and is checked again next step.
		if(QuestNextID != 0){
			if(bInitChkQuest==false){
			 int  QuestProgressCount  = QuestPlayer.Questinfo.QuestProgressListID.Length;    //chk quest progress count
			 						bChk = false;
			 Debug.Log("QuestProgressCount"+QuestProgressCount);
			  WordEntity   FindData = QuestData.GetInfo(QuestNextID);
			   // Flag05 is the minimum level; for example, Flag05 of 5 lets a level 5 player see
			   // the offer.
			   float  SearchNextLvVal  = FindData.Flag05;
			     if(SearchNextLvVal <= HealthPlayer.MyLevel){ //check level
			      	if(NpcID == FindData.NPCID){ 
		      			 // No break, so bChk ends true if any slot holds the quest.
		      			 for(int i=0 ;i<QuestProgressCount;i++){ 
			  				 if(QuestNextID == QuestPlayer.Questinfo.QuestProgressListID[i]) {// chk QuestNextID Value is inside QuestProgressListID.if(inside killed =  do not display
			  				 Debug.Log("bChk = true");
			  				   bChk = true;
			 				    }
			   			 }
			    	// Spawns the offer marker, starts the intro talk pages, and clears QuestNextID
			    	// so the check does not repeat.
			    	if(bChk == false){ //QuestNextID is killed a no display
			  				 bInitChkQuest = true;
			   				 SelectQuestID = QuestNextID;
			   				 thisQuestObj	= Instantiate( QuestObject,QuestPosition.transform.position , QuestPosition.transform.rotation)as GameObject;
			  				  QuestNextID = 0;	
			  				  bTalkProcess = true;
						}
			   			 		}
						}
				}
			}
	}
	
	
	/// <summary>
	/// Draws, in order: the accept and complete banners, the talk flow (completion line, intro
	/// pages, offer window), the reward window, and the idle line.
	/// </summary>
	void  OnGUI() {
	
	    // The banner stays until DisplayTime exceeds DisplayTimeMax, then the shared counter
	    // returns to 0.
	    if(bQuestMarkComplete == true){
    	    if(DisplayTime>DisplayTimeMax){
    	  		bQuestMarkComplete = false;
    	  		DisplayTime  = 0;
    	  	}else{
    	  		DisplayTime++;
    	  		GUI.DrawTexture(new Rect((Screen.width/2  -  70.1f  ),(Screen.height/2 - 57.94f)  ,148.0f,63.0f ),BgQuestComplete );
    	  	
    	  	}
	    }
	    
	    
	    if(bQuestMarkAccept == true){
    	    if(DisplayTime>DisplayTimeMax){
    	  		bQuestMarkAccept = false;
    	  		DisplayTime  = 0;
    	  	}else{
    	  		DisplayTime++;
    	  		GUI.DrawTexture(new Rect((Screen.width/2  -  70.1f  ),(Screen.height/2 - 57.94f)  ,148.0f,63.0f ),BgQuestAccepted );
    	  	
    	  	}
	    
	        
	    }
        // Everything below this point needs an open talk; the reward window further down does not.
        if(bTalk) {
        			GUI.skin = FontSkin;
        						
		
					// The completion line (talk entry 19 for intros, 15 here); its OK button opens
					// the reward window.
					if(bQuestCompleteChk==true){
						if(bQuestCompensation == false){
						
						
						GUI.DrawTexture(new Rect(0, Screen.height/2 + 62  , 800, 183), BackSteamTalkFace);
						GUI.Label(new Rect(240.57f, 378.3f, 600.0f, 240.0f),XmlTalk.GetInfo(15).Talk01 );
	        	  		

	      					 if(GUI.Button(new Rect((Screen.width/2 +300   ), (Screen.height/2 +159 ), 64.0f ,64.0f),"",OkNpcBtn)){
	        	  		 		bQuestCompensation = true;
	      					 }	  
	      					
	       				 } 
	       			} else{
	       			
	       				 // Intro paging. Example with _QuestTalkSize 3: page 0 shows entry 19; OK
	       				 // moves to pages 1 and 2, which show _QuestTalk01 and _QuestTalk02; OK on
	       				 // page 2 reaches 3, which is not below 3, so paging ends, the page resets
	       				 // to 0 and the offer window opens.
	       				 if(bTalkProcess==true)
	      					  {
	       				
	      					 	GUI.DrawTexture(new Rect(0, Screen.height/2 + 62  , 800, 183), BackSteamTalkFace);
	      					 	
	      					 	if(CurQuestTalkPage == 0){
	      					 		GUI.Label(new Rect(85.0f, 378.3f, 600.0f, 240.0f),XmlTalk.GetInfo(19).Talk01 );
	      					 	}
	      					 	
	      					 	
	      					 	if(GUI.Button(new Rect((Screen.width/2 +300   ), (Screen.height/2 +159 ), 64.0f ,64.0f),"",OkNpcBtn)){
	      					 		// SetInfo loads the quest into QuestData._currentWord, which
	      					 		// the page text below reads.
	      					 		QuestData.SetInfo(SelectQuestID);
	        	   					CurQuestTalkPage = CurQuestTalkPage  + 1 ;
	      					 	}
	      					 	
	        		
	        					if(QuestData._currentWord!=null){
	        						Debug.Log("TalkCount"+CurQuestTalkPage+"  TalkSize"+ QuestData._currentWord._QuestTalkSize);
	        					
	        						if( QuestData._currentWord._QuestTalkSize > CurQuestTalkPage){
	        							if(CurQuestTalkPage==1){
		        						GUI.Label(new Rect(85.0f, 378.3f, 600.0f, 240.0f),QuestData._currentWord._QuestTalk01 );
		        						}
		        						if(CurQuestTalkPage==2){
		        						GUI.Label(new Rect(85.0f, 378.3f, 600.0f, 240.0f),QuestData._currentWord._QuestTalk02 );
		        						}
		        						if(CurQuestTalkPage==3){
		        						GUI.Label(new Rect(85.0f, 378.3f, 600.0f, 240.0f),QuestData._currentWord._QuestTalk03 );
		        						}
		        						if(CurQuestTalkPage==4){
		        						GUI.Label(new Rect(85.0f, 378.3f, 600.0f, 240.0f),QuestData._currentWord._QuestTalk04 );
		        						}
		        					}else{
		        						bTalkProcess = false;
		        						CurQuestTalkPage  = 0;
		        					}
		        				}
		        				
		        				
		        				
		        				// Keeps talk reopening through OnTriggerStay while the pages run.
		        				NextQuest = true;
		        			
	        			
	        				
	     				
	     				}else{
	     						NextQuest = false;
	     				}
	     			
		     				// Offer window: needs an offered quest that is not yet in progress,
		     				// with the intro pages finished.
		     				if((bChk==false)&&(SelectQuestID != 0)&&(bTalkProcess==false)){
		      				
		      					GUI.DrawTexture(new Rect(0, 0,  800, 480), BgQuest);
		      					GUI.DrawTexture(new Rect(285.0f ,80.67f,512.0f,256.0f), BgChildNextQuest);
		      					
		      					
		      					GUI.DrawTexture(new Rect(-31.48f ,80.96f,512.0f,256.0f), BgDengeonPreviewWin);
		      					GUI.DrawTexture(new Rect((Screen.width/2  -  285.23f  ),(Screen.height/2 - 89.32f)  ,215.0f,165.0f ),BgNextQuestinfo );
		      					
		      					
		        				// Reloaded on every OnGUI call, so _currentWord always holds the
		        				// offered quest while this window is drawn.
		        				QuestData.SetInfo(SelectQuestID);
		        				
		        				
		        				GUI.color = Color.yellow;
		        				GUI.Label(new Rect((Screen.width/2  - 220.72f ),(Screen.height/2 - 136.61f),  100.0f, 100.0f),QuestData._currentWord._QuestName );
		        				GUI.color= Color.white;
		        				GUI.Label(new Rect(Screen.width/2  + 26.14f ,Screen.height/2 - 102.35f,  250.0f, 100.0f),QuestData._currentWord.QuestInfo );
		        					        				

								
								// Overwrites the reward cache with a preview; this branch runs
								// only while no completion is pending, so a pending reward is not
								// lost.
								CompensationItemID = QuestData._currentWord._CompensationItemID;
				    			CompensationItemType = QuestData._currentWord.itemID;
				    			CompensationMoney = QuestData._currentWord._Compensation;
				    			CompensationExp =QuestData._currentWord._Exp;
						
								SelectWordEntity = QuestData._currentWord;
								
								// The picture index follows the quest kind; for a deliver quest
								// (11) it is Flag02, the destination NPC id, and any other kind
								// not listed uses index 1.
								if(playerinvens.Languages == 0 ){
									if(SelectWordEntity.Flag01 == 11){
			    						int ChkTextureIndex  = SelectWordEntity.Flag02;
			    						GUI.DrawTexture(new Rect(Screen.width/2  - 285.23f  ,Screen.height/2 - 89.32f,  215.0f, 165.0f),BgQuestinfoShotTex[ChkTextureIndex] );
			    					}else
			    					if(SelectWordEntity.Flag01 == 12){
			    						GUI.DrawTexture(new Rect(Screen.width/2  - 285.23f  ,Screen.height/2 - 89.32f,  215.0f, 165.0f),BgQuestinfoShotTex[0] );
			    					}else
			    					if(SelectWordEntity.Flag01 == 13){
			    						GUI.DrawTexture(new Rect(Screen.width/2  - 285.23f  ,Screen.height/2 - 89.32f,  215.0f, 165.0f),BgQuestinfoShotTex[5] );
			    					}else
			    					if(SelectWordEntity.Flag01 == 1){
			    						GUI.DrawTexture(new Rect(Screen.width/2  - 285.23f  ,Screen.height/2 - 89.32f,  215.0f, 165.0f),BgQuestinfoShotTex[6] );
			    					}else
			    					if(SelectWordEntity.Flag01 == 2){
			    						GUI.DrawTexture(new Rect(Screen.width/2  - 285.23f  ,Screen.height/2 - 89.32f,  215.0f, 165.0f),BgQuestinfoShotTex[7] );
			    					}else
			    					
			    					{
			    						GUI.DrawTexture(new Rect(Screen.width/2  - 285.23f  ,Screen.height/2 - 89.32f,  215.0f, 165.0f),BgQuestinfoShotTex[1] );
			    					}
			    				}else{
			    					if(SelectWordEntity.Flag01 == 11){
			    						int ChkTextureIndex  = SelectWordEntity.Flag02;
			    						GUI.DrawTexture(new Rect(Screen.width/2  - 285.23f  ,Screen.height/2 - 89.32f,  215.0f, 165.0f),BgQuestinfoShotTex_En[ChkTextureIndex] );
			    					}else
			    					if(SelectWordEntity.Flag01 == 12){
			    						GUI.DrawTexture(new Rect(Screen.width/2  - 285.23f  ,Screen.height/2 - 89.32f,  215.0f, 165.0f),BgQuestinfoShotTex_En[0] );
			    					}else
			    					if(SelectWordEntity.Flag01 == 13){
			    						GUI.DrawTexture(new Rect(Screen.width/2  - 285.23f  ,Screen.height/2 - 89.32f,  215.0f, 165.0f),BgQuestinfoShotTex_En[5] );
			    					}else
			    					if(SelectWordEntity.Flag01 == 1){
			    						GUI.DrawTexture(new Rect(Screen.width/2  - 285.23f  ,Screen.height/2 - 89.32f,  215.0f, 165.0f),BgQuestinfoShotTex_En[6] );
			    					}else
			    					if(SelectWordEntity.Flag01 == 2){
			    						GUI.DrawTexture(new Rect(Screen.width/2  - 285.23f  ,Screen.height/2 - 89.32f,  215.0f, 165.0f),BgQuestinfoShotTex_En[7] );
			    					}else
			    					
			    					{
			    						GUI.DrawTexture(new Rect(Screen.width/2  - 285.23f  ,Screen.height/2 - 89.32f,  215.0f, 165.0f),BgQuestinfoShotTex_En[1] );
			    					}
			    				
			    				}
								
								
								// Item ids are 1-based, so table entry ID-1 supplies the icon
								// index.
								if(CompensationItemType == 10 ){	
									GUI.DrawTexture(new Rect(Screen.width/2  + 24.42f   ,Screen.height/2  + 8.67f ,  64.0f, 64.0f),playerinvens.ItemInvenIconSlot[QuestPlayer.WeaponItemInfo[CompensationItemID-1].IconIndex] );
								}
								if(CompensationItemType == 11 ){	
									GUI.DrawTexture(new Rect(Screen.width/2  + 24.42f  , Screen.height/2  + 8.67f ,  64.0f, 64.0f),playerinvens.ItemInvenJacketIconSlot[QuestPlayer.SteamTongItem1[CompensationItemID-1].Iconid] );
								}
								
								if(CompensationItemType == 1 ){	
									GUI.DrawTexture(new Rect(Screen.width/2  + 24.42f  , Screen.height/2  + 8.67f ,  64.0f, 64.0f),playerinvens.ItemInvenUseItemIconSlot[QuestPlayer.UseIteminfo[CompensationItemID-1].Iconid] );
								}
								
								
								
								
								
								GUI.DrawTexture(new Rect(Screen.width/2  + 126.4f ,Screen.height/2  + 19.36f ,  32.0f, 32.0f),TexItemMoney );
								
								
								
				   
								GUI.color = Color.yellow;
		   						GUI.Label(new Rect(Screen.width/2  + 129.83f   ,Screen.height/2  +52.75f,  150.0f, 30.0f),string.Empty+CompensationMoney );
								GUI.color = Color.white;
		
		
								GUI.Label(new Rect(Screen.width/2  + 216.65f   ,Screen.height/2  + 28.72f,  150.0f, 30.0f),"Exp" );
		
		
		   						GUI.Label(new Rect(Screen.width/2  + 220.65f   ,Screen.height/2  +53.95f,  150.0f, 30.0f),string.Empty+CompensationExp );
								

								// Decline: closes talk but keeps SelectQuestID and the offer
								// marker, so the offer shows again on the next talk.
								if(GUI.Button(new Rect(Screen.width/2 - 70.0f+50.0f, Screen.height/2 + 118.05f,64.0f*2.0f , 32.0f*2 ),"",BtnQuestNo)){
									bTalk = false;
									Chktests=false;
									if(CameraTYPE_NPC.GetComponent<Camera>().enabled ==true)
									{
										CameraTYPE_NPC.GetComponent<Camera>().enabled = false;
										OrgCamera.GetComponent<Camera>().enabled = true;
									}
	    		 	  		}
	    		 	  		
	    		 	  		// The close button behaves exactly like decline.
	    		 	  		if(GUI.Button(new Rect(Screen.width/2 + 200.0f +80.0f, Screen.height/2 + 145.63f,32.0f,32.0f),"",BtnWndClose)){
									bTalk = false;
									Chktests=false;
									if(CameraTYPE_NPC.GetComponent<Camera>().enabled ==true)
									{
										CameraTYPE_NPC.GetComponent<Camera>().enabled = false;
										OrgCamera.GetComponent<Camera>().enabled = true;
									}
	    		 	  		}
	    		 	  		
	    		 	  		// Accept: copies the quest's parameters into the Questinfo fields for
	    		 	  		// its kind, records it in the progress list, shows the accept banner
	    		 	  		// and saves.
	    		 	  		if(GUI.Button(new Rect(Screen.width/2 - 152.96f, Screen.height/2 + 118.05f,64.0f*2.0f , 32.0f*2 ),"",BtnChallenge)){
									Destroy (thisQuestObj,0.1F);
									
									QuestNextID = 0;
									
									
									if (audio && BtnSound) {
											audio.clip = BtnSound;
											audio.volume = 0.6f;
											audio.Play();
									}
									
									// Kill quests store Flag03 and Flag04 in their Stage and
									// Dengeon fields; their counters are not reset here but on
									// claim.
									if(SelectWordEntity.Flag01 == 1){
			    						QuestPlayer.Questinfo.bQuestHelMobKillCount  = true;
										QuestPlayer.Questinfo.QuestHelMobKillStage =  SelectWordEntity.Flag03;
										QuestPlayer.Questinfo.QuestHelMobKillDengeon =  SelectWordEntity.Flag04;
			    					}
									if(SelectWordEntity.Flag01 == 2){
			    						QuestPlayer.Questinfo.bQuestOreMobKillCount  = true;
			    						QuestPlayer.Questinfo.QuestOreMobKillStage =  SelectWordEntity.Flag03;
										QuestPlayer.Questinfo.QuestOreMobKillDengeon =  SelectWordEntity.Flag04;
			    					}
			    					if(SelectWordEntity.Flag01 == 3){
			    						QuestPlayer.Questinfo.bQuestBossHelMobKillCount  = true;
			    						QuestPlayer.Questinfo.QuestHelBossMobKillStage =  SelectWordEntity.Flag03;
										QuestPlayer.Questinfo.QuestHelBossMobKillDengeon =  SelectWordEntity.Flag04;
			    					}
			    					if(SelectWordEntity.Flag01 == 5){
			    						QuestPlayer.Questinfo.bStageClear  = true;
			    						// Clears any earlier stage result so a past clear cannot
			    						// complete this quest at once.
			    						QuestPlayer.Questinfo.bResultStageClear  = false ;
			    						QuestPlayer.Questinfo.StageClearID =  SelectWordEntity.Flag02;
			    						QuestPlayer.Questinfo.StageClearLv =  SelectWordEntity.Flag03;
										QuestPlayer.Questinfo.StageClearRebirth =  SelectWordEntity.Flag04;
										Debug.Log("Questinfo"+  QuestPlayer.Questinfo.StageClearID + QuestPlayer.Questinfo.StageClearLv);
			    					}
			    					if(SelectWordEntity.Flag01 == 6){
			    						QuestPlayer.Questinfo.bQuestBetMobKillCount  = true;
			    						QuestPlayer.Questinfo.QuestBetMobKillStage =  SelectWordEntity.Flag03;
										QuestPlayer.Questinfo.QuestBetMobKillDengeon =  SelectWordEntity.Flag04;
			    					}
			    					if(SelectWordEntity.Flag01 == 7){
			    						QuestPlayer.Questinfo.bQuestbotdariMobKillCount  = true;
			    						QuestPlayer.Questinfo.QuestBotdariMobKillStage =  SelectWordEntity.Flag03;
										QuestPlayer.Questinfo.QuestBotdariMobKillDengeon =  SelectWordEntity.Flag04;
			    					}
			    					if(SelectWordEntity.Flag01 == 8){
			    						QuestPlayer.Questinfo.bQuestmoiMobKillCount  = true;
			    						QuestPlayer.Questinfo.QuestMoiMobKillStage =  SelectWordEntity.Flag03;
										QuestPlayer.Questinfo.QuestMoiMobKillDengeon =  SelectWordEntity.Flag04;
			    					}
			    					
			    					if(SelectWordEntity.Flag01 == 9){
			    						QuestPlayer.Questinfo.bQuestKelterMobKillCount  = true;
			    						QuestPlayer.Questinfo.QuestKelterMobKillStage =  SelectWordEntity.Flag03;
										QuestPlayer.Questinfo.QuestKelterMobKillDengeon =  SelectWordEntity.Flag04;
			    					}
			    					int SelectDeliverNpcID = 0;
			    					if(SelectWordEntity.Flag01 == 10){
			    						QuestPlayer.Questinfo.bQuestCombinLv  = true;
			    						QuestPlayer.Questinfo.QuestCombinLvType =  SelectWordEntity.Flag02;
			    						QuestPlayer.Questinfo.QuestCombinLvItem =  SelectWordEntity.Flag03;
			    					}
			    					
			    					// A delivery records this NPC as source and Flag02 as
			    					// destination, and marks the destination with an effect and a
			    					// completion marker when Flag02 is nonzero.
			    					if(SelectWordEntity.Flag01 == 11){
			    						QuestPlayer.Questinfo.bQuestDeliver  = true;
			    						DeliverQuestID = SelectQuestID;
			    						QuestPlayer.Questinfo.DecDeliverNpcID =  SelectWordEntity.Flag02;
			    						QuestPlayer.Questinfo.SrcDeliverNpcID =   NpcID;
			    						SelectDeliverNpcID =  SelectWordEntity.Flag02;
			    						if(SelectDeliverNpcID != 0 ){
			    							Vector3 NewVec = QuestNpcPos[SelectDeliverNpcID];
			    							NewVec.y = NewVec.y + 1.8f;
			    							InstanceQuestSelectNpcEff	 = Instantiate( QuestSelectNpcEff,QuestNpcPos[SelectDeliverNpcID] , QuestSelectNpcEff.transform.rotation)as GameObject;
											thisQuestComleteObj	= Instantiate( QuestComleteObject,QuestNpcPos[SelectDeliverNpcID] , QuestPosition.transform.rotation)as GameObject;
										}
			    					}
			    					
			    					if(SelectWordEntity.Flag01 == 12){
			    						QuestPlayer.Questinfo.bQuestSell  = true;
			    						QuestPlayer.Questinfo.QuestSellId =  SelectWordEntity.Flag02;
			    						QuestPlayer.Questinfo.QuestSellType =  SelectWordEntity.Flag03;
			    					}
			    					
			    					
			    					if(SelectWordEntity.Flag01 == 13){
			    						QuestPlayer.Questinfo.bQuestSkillLearn  = true;
			    					}
			    					
			    					if(SelectWordEntity.Flag01 == 14){
			    						Debug.Log("bQuestItemCollection");
			    						QuestPlayer.Questinfo.bQuestItemCollection  = true;
			    						QuestPlayer.Questinfo.QuestDropMob =  SelectWordEntity.Flag02;
			    						QuestPlayer.Questinfo.QuestItemCollectionID =  SelectWordEntity.Flag03;
			    					}
			    					
			    					
			    					if(SelectWordEntity.Flag01 == 15){
			    						QuestPlayer.Questinfo.bQuestCombinCryStalLv  = true;
			    						QuestPlayer.Questinfo.QuestCombinCryStalLvType =  SelectWordEntity.Flag02;
			    						QuestPlayer.Questinfo.QuestCombinCryStalLvItem =  SelectWordEntity.Flag03;
			    					}
			    					
			    					
		    						// Reuses the first zero slot among the first
		    						// QuestProgressCount entries, otherwise appends at index
		    						// QuestProgressCount. Example: [5,7] with count 2; claiming 5
		    						// gives [0,7] with count 1; the next accept finds slot 0 and
		    						// the count returns to 2.
		    						if(QuestPlayer.Questinfo.QuestProgressCount  == 0 ){
		    							QuestPlayer.Questinfo.QuestProgressListID[0] =   SelectQuestID;
		    							QuestPlayer.Questinfo.QuestProgressCount = QuestPlayer.Questinfo.QuestProgressCount  + 1;
		    						}else{
		    							int ChkInsertCount  = QuestPlayer.Questinfo.QuestProgressCount;
		    							bool bDataInsert = false;
		    							for(int i=0;i<ChkInsertCount;i++){
		    								if(QuestPlayer.Questinfo.QuestProgressListID[i] == 0){
		    									QuestPlayer.Questinfo.QuestProgressListID[i] =   SelectQuestID;
		    									bDataInsert = true;
		    									QuestPlayer.Questinfo.QuestProgressCount++;
		    									break;
		    								}
		    							}
		    					
		    						if(bDataInsert == false){
		    							QuestPlayer.Questinfo.QuestProgressListID[QuestPlayer.Questinfo.QuestProgressCount] =   SelectQuestID;
		     							QuestPlayer.Questinfo.QuestProgressCount = QuestPlayer.Questinfo.QuestProgressCount  + 1; 
		    							}
		   						}
		    					
		    				// Save runs after the progress list update so the new quest is stored
		    				// with it.
		    				bQuestMarkAccept = true;
        	    			SaveLoadFile.Save( SelectCharicID );
       					
		   					if(CameraTYPE_NPC.GetComponent<Camera>().enabled ==true)
							{
								CameraTYPE_NPC.GetComponent<Camera>().enabled = false;
								OrgCamera.GetComponent<Camera>().enabled = true;
							}
    			    		SelectQuestID = 0;
    				
        					bTalk = false;
	    		 	  }
		      				
		    		} 
    		}
    	}
    		
    	      	
      
    	      	
      	// Reward window; it is drawn even while bTalk is false, and it clears bTalk on each call
      	// so the talk windows stay hidden.
      	if(bQuestCompensation == true){
			bTalk = false;
			playerinvens.QuestCompensationNoDisplay = true;
     		GUI.skin = FontSkin;
      		GUI.DrawTexture(new Rect((Screen.width/2 - 226.76f ),Screen.height/2 - 264.9f, 512, 512), BgBoxCompensation);	
	      	GUI.DrawTexture(new Rect((Screen.width/2 - 225 ),Screen.height/2 - 160, 512, 256), BgBoxCompensationText);
	      	// Reads the quest number from the pending slot, so CompleteListID must still point at
	      	// it when this runs.
	      	int ChkQuestNumber = QuestPlayer.Questinfo.QuestProgressListID[ CompleteListID];
	      	WordEntity   FindData = QuestData.GetInfo( ChkQuestNumber);
	      			GUI.Label(new Rect((Screen.width/2 - 100.5f),Screen.height/2 - 82.65f, 260, 410), FindData.QuestInfo);
					GUI.color = Color.yellow;
					GUI.Label(new Rect(Screen.width/2+46.2f+32.0f,Screen.height/2 + 26,  500, 140), string.Empty + CompensationMoney);
					GUI.color = Color.white;
					GUI.Label(new Rect(Screen.width/2+6.2f,Screen.height/2,  150, 30), "Exp    :         " + CompensationExp);
					if(CompensationItemType == 10 ){	
							GUI.DrawTexture(new Rect(Screen.width/2  - 85.96f ,Screen.height/2 - 10.15f,  64.0f, 64.0f),playerinvens.ItemInvenIconSlot[QuestPlayer.WeaponItemInfo[CompensationItemID-1].IconIndex] );
					}
					
					if(CompensationItemType == 11 ){	
								GUI.DrawTexture(new Rect(Screen.width/2  - 85.96f  ,Screen.height/2 - 10.15f,  64.0f, 64.0f),playerinvens.ItemInvenJacketIconSlot[QuestPlayer.SteamTongItem1[CompensationItemID-1].Iconid] );
					}
								
					if(CompensationItemType == 1 ){	
									GUI.DrawTexture(new Rect(Screen.width/2  - 85.96f  , Screen.height/2 - 10.15f ,  64.0f, 64.0f),playerinvens.ItemInvenUseItemIconSlot[QuestPlayer.UseIteminfo[CompensationItemID-1].Iconid] );
					}
					
					
		   			// Claim: resets the Questinfo fields for CompleteFlag's kind, pays the reward,
		   			// frees the progress slot, appends the quest to the completed list and saves.
		   			if(GUI.Button(new Rect(Screen.width/2 - 27.37f, Screen.height/2 +85.48f,127 , 50 ),"",OkBtn)){
		          		 bQuestCompensation = false;
		          		 bQuestCompleteChk =false;
		          		  playerinvens.QuestCompensationNoDisplay = false;	
						
						 if(thisQuestComleteObj != null)
	      						Destroy(thisQuestComleteObj);
	      						
						// Lets OnTriggerStay reopen talk, so a follow-up offer can appear without
						// leaving the trigger.
						NextQuest = true;
		          		 	// Each kind resets only its own active flag, counters or parameters,
		          		 	// so quests of other kinds stay in progress.
		          		 	if(CompleteFlag == 1){
		          		 		QuestPlayer.Questinfo.bQuestHelMobKillCount = false;
		          		 		QuestPlayer.Questinfo.QuestHelMobKillCount  = 0;
		          		 	}
		          		 	
		          		 	if(CompleteFlag == 2){
		          		 		QuestPlayer.Questinfo.bQuestOreMobKillCount = false;
		          		 		QuestPlayer.Questinfo.QuestOreMobKillCount  = 0;
		          		 	}
		          		 	
		          		 	if(CompleteFlag == 3){
		          		 		QuestPlayer.Questinfo.bQuestBossHelMobKillCount = false;
		          		 		QuestPlayer.Questinfo.QuestBossHelMobKillCount  = 0;
		          		 	}
		          		 	
		          		 	
		          		 	if(CompleteFlag == 5){
		          		 		QuestPlayer.Questinfo.bStageClear = false;
		          		 		QuestPlayer.Questinfo.bResultStageClear  = false;
		          		 		QuestPlayer.Questinfo.StageClearID = 0;
		          		 		QuestPlayer.Questinfo.StageClearLv  = 0;
								QuestPlayer.Questinfo.StageClearRebirth  = 0;
		          		 	}
		          		 	
		          		 	if(CompleteFlag == 6){
		          		 		QuestPlayer.Questinfo.bQuestBetMobKillCount = false;
		          		 		QuestPlayer.Questinfo.QuestBetMobKillCount  = 0;
		          		 	}
		          		 	
		          		 	if(CompleteFlag == 7){
		          		 		QuestPlayer.Questinfo.bQuestbotdariMobKillCount = false;
		          		 		QuestPlayer.Questinfo.QuestbotdariMobKillCount  = 0;
		          		 	}
		          		 	
		          		 	if(CompleteFlag == 8){
		          		 		QuestPlayer.Questinfo.bQuestmoiMobKillCount = false;
		          		 		QuestPlayer.Questinfo.QuestmoiMobKillCount  = 0;
		          		 	}
		          		 	
		          		 	if(CompleteFlag == 9){
		          		 		QuestPlayer.Questinfo.bQuestKelterMobKillCount = false;
		          		 		QuestPlayer.Questinfo.QuestKelterMobKillCount  = 0;
		          		 	}
		          		 	
		          		 	if(CompleteFlag == 10){
		          		 		QuestPlayer.Questinfo.bQuestCombinLv = false;
		          		 		QuestPlayer.Questinfo.bQuestResultCombinLv  = false;
								QuestPlayer.Questinfo.QuestCombinLvType = 0;
		          		 		QuestPlayer.Questinfo.QuestCombinLvItem = 0;
		          		 	}
		          		 	
		          		 	// A delivery also removes the destination effect and marker and clears
		          		 	// both NPC ids.
		          		 	if(CompleteFlag == 11){
		          		 	
		          		 		if(InstanceQuestSelectNpcEff != null)
	      							Destroy(InstanceQuestSelectNpcEff);
		          		 		if(thisQuestComleteObj != null)
	      							Destroy(thisQuestComleteObj);
	      						
		          		 		QuestPlayer.Questinfo.bQuestDeliver = false;
		          		 		QuestPlayer.Questinfo.DecDeliverNpcID  = 0;
		          		 		QuestPlayer.Questinfo.SrcDeliverNpcID = 0;	
		          		 		QuestPlayer.Questinfo.bQuestResultDeliver = false;
		          		 	}
		          		 	
		          		 	if(CompleteFlag == 12){
		          		 		QuestPlayer.Questinfo.bQuestSell = false;
		          		 		QuestPlayer.Questinfo.bQuestResultSell  = false;
		          		 		QuestPlayer.Questinfo.QuestSellId = 0;
		          		 		QuestPlayer.Questinfo.QuestSellType  = 0;	
		          		 	}
		          		 	
		          		 	if(CompleteFlag == 13){
		          		 		QuestPlayer.Questinfo.bQuestSkillLearn = false;
		          		 		QuestPlayer.Questinfo.bQuestResultSkillLearn  = false;
		          		 	}
		          		 	
		          		 	if(CompleteFlag == 14){
		          		 	Debug.Log("bQuestItemCollection-CompleteFlag");
		          		 		QuestPlayer.Questinfo.bQuestItemCollection = false;
		          		 		QuestPlayer.Questinfo.QuestDropMob  = 0;
		          		 		QuestPlayer.Questinfo.QuestItemCollectionID = 0;
		          		 		QuestPlayer.Questinfo.QuestItemCollectionCount  = 0;
								
		          		 	}
		          		 	
		          		 	if(CompleteFlag == 15){
		          		 		QuestPlayer.Questinfo.bQuestCombinCryStalLv = false;
		          		 		QuestPlayer.Questinfo.bQuestResultCrytalCombinLv  = false;
								QuestPlayer.Questinfo.QuestCombinCryStalLvType = 0;
		          		 		QuestPlayer.Questinfo.QuestCombinCryStalLvItem = 0;
		          		 	}
		          		 	
								// The item goes into inventory before money and experience are
								// added; the exp is added directly, with no level check here.
								InvenSaveItem(CompensationItemType,CompensationItemID );
		          		 		QuestPlayer.GameMoney = QuestPlayer.GameMoney + CompensationMoney;
		          		 		HealthPlayer.MyExp = HealthPlayer.MyExp + CompensationExp;
				    			// Count decrement and slot clearing must go together, so the
				    			// insertion in the accept branch can find the freed slot.
				    			QuestPlayer.Questinfo.QuestProgressCount--;
				    			QuestPlayer.Questinfo.QuestProgressListID[ CompleteListID] = 0;
				    			QuestPlayer.Questinfo.QuestCompleteListID[QuestPlayer.Questinfo.QuestCompleteCount] = CompleteID;
				    			QuestPlayer.Questinfo.QuestCompleteCount = QuestPlayer.Questinfo.QuestCompleteCount + 1;
				    			SaveLoadFile.Save( SelectCharicID );
				    			bQuestEvent = true;
				    			EventID = CompleteID;
				    			CompleteID = 0;
				    			CompleteFlag = 0;
				    			
				    			
				    			
				    			
				    			
	        	    			
	        	    			bQuestMarkComplete = true;
	        	    			// Allows FixedUpdate to set up the next QuestNextID offer.
	        	    			bInitChkQuest = false;
		          		if(CameraTYPE_NPC.GetComponent<Camera>().enabled ==true)
						{
							CameraTYPE_NPC.GetComponent<Camera>().enabled = false;
							OrgCamera.GetComponent<Camera>().enabled = true;
						}
				    
		     		
      			}   

    	    	}	      	
    	      	
    	// Idle line (talk entry 25), shown only when nothing is pending or offered and NextQuest
    	// is false; its OK closes talk and restores the main camera.
    	if((bQuestCompensation == false)&&(bQuestCompleteChk == false)&&(bChk == false)&&(SelectQuestID == 0)){
    		if(bTalk == true){
    		if(NextQuest==false){
    			GUI.DrawTexture(new Rect(0, Screen.height/2 + 61.88f, 800, 183), BackTextureQuest);
	      		GUI.Label(new Rect( 74.68f, 380.82f , 600.0f, 240.0f), XmlTalk.GetInfo(25).Talk01);
	      		
					
		    	if(GUI.Button(new Rect((Screen.width/2 +300   ), (Screen.height/2 +159 ), 64.0f ,64.0f),"",OkNpcBtn)){
		    	
					bTalk = false;
					if(CameraTYPE_NPC.GetComponent<Camera>().enabled ==true)
					{
						CameraTYPE_NPC.GetComponent<Camera>().enabled = false;
						OrgCamera.GetComponent<Camera>().enabled = true;
					}
		      	}  
	    		NextQuest = false;	
		     }
  		}
	}
}
	
	
	/// <summary>
	/// Adds a reward item by type. Type 10 fills the first empty ItemSlotIndex and copies the
	/// weapon stats from WeaponItemInfo[ID-1]; type 11 fills the first empty JacketSlotIndex. Type
	/// 1 stacks onto an existing slot or takes the first blank one. When no slot is free, types 10
	/// and 11 add nothing, and type 1 returns early.
	/// </summary>
	void InvenSaveItem(int Type, int ID ){
		 long ChkMoney = 0;
		
		if(Type == 10){
			int  ChkWeaponSlotSize = QuestPlayer.ItemSlotIndex.GetLength(0);
			for(int i=0;i<ChkWeaponSlotSize;i++){
				if(QuestPlayer.ItemSlotIndex[i] == 0 ){
					QuestPlayer.ItemSlotIndex[i] = ID;
					QuestPlayer.PlayerWeaponItemInfo[i].BulletCount = QuestPlayer.WeaponItemInfo[ID-1].BulletCount;
					QuestPlayer.PlayerWeaponItemInfo[i].BulletDist = QuestPlayer.WeaponItemInfo[ID-1].BulletDist;
		   	 		QuestPlayer.PlayerWeaponItemInfo[i].BulletLifeTime = QuestPlayer.WeaponItemInfo[ID-1].BulletLifeTime;
		    		QuestPlayer.PlayerWeaponItemInfo[i].BulletSpeed = QuestPlayer.WeaponItemInfo[ID-1].BulletSpeed;
		    		QuestPlayer.PlayerWeaponItemInfo[i].CombinLev = QuestPlayer.WeaponItemInfo[ID-1].CombinLev;
		    		QuestPlayer.PlayerWeaponItemInfo[i].Damage = QuestPlayer.WeaponItemInfo[ID-1].Damage;
		    		QuestPlayer.PlayerWeaponItemInfo[i].IconIndex = QuestPlayer.WeaponItemInfo[ID-1].IconIndex;
		   			QuestPlayer.PlayerWeaponItemInfo[i].Level = QuestPlayer.WeaponItemInfo[ID-1].Level;
		    		QuestPlayer.PlayerWeaponItemInfo[i].Money = QuestPlayer.WeaponItemInfo[ID-1].Money;
		    		QuestPlayer.PlayerWeaponItemInfo[i].ReLoad = QuestPlayer.WeaponItemInfo[ID-1].ReLoad;
		    		QuestPlayer.PlayerWeaponItemInfo[i].Name = QuestPlayer.WeaponItemInfo[ID-1].Name;
					break;
				}
			}
		}
		if(Type == 11){
			int  ChkJacketSlotSize = QuestPlayer.JacketSlotIndex.GetLength(0);
			for(int i=0;i<ChkJacketSlotSize;i++){
				if(QuestPlayer.JacketSlotIndex[i] == 0 ){
					QuestPlayer.JacketSlotIndex[i] = ID;
					break;
				}
			}
		}
		if(Type == 1){	
				int  ChkWeaponSlotSize = QuestPlayer.UseItemSlotIndex.GetLength(0);
				int  ChkBlankSlot = -1;
				bool ChkInsertData = false;
				int  ChkInsertSlotInsertID = 0;
				ChkWeaponSlotSize = QuestPlayer.UseItemSlotIndex.GetLength(0);
				Debug.Log("InvenSaveItem SizeUseItem="+ ChkWeaponSlotSize);
				for(int j=0;j<ChkWeaponSlotSize;j++){
					// Records only the first blank slot; the scan stops at the first slot already
					// holding ID. Example: [3,0,4] with ID 4 gives blank slot 1 and a match at 2,
					// so slot 2's size grows by one.
					if((QuestPlayer.UseItemSlotIndex[j] == 0)&&(ChkBlankSlot  == -1)){
					ChkBlankSlot = j;
					}
					if(QuestPlayer.UseItemSlotIndex[j] == ID ){
						ChkInsertData = true;
						ChkInsertSlotInsertID = j;
						break;
					}
				}
				
				
				if(ChkInsertData == false ){
						// No existing stack and no blank slot, so the item is dropped and the Hp
						// and Mp counts stay as they were.
						if(ChkBlankSlot == -1)
							return;
						ChkInsertSlotInsertID  =  ChkBlankSlot ;
						QuestPlayer.UseItemSlotIndex[ChkInsertSlotInsertID] = ID;
						QuestPlayer.UseItemSlotSize[ChkInsertSlotInsertID] = 1;
			
				}else{
						QuestPlayer.UseItemSlotSize[ChkInsertSlotInsertID]++;
				}
				
				// Use-item type 1 also raises HpCount and type 2 raises MpCount, keeping those
				// totals in step with the stacks.
				int ChkType = QuestPlayer.UseIteminfo[ID-1].Type;
				
				if(ChkType == 1 ){
					QuestPlayer.HpCount++;
				}
				if(ChkType == 2 ){
					QuestPlayer.MpCount++;
				}
				
		}
		
		
	}
	
}
