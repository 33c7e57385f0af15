/*
 * Runs one NPC's quest dialogue and reward flow. Trigger events open and close a talk session and
 * swap between the original camera and the NPC camera. FixedUpdate scans the player's in-progress
 * quest slots for quests owned by this NPC whose conditions are met, and it also queues the next
 * quest to offer. OnGUI draws the talk pages, the quest offer window, the reward window and short
 * accept/complete marks. Accepting a quest writes its tracking fields into QuestPlayer.Questinfo
 * and a progress slot. Confirming a reward clears those fields, pays money, experience and an item
 * through InvenSaveItem, and saves. For delivery quests, this NPC calls DeliverQuestComplete and
 * NoDeliverQuestComplete on the Talk_so1, Talk_so5 and Talk_so3 components, and it exposes the
 * same two methods itself.
 */
using UnityEngine;
using System;

public class Talk_so4 : MonoBehaviour
{
	/// <summary>
	/// Identity of this NPC. It is matched against DecDeliverNpcID when the player arrives, matched
	/// against the next quest's NPCID before offering it, and stored as SrcDeliverNpcID when a
	/// delivery quest is accepted here.
	/// </summary>
	int NpcID = 7;
    /// <summary>
    /// Set once the player has entered and a session has started. While set, OnTriggerEnter ignores
    /// further entries; it is cleared on exit or when the offer window is declined or closed.
    /// </summary>
    bool Chktests;
    public Texture BackTextureClearQuest;
    public Texture BackSteamTalkFace;
    public GameObject CameraTYPE_NPC;
	public GameObject OrgCamera;
	public float TexPosX;
	public float TexPosY;
    public GUIStyle OkBtn;
    public GUIStyle NoBtn;
	public GUIStyle OkNpcBtn;
    public GUIStyle BtnQuestOk;
    public GUIStyle BtnQuestNo;
	public GUIStyle BtnWndClose;
    public AudioClip BtnSound;
	public Texture TexItemMoney;
	public Texture TexItemExp;
	public GUISkin newSkin;
    public GameSaveLoad SaveLoadFile;
	/// <summary>
	/// True while a talk session is open. FixedUpdate switches to the NPC camera while this is set,
	/// and OnGUI draws the talk, offer and idle panels only while it is true.
	/// </summary>
	public  bool   bTalk;

	
	public GameObject QuestObject;
	public GameObject QuestComleteObject;
	public GameObject QuestPosition;
	/// <summary>
	/// Marker spawned at QuestPosition when FixedUpdate queues a quest offer; it is destroyed 0.1
	/// seconds after the offer is accepted.
	/// </summary>
	private GameObject thisQuestObj;
	/// <summary>
	/// Marker spawned when a quest is detected as complete, or above the target NPC when a delivery
	/// quest is accepted; it is destroyed when the reward is confirmed.
	/// </summary>
	private GameObject thisQuestComleteObj;
	
	/// <summary>
	/// Set by FixedUpdate when QuestNextID is already in a progress slot; while true, OnGUI
	/// suppresses the offer window and the idle message.
	/// </summary>
	public bool bChk;
	/// <summary>
	/// Latches after a quest offer is queued so FixedUpdate does not queue another; it is reset
	/// only after a reward is confirmed.
	/// </summary>
	public bool bInitChkQuest;
	/// <summary>
	/// Quest ID whose completion is waiting for the reward window. FixedUpdate skips this ID so the
	/// same quest is not detected again every step, and the ID is appended to QuestCompleteListID
	/// on confirmation.
	/// </summary>
	private int CompleteID;
    /// <summary>
    /// Flag01 kind of the completed quest, or 11 for a delivery; on reward confirmation it selects
    /// which Questinfo tracking fields are reset.
    /// </summary>
    private int CompleteFlag;
	public Texture  BackTextureQuest;
    public XmlFileReadWirte QuestData;
	public playerInventoryList QuestPlayer;
    public InventoryWin playerinvens;
	/// <summary>
	/// Reward fields are filled from whichever quest was last offered or completed, and both the
	/// offer and reward windows read them. Item types 10, 11 and 1 select the WeaponItemInfo,
	/// SteamTongItem1 and UseIteminfo tables, which are indexed by ID-1.
	/// </summary>
	private int CompensationItemType;
	private int CompensationItemID;
	private int CompensationMoney;
	private int CompensationExp;
	/// <summary>
	/// Quest currently on offer. A nonzero value keeps the offer window eligible until the player
	/// accepts, which sets it back to 0.
	/// </summary>
	private int SelectQuestID;
	/// <summary>
	/// True from the moment a completed quest is detected until the reward is confirmed; while true
	/// and bQuestCompensation is false, the talk panel shows the completion line.
	/// </summary>
	public bool bQuestCompleteChk;
	/// <summary>
	/// Opens the reward window. OnGUI draws that window regardless of bTalk and closes the talk
	/// session each call while this is set.
	/// </summary>
	public bool bQuestCompensation;
	
	
	/// <summary>
	/// True while the intro talk pages of a newly queued quest are being stepped through; the offer
	/// window waits until this turns false.
	/// </summary>
	private bool bTalkProcess;
	private WordEntity SelectWordEntity;
	/// <summary>
	/// Index into QuestProgressListID of the completed quest; the reward window reads the quest
	/// text from it, and confirmation zeroes that slot.
	/// </summary>
	private int  CompleteListID;
	
	/// <summary>
	/// Raised with EventID set to the finished quest's ID after each confirmed reward.
	/// </summary>
	public  bool    bQuestEvent;
	public  int     EventID;
	/// <summary>
	/// Quest ID to offer next; FixedUpdate consumes it only if the level and NPC checks pass and
	/// the quest is not already in progress.
	/// </summary>
	public  int  QuestNextID;
	public  bool    bQuestResiveEvent;
	
		
	public Texture  BgQuestAccepted;
	public Texture  BgQuestComplete;
	
	/// <summary>
	/// Accept/complete marks drawn for a short time in OnGUI.
	/// </summary>
	bool    bQuestMarkAccept;
	bool    bQuestMarkComplete;
	
	/// <summary>
	/// Both marks count on this same counter. OnGUI can run several times per frame, so the
	/// duration is counted in OnGUI calls: DisplayTimeMax 100 draws on counts 0 to 100 and hides on
	/// the next call.
	/// </summary>
	int DisplayTime;
	private int  DisplayTimeMax = 100;
	
	public Texture  BgBoxCompensation;
	public Texture  BgBoxCompensationText;
	public Texture[]  NumberIcon;
	public Texture  PopupSelectItemMoney;
	public Texture  PopupItemMoneyBar;
	public Texture  BgQuest;
	public Texture  BgChildNextQuest;
	public Texture  BgDengeonPreviewWin;
	public Texture  BgNextQuestinfo;
	
	public GUIStyle BtnChallenge;
	public GUISkin FontSkin;
	public bool NextQuest;
	public int CurQuestTalkPage = 0;
	
	
	/// <summary>
	/// Positions indexed by delivery target NPC ID, used to place the highlight effect and marker
	/// for a delivery quest.
	/// </summary>
	public Vector3 [] QuestNpcPos;
	public GameObject QuestSelectNpcEff;
	/// <summary>
	/// Highlight effect spawned at the delivery target; it is destroyed when a delivery reward
	/// (CompleteFlag 11) is confirmed.
	/// </summary>
	private GameObject InstanceQuestSelectNpcEff;
	
	
	/// <summary>
	/// Quest ID of the delivery quest accepted at this NPC; DeliverQuestComplete uses it to find
	/// the progress slot and the reward.
	/// </summary>
	public int DeliverQuestID;
	
	//¹è´Þ½Ã½ºÅÛ°ü·Ã
	public Talk_so1 NPC05;
	/// <summary>
	/// Delivery partners: a source NPC ID of 5, 8 or 6 selects NPC05, NPC08 or NPC06 respectively.
	/// </summary>
	public Talk_so5 NPC08;
	public Talk_so3 NPC06;
	
	
	/// <summary>
	/// Quest preview images; playerinvens.Languages 0 uses this array, and any other value uses the
	/// _En array.
	/// </summary>
	public  Texture[]   BgQuestinfoShotTex;
	public  Texture[]   BgQuestinfoShotTex_En;
	
	public  Health HealthPlayer;
	
	public XmlTalkReadWirte XmlTalk;
	
	/// <summary>
	/// Save slot passed to SaveLoadFile.Save after accepting or completing a quest.
	/// </summary>
	public int SelectCharicID;
	/// <summary>
	/// Source NPC IDs of deliveries that finished here but were left unrewarded when the player
	/// walked away. OnTriggerEnter replays the first stored entry on the next visit. The loops read
	/// indices 0 to 4, so the array needs at least five elements.
	/// </summary>
	public int[] CompleteQuestProgressID;
	
    void Awake()
    {
    }

    void start()
    {
        Chktests = false;
		bTalk = false;
    }



    /// <summary>
    /// Opens a session when the player enters. The method either resolves a pending delivery aimed
    /// at this NPC or replays a stored delivery completion; when neither applies, the normal talk
    /// UI stays open.
    /// </summary>
    void OnTriggerEnter(Collider other)
    {
        // The Chktests guard keeps repeated enter events within one stay from restarting the
        // session.
        if ((other.gameObject.tag == "Player") && (!Chktests))
		{
			Chktests = true;
			bTalk = true;
			playerinvens.bTalkNpc = true;
			CurQuestTalkPage = 0;
			Debug.Log("1QuestPlayer.Questinfo.bQuestDeliver = " + QuestPlayer.Questinfo.bQuestDeliver + "QuestPlayer.Questinfo.bQuestResultDeliver" + QuestPlayer.Questinfo.bQuestResultDeliver);
			// A delivery is in progress and has not yet been resolved. If this NPC is the
			// destination, the result is marked and the source NPC is told to start its reward.
			if( (QuestPlayer.Questinfo.bQuestDeliver == true) && (QuestPlayer.Questinfo.bQuestResultDeliver == false))
			{
				Debug.Log("2QuestPlayer.Questinfo.DecDeliverNpcID = " + QuestPlayer.Questinfo.DecDeliverNpcID + "NpcID" + NpcID);
				 if(QuestPlayer.Questinfo.DecDeliverNpcID == NpcID)
				 {
					 
					 Debug.Log("3QuestPlayer.Questinfo.SrcDeliverNpcID = " + QuestPlayer.Questinfo.SrcDeliverNpcID);
					 // This must be set before DeliverQuestComplete is called, because that method
					 // acts only while bQuestResultDeliver is true.
					 QuestPlayer.Questinfo.bQuestResultDeliver = true;
					 if(QuestPlayer.Questinfo.SrcDeliverNpcID == 5)
					 {
						NPC05.DeliverQuestComplete();
					 }
					 
					 if(QuestPlayer.Questinfo.SrcDeliverNpcID == 8)
					 {
						NPC08.DeliverQuestComplete();
					 }
					 
					 if(QuestPlayer.Questinfo.SrcDeliverNpcID == 6)
					 {
						NPC06.DeliverQuestComplete();
					 }
					 
					 // The talk session here is closed, because the reward window for the delivery
					 // belongs to the source NPC's component.
					 bTalk = false;
				 }
					
			}
			else
			{
				
				// Only the first nonzero entry is handled per entry event, because every path
				// breaks out of the loop. For example, with [0,8,5,0,0], index 1 triggers NPC08,
				// that entry becomes 0, and the 5 waits for the next visit.
				for(int i = 0 ; i < 5 ; i++)
				{
					if(CompleteQuestProgressID[i] != 0)
					{
						Debug.Log("CompleteQuestProgressID = " + i+CompleteQuestProgressID[i]);						
						
						if(CompleteQuestProgressID[i] == 5)
						{
							// Both delivery flags are restored so the partner's
							// DeliverQuestComplete passes its bQuestResultDeliver check.
							QuestPlayer.Questinfo.bQuestDeliver = true;
							QuestPlayer.Questinfo.bQuestResultDeliver = true;
							NPC05.DeliverQuestComplete();
							CompleteQuestProgressID[i] = 0;
							bTalk = false;
							break;
						}
						
						if(CompleteQuestProgressID[i] == 8)
						{
							QuestPlayer.Questinfo.bQuestDeliver = true;
							QuestPlayer.Questinfo.bQuestResultDeliver = true;
							NPC08.DeliverQuestComplete();
							CompleteQuestProgressID[i] = 0;
							bTalk = false;
							break;
						}
						
						if(CompleteQuestProgressID[i] == 6)
						{
							QuestPlayer.Questinfo.bQuestDeliver = true;
							QuestPlayer.Questinfo.bQuestResultDeliver = true;
							NPC06.DeliverQuestComplete();
							CompleteQuestProgressID[i] = 0;
							bTalk = false;
							break;
						}
						
						// A stored value other than 5, 8 or 6 is left in place, and the session is
						// closed.
						bTalk = false;
						break;
						
					}
				}
			}
		}
    }
	
	/// <summary>
	/// While no session is open and NextQuest is true (set while paging or after a confirmed
	/// reward), the session reopens for any collider still in the trigger. This lets a follow-up
	/// quest appear without leaving the area.
	/// </summary>
	void OnTriggerStay(Collider other)
	{
		if (bTalk == false)
		   {
			  if(NextQuest == true)
			  {
			   Chktests = true;
			   bTalk = true;
			   playerinvens.bTalkNpc = true;
			   
			   } 
		   }		
	}
    /// <summary>
    /// Ends the session and, if a delivery to this NPC had finished, turns it into a stored pending
    /// completion before restoring the original camera.
    /// </summary>
    void OnTriggerExit(Collider other)
    {
        if (other.gameObject.tag == "Player")
        {
		 bTalk = false;
		 
         Chktests = false;
		 playerinvens.bTalkNpc = false;
		 
		 // The delivery to this NPC resolved, but the player is leaving. Clearing
		 // bQuestResultDeliver first makes the partner's NoDeliverQuestComplete reset its
		 // completion and reward flags.
		 if((QuestPlayer.Questinfo.bQuestDeliver == true) && (QuestPlayer.Questinfo.bQuestResultDeliver == true) && (QuestPlayer.Questinfo.DecDeliverNpcID == NpcID))
		 {
			//´Ù¸¥³ðÀ¸·Î Á¢ÃÊ½Ã È­ÀÍÆø Çذá
			 QuestPlayer.Questinfo.bQuestResultDeliver = false;
			
			 
			 if(QuestPlayer.Questinfo.SrcDeliverNpcID == 5)
			  {
				NPC05.NoDeliverQuestComplete();
			  }
					 
			if(QuestPlayer.Questinfo.SrcDeliverNpcID == 8)
			  {
				NPC08.NoDeliverQuestComplete();
			  }
					 
			  if(QuestPlayer.Questinfo.SrcDeliverNpcID == 6)
			  {
				NPC06.NoDeliverQuestComplete();
			  }

			 // The source NPC ID is stored only once, so repeated exits do not fill
			 // CompleteQuestProgressID with duplicates.
			 bool bChkID = true;
			 
			 for(int i = 0 ; i < 5 ; i++)
			 {
				 if(CompleteQuestProgressID[i] == QuestPlayer.Questinfo.SrcDeliverNpcID)
				 {
					bChkID = false;
					break;
				 }
			 }
			 
			 if(bChkID == true)
			 {
				  // The ID goes into the first empty entry; if all five entries are nonzero,
				  // nothing is stored.
				  for(int i = 0 ; i < 5 ; i++)
 				{
					if(CompleteQuestProgressID[i] == 0)
					{
						QuestPlayer.Questinfo.bQuestResultDeliver = false;
						CompleteQuestProgressID[i] = QuestPlayer.Questinfo.SrcDeliverNpcID;
						break;
						
					}
				}
			 }
			  
			  bTalk = false;
		 
		 }
		 
		 
		 	 // The original camera is restored whenever the NPC camera was left active.
		 	 if(CameraTYPE_NPC.camera.enabled == true)
				{
					CameraTYPE_NPC.camera.enabled = false;
					OrgCamera.camera.enabled = true;
					
				}
				
				
		}
    }
	
	
	/// <summary>
	/// Called on the source NPC when the player walks away from the destination. It cancels a
	/// detected completion and closes the reward window, but only while bQuestResultDeliver is
	/// false.
	/// </summary>
	public void NoDeliverQuestComplete()
	{
		
		if(QuestPlayer.Questinfo.bQuestResultDeliver == false)
		{
			bQuestCompleteChk = false;
			bQuestCompensation = false;
		}
	}
	
	/// <summary>
	/// Called on the source NPC when the delivery reaches its destination. It loads the reward for
	/// DeliverQuestID and opens the reward window directly, skipping the completion talk line.
	/// </summary>
	public void DeliverQuestComplete()
	{
		if(QuestPlayer.Questinfo.bQuestResultDeliver == true)
		{
			// The slot index falls back to 0 if DeliverQuestID is not found. For example, with
			// slots {4,12,0} and DeliverQuestID 12, ii becomes 1.
			int FindChk = QuestPlayer.Questinfo.QuestProgressListID.Length;	//quest slot count
			int ii = 0;
			for(int i = 0 ; i <  FindChk ; i++)
						{
							if(DeliverQuestID == QuestPlayer.Questinfo.QuestProgressListID[i])
							{
								ii = i;
								break;
							}
						}
			
		WordEntity FindUserData = QuestData.GetInfo(DeliverQuestID);
		CompensationItemType = FindUserData._itemID;
		CompensationItemID = FindUserData._CompensationItemID;
		CompensationMoney = FindUserData._Compensation;
		CompensationExp = FindUserData._Exp;
		CompleteListID = ii;
		// CompleteFlag 11 makes reward confirmation clear the delivery fields and the target
		// highlight.
		CompleteFlag = 11;
		
		Debug.Log("adssssssssssssssss");
		
		// Setting bQuestCompleteChk alongside bQuestCompensation keeps the completion talk line
		// hidden and the idle message suppressed while the reward window is open.
		bQuestCompleteChk = true;
		bQuestCompensation = true;
		CompleteID = DeliverQuestID;
		bTalk = false;
		}
	}
	

	/// <summary>
	/// Each physics step does three things: it moves to the NPC camera when a session opens,
	/// detects at most one completed quest owned by this NPC, and queues the next quest offer.
	/// </summary>
	void FixedUpdate()
	{
			
			if (bTalk == true) 
			{ 
             // The camera check makes the camera swap and the NpcCAMPiter animation happen once
             // per session rather than every step.
             if(OrgCamera.camera.enabled == true)
				{
					OrgCamera.camera.enabled = false;	
					CameraTYPE_NPC.camera.enabled = true;
					CameraTYPE_NPC.animation.Play("NpcCAMPiter");
				}
			}
		
			int FindChk = QuestPlayer.Questinfo.QuestProgressListID.Length;	//quest slot count
			for(int i = 0 ; i <  FindChk ; i++)
			{
						int QuestListID = QuestPlayer.Questinfo.QuestProgressListID[i];
						// Empty progress slots hold 0 and are skipped.
						if(QuestListID == 0) continue;
						WordEntity FindUserData = QuestData.GetInfo(QuestListID);
						// Only quests whose data names NPC 7 as owner are checked for completion
						// here.
						if(FindUserData.NPCID == 7)
						{
							// The quest already waiting for its reward is skipped. Each Flag01
							// branch below copies the reward, records the slot and kind, spawns a
							// marker (except kind 11), and breaks, so one completion is detected
							// per step.
							if(CompleteID != QuestListID)
							{
								if(FindUserData.Flag01 == 1)
								{
									
									// Kill-count kinds compare the quest's Flag02 target with the
									// matching Questinfo counter; for example, with Flag02 10, a
									// count of 10 completes the quest and a count of 9 does not.
									if((QuestPlayer.Questinfo.bQuestHelMobKillCount == true) && (FindUserData.Flag02 <= QuestPlayer.Questinfo.QuestHelMobKillCount))
									{
										CompensationItemType = FindUserData._itemID;
										CompensationItemID = FindUserData._CompensationItemID;
										CompensationMoney = FindUserData._Compensation;
										CompensationExp = FindUserData._Exp;
										CompleteListID = i;
										CompleteFlag = 1;
										
										thisQuestComleteObj = (GameObject)Instantiate(QuestComleteObject,QuestPosition.transform.position,QuestPosition.transform.rotation);
										bQuestCompleteChk = true;
										CompleteID = QuestListID;
										break;
										
									}
								}
								
								
										if(FindUserData.Flag01 == 2)
								{
									
									if((QuestPlayer.Questinfo.bQuestOreMobKillCount == true) && (FindUserData.Flag02 <= QuestPlayer.Questinfo.QuestOreMobKillCount))
									{
										CompensationItemType = FindUserData._itemID;
										CompensationItemID = FindUserData._CompensationItemID;
										CompensationMoney = FindUserData._Compensation;
										CompensationExp = FindUserData._Exp;
										CompleteListID = i;
										CompleteFlag = 2;
										
										thisQuestComleteObj = (GameObject)Instantiate(QuestComleteObject,QuestPosition.transform.position,QuestPosition.transform.rotation);
										bQuestCompleteChk = true;
										CompleteID = QuestListID;
										break;
										
									}
								}
								
								 if(FindUserData.Flag01 == 3)
								{
									
									if((QuestPlayer.Questinfo.bQuestBossHelMobKillCount == true))
									{
										Debug.Log("QuestBiss!!"+QuestPlayer.Questinfo.QuestBossHelMobKillCount);
										if((FindUserData.Flag02 <= QuestPlayer.Questinfo.QuestBossHelMobKillCount))
										{
											CompensationItemType = FindUserData._itemID;
											CompensationItemID = FindUserData._CompensationItemID;
											CompensationMoney = FindUserData._Compensation;
											CompensationExp = FindUserData._Exp;
											CompleteListID = i;
											CompleteFlag = 3;
											
											thisQuestComleteObj = (GameObject)Instantiate(QuestComleteObject,QuestPosition.transform.position,QuestPosition.transform.rotation);
											bQuestCompleteChk = true;
											CompleteID = QuestListID;
											
											
											Debug.Log("Coloet111Voss");
											
											break;
										}
										
										
									}
								}
								
									
									 if(FindUserData.Flag01 == 6)
										{
											
											if((QuestPlayer.Questinfo.bQuestBetMobKillCount == true) && (FindUserData.Flag02 <= QuestPlayer.Questinfo.QuestBetMobKillCount))
											{
												CompensationItemType = FindUserData._itemID;
												CompensationItemID = FindUserData._CompensationItemID;
												CompensationMoney = FindUserData._Compensation;
												CompensationExp = FindUserData._Exp;
												CompleteListID = i;
												CompleteFlag = 6;
												
												thisQuestComleteObj = (GameObject)Instantiate(QuestComleteObject,QuestPosition.transform.position,QuestPosition.transform.rotation);
												bQuestCompleteChk = true;
												CompleteID = QuestListID;
												break;
												
											}
										}
										
										
											 if(FindUserData.Flag01 == 7)
										{
											
											if((QuestPlayer.Questinfo.bQuestbotdariMobKillCount == true) && (FindUserData.Flag02 <= QuestPlayer.Questinfo.QuestbotdariMobKillCount))
											{
												CompensationItemType = FindUserData._itemID;
												CompensationItemID = FindUserData._CompensationItemID;
												CompensationMoney = FindUserData._Compensation;
												CompensationExp = FindUserData._Exp;
												CompleteListID = i;
												CompleteFlag = 7;
												
												thisQuestComleteObj = (GameObject)Instantiate(QuestComleteObject,QuestPosition.transform.position,QuestPosition.transform.rotation);
												bQuestCompleteChk = true;
												CompleteID = QuestListID;
												break;
												
											}
										}
										
										
											 if(FindUserData.Flag01 == 8)
										{
											
											if((QuestPlayer.Questinfo.bQuestmoiMobKillCount == true) && (FindUserData.Flag02 <= QuestPlayer.Questinfo.QuestmoiMobKillCount))
											{
												CompensationItemType = FindUserData._itemID;
												CompensationItemID = FindUserData._CompensationItemID;
												CompensationMoney = FindUserData._Compensation;
												CompensationExp = FindUserData._Exp;
												CompleteListID = i;
												CompleteFlag = 8;
												
												thisQuestComleteObj = (GameObject)Instantiate(QuestComleteObject,QuestPosition.transform.position,QuestPosition.transform.rotation);
												bQuestCompleteChk = true;
												CompleteID = QuestListID;
												break;
												
											}
										}
										
										 if(FindUserData.Flag01 == 9)
										{
											
											if((QuestPlayer.Questinfo.bQuestKelterMobKillCount == true) && (FindUserData.Flag02 <= QuestPlayer.Questinfo.QuestKelterMobKillCount))
											{
												CompensationItemType = FindUserData._itemID;
												CompensationItemID = FindUserData._CompensationItemID;
												CompensationMoney = FindUserData._Compensation;
												CompensationExp = FindUserData._Exp;
												CompleteListID = i;
												CompleteFlag = 9;
												
												thisQuestComleteObj = (GameObject)Instantiate(QuestComleteObject,QuestPosition.transform.position,QuestPosition.transform.rotation);
												bQuestCompleteChk = true;
												CompleteID = QuestListID;
												break;
												
											}
										}
										
										
										if(FindUserData.Flag01 == 10)
										{
											
											if((QuestPlayer.Questinfo.bQuestCombinLv == true) && (QuestPlayer.Questinfo.bQuestResultCombinLv == true))
											{
												CompensationItemType = FindUserData._itemID;
												CompensationItemID = FindUserData._CompensationItemID;
												CompensationMoney = FindUserData._Compensation;
												CompensationExp = FindUserData._Exp;
												
												CompleteListID = i;
												CompleteFlag = 10;
												thisQuestComleteObj = (GameObject)Instantiate(QuestComleteObject,QuestPosition.transform.position,QuestPosition.transform.rotation);
												bQuestCompleteChk = true;
												CompleteID = QuestListID;
												
												Debug.Log("Coloet111esa");
												break;
											}
											
												
										}
											
										// Kind 11 completes once the delivery result flag is set.
										// No marker is spawned here, because the marker was
										// already placed above the target NPC when the quest was
										// accepted.
										if((FindUserData.Flag01 == 11) && (QuestPlayer.Questinfo.bQuestDeliver == true))
										{
											Debug.Log("bQuestResultDeliver11111111111" + QuestPlayer.Questinfo.bQuestResultDeliver);
											if(QuestPlayer.Questinfo.bQuestResultDeliver == true)
											{
												CompensationItemType = FindUserData._itemID;
												CompensationItemID = FindUserData._CompensationItemID;
												CompensationMoney = FindUserData._Compensation;
												CompensationExp = FindUserData._Exp;
												
												CompleteListID = i;
												CompleteFlag = 11;
												bQuestCompleteChk = true;
												CompleteID = QuestListID;
												break;
											}
											
												
										}
								
										if(FindUserData.Flag01 == 12)
										{
											
											if((QuestPlayer.Questinfo.bQuestSell == true) && (QuestPlayer.Questinfo.bQuestResultSell == true))
											{
												CompensationItemType = FindUserData._itemID;
												CompensationItemID = FindUserData._CompensationItemID;
												CompensationMoney = FindUserData._Compensation;
												CompensationExp = FindUserData._Exp;
												
												CompleteListID = i;
												CompleteFlag = 12;
												thisQuestComleteObj = (GameObject)Instantiate(QuestComleteObject,QuestPosition.transform.position,QuestPosition.transform.rotation);
												bQuestCompleteChk = true;
												CompleteID = QuestListID;
												break;
											}
											
											
												
										}
										
									 if(FindUserData.Flag01 == 13)
										{
											if((QuestPlayer.Questinfo.bQuestSkillLearn == true) && (QuestPlayer.Questinfo.bQuestResultSkillLearn == true))
											{
												CompensationItemType = FindUserData._itemID;
												CompensationItemID = FindUserData._CompensationItemID;
												CompensationMoney = FindUserData._Compensation;
												CompensationExp = FindUserData._Exp;
												CompleteListID = i;
												CompleteFlag = 13;
												thisQuestComleteObj = (GameObject)Instantiate(QuestComleteObject,QuestPosition.transform.position,QuestPosition.transform.rotation);
												bQuestCompleteChk = true;
												CompleteID = QuestListID;
												break;
											}
											
												
										}
										
										 if(FindUserData.Flag01 == 5)
										{
											
											if((QuestPlayer.Questinfo.bStageClear == true) && (QuestPlayer.Questinfo.bResultStageClear == true))
											{
												CompensationItemType = FindUserData._itemID;
												CompensationItemID = FindUserData._CompensationItemID;
												CompensationMoney = FindUserData._Compensation;
												CompensationExp = FindUserData._Exp;
												
												CompleteListID = i;
												CompleteFlag = 5;
												thisQuestComleteObj = (GameObject)Instantiate(QuestComleteObject,QuestPosition.transform.position,QuestPosition.transform.rotation);
												bQuestCompleteChk = true;
												CompleteID = QuestListID;
												break;
											}
											
												
										}
										
										 if(FindUserData.Flag01 == 14)
										{
											
											if((QuestPlayer.Questinfo.bQuestItemCollection == true) )
											{
												Debug.Log("bQuestItemCollection-FindData.Flag04"+FindUserData.Flag04+"oo"+QuestPlayer.Questinfo.QuestItemCollectionCount);
												if(FindUserData.Flag04 <= QuestPlayer.Questinfo.QuestItemCollectionCount)
												{
													CompensationItemType = FindUserData._itemID;
													CompensationItemID = FindUserData._CompensationItemID;
													CompensationMoney = FindUserData._Compensation;
													CompensationExp = FindUserData._Exp;
													
													CompleteListID = i;
													CompleteFlag = 14;
													thisQuestComleteObj = (GameObject)Instantiate(QuestComleteObject,QuestPosition.transform.position,QuestPosition.transform.rotation);
													bQuestCompleteChk = true;
													CompleteID = QuestListID;
													break;
												}
											}
											
												
										}
										
										 if(FindUserData.Flag01 == 15)
										{
											
											if((QuestPlayer.Questinfo.bQuestCombinCryStalLv == true) && (QuestPlayer.Questinfo.bQuestResultCrytalCombinLv == true))
											{
												CompensationItemType = FindUserData._itemID;
												CompensationItemID = FindUserData._CompensationItemID;
												CompensationMoney = FindUserData._Compensation;
												CompensationExp = FindUserData._Exp;
												
												CompleteListID = i;
												CompleteFlag = 15;
												thisQuestComleteObj = (GameObject)Instantiate(QuestComleteObject,QuestPosition.transform.position,QuestPosition.transform.rotation);
												bQuestCompleteChk = true;
												CompleteID = QuestListID;
												
												Debug.Log("Coloet111esa");
												break;
											}
											
												
										}
								
							}
								
						}
						
				}
				
			 // A quest is queued for offer only when one is waiting in QuestNextID and no offer is
			 // already latched.
			 if((QuestNextID != 0)&& (bInitChkQuest == false)) 
			 {
				 
				int FindChk2 = QuestPlayer.Questinfo.QuestProgressListID.Length;	//quest slot count
				bChk = false;
				
				WordEntity FindData = QuestData.GetInfo(QuestNextID);
				float LvChk = FindData.Flag05;
				
				// Flag05 is the level requirement; the quest must also belong to this NPC. If
				// either check fails, QuestNextID stays set and the check repeats next step.
				if((LvChk <= HealthPlayer.MyLevel) && (NpcID == FindData.NPCID))
				{
						for(int ii = 0 ; ii <  FindChk2 ; ii++)
						{
							
							if(QuestNextID == QuestPlayer.Questinfo.QuestProgressListID[ii])
							{
								Debug.Log("bChk = true");
								bChk = true;
							}
						}
						
						// If the quest is not already in progress, the offer is latched, its
						// marker spawned and its intro pages started. If it is already in
						// progress, QuestNextID is kept and bChk stays true.
						if(bChk == false)
						{
							bInitChkQuest = true;
							SelectQuestID = QuestNextID;
							thisQuestObj = (GameObject)Instantiate(QuestObject,QuestPosition.transform.position,QuestPosition.transform.rotation);
							
							QuestNextID = 0;
							bTalkProcess = true;
							
						}
				}
			 }
		
	}
	
	
	
	/// <summary>
	/// Each OnGUI call does the following. It draws the timed marks. When a session is open, it
	/// shows the completion line, the intro pages or the offer window. It draws the reward window
	/// whenever that window is pending, and it shows the idle line when nothing else applies.
	/// </summary>
	void OnGUI()
	{
		
		// Each OnGUI call either advances the shared counter and draws the mark, or hides the mark
		// and resets the counter once it passes DisplayTimeMax.
		if(bQuestMarkComplete == true)
		{
			if(DisplayTime > DisplayTimeMax)
			{
				bQuestMarkComplete = false;
				DisplayTime = 0;
			}
			else
			{
				DisplayTime++;
				GUI.DrawTexture(new Rect(Screen.width/2 -70.1f ,Screen.height / 2 -57.94f  ,148,63),BgQuestComplete);
			}
		}
		
		if(bQuestMarkAccept == true)
		{
			if(DisplayTime > DisplayTimeMax)
			{
				bQuestMarkAccept = false;
				DisplayTime = 0;
			}
			else
			{
				DisplayTime++;
				GUI.DrawTexture(new Rect(Screen.width/2 -70.1f ,Screen.height / 2 -57.94f  ,148,63),BgQuestAccepted);
			}
		}
		
		
		// The talk panels are drawn only during an open session; the reward window further down
		// does not depend on bTalk.
		if(bTalk == true)
		{
			GUI.skin = FontSkin;
			
			//¼ö¸ñ¹ÝÁöÆäÀÌÁö ÀÓ½Ã
			if(bQuestCompleteChk == true)
			{
				if(bQuestCompensation == false)
				{
				GUI.DrawTexture(new Rect(0, Screen.height / 2 + 62, 800, 183), BackSteamTalkFace);
				GUI.Label (new Rect(240.57f,378.3f, 600, 240),XmlTalk.GetInfo(21).Talk01 );
					if (GUI.Button (new Rect(Screen.width / 2 + 300,Screen.height / 2 + 159,64,64 ), "",OkNpcBtn))
					{
						bQuestCompensation = true;
					}
				}
				
			}
			else
			{
				
				//¹è´ÞÄù½ºÆ® ½ÃÀÛ Åë½Å
				if(bTalkProcess == true)
				{
		
					GUI.DrawTexture(new Rect(0, Screen.height / 2 + 4+58, 800, 183), BackSteamTalkFace);
						if (CurQuestTalkPage == 0) 
					   {
						  GUI.Label (new Rect(85,378.3f, 600, 240),XmlTalk.GetInfo(22).Talk01 );
						}
		   				
					
					if (GUI.Button (new Rect(Screen.width / 2 + 300,Screen.height / 2 + 159,64,64 ), "",OkNpcBtn))
					{
						QuestData.SetInfo(SelectQuestID);
						CurQuestTalkPage++;
					}
					
					
					// Quest pages are shown while _QuestTalkSize is greater than the page. For
					// example, with a size of 3, pages 1 and 2 are shown, and reaching page 3 ends
					// paging so the offer window can draw.
					if(QuestData._currentWord !=  null)
					{
						if(QuestData._currentWord._QuestTalkSize > CurQuestTalkPage)
						{
							if(CurQuestTalkPage == 1)
							{
								GUI.Label (new Rect(85,378.3f, 600, 240), QuestData._currentWord._QuestTalk01);
							}
							
							if(CurQuestTalkPage == 2)
							{
								GUI.Label (new Rect(85,378.3f, 600, 240), QuestData._currentWord._QuestTalk02);
							}
							
							if(CurQuestTalkPage == 3)
							{
								GUI.Label (new Rect(85,378.3f, 600, 240), QuestData._currentWord._QuestTalk03);
							}
							
							if(CurQuestTalkPage == 4)
							{
								GUI.Label (new Rect(85,378.3f, 600, 240), QuestData._currentWord._QuestTalk04);
							}
				
						}
						else
						{
							bTalkProcess = false;
							CurQuestTalkPage = 0;
						}
					
					
					}
					
					// NextQuest stays true while paging so that the idle message below stays
					// hidden and OnTriggerStay can reopen the session.
					NextQuest = true;
				
				}	
				else
				{
				NextQuest = false;
				}
				
				// Offer window: shown while the quest is not already in progress, a quest is
				// selected and paging has finished. It reloads the quest data on every call.
				if((!bChk )&& (SelectQuestID != 0) && (bTalkProcess == false))
				{
					GUI.DrawTexture(new Rect(0 ,0,800,480),BgQuest);
					
					GUI.DrawTexture(new Rect(285 ,80.67f  ,512,256),BgChildNextQuest);
					GUI.DrawTexture(new Rect(-31.48f ,80.96f  ,512,256),BgDengeonPreviewWin);
					
					
					
					GUI.DrawTexture(new Rect(Screen.width/2  -285.23f,Screen.height / 2 -89.32f ,215,165),BgNextQuestinfo);
					QuestData.SetInfo(SelectQuestID);
					
					GUI.color = Color.yellow;
               GUI.Label (new Rect(Screen.width/2  -220.72f,Screen.height/2 - 136.61f, 100, 100),QuestData._currentWord._QuestName);
					GUI.color = Color.white;
					GUI.Label (new Rect(Screen.width/2  +26.14f,Screen.height/2 -102.35f, 250, 100),QuestData._currentWord.QuestInfo);
					// The reward fields are overwritten with the offered quest's reward for
					// display. A completion detected later overwrites them again with that quest's
					// reward.
					CompensationItemType = QuestData._currentWord.itemID;
					CompensationItemID = QuestData._currentWord._CompensationItemID;
					CompensationMoney = QuestData._currentWord._Compensation;
					CompensationExp = QuestData._currentWord._Exp;
					SelectWordEntity = QuestData._currentWord;
					
					// The preview image follows Flag01: kind 11 indexes the array by the target
					// NPC ID in Flag02, kinds 12, 13, 1 and 2 use fixed entries 0, 5, 6 and 7, and
					// every other kind uses entry 1.
					if(playerinvens.Languages == 0)
					{
						if(SelectWordEntity.Flag01 == 11)
						{
							int index = SelectWordEntity.Flag02;
							GUI.DrawTexture(new Rect(Screen.width/2  -285.23f,Screen.height / 2 -89.32f ,215,165),BgQuestinfoShotTex[index]);
							
						}
						else if(SelectWordEntity.Flag01 == 12)
						{
							GUI.DrawTexture(new Rect(Screen.width/2  -285.23f,Screen.height / 2 -89.32f ,215,165),BgQuestinfoShotTex[0]);							
						}
						else if(SelectWordEntity.Flag01 == 13)
						{
							GUI.DrawTexture(new Rect(Screen.width/2  -285.23f,Screen.height / 2 -89.32f ,215,165),BgQuestinfoShotTex[5]);							
						}
						else if(SelectWordEntity.Flag01 == 1)
						{
							GUI.DrawTexture(new Rect(Screen.width/2  -285.23f,Screen.height / 2 -89.32f ,215,165),BgQuestinfoShotTex[6]);							
						}
						else if(SelectWordEntity.Flag01 == 2)
						{
							GUI.DrawTexture(new Rect(Screen.width/2  -285.23f,Screen.height / 2 -89.32f ,215,165),BgQuestinfoShotTex[7]);							
						}
						else
						{
							GUI.DrawTexture(new Rect(Screen.width/2  -285.23f,Screen.height / 2 -89.32f ,215,165),BgQuestinfoShotTex[1]);							
						}
					}
					else
					{
						if(SelectWordEntity.Flag01 == 11)
						{
							int index = SelectWordEntity.Flag02;
							GUI.DrawTexture(new Rect(Screen.width/2  -285.23f,Screen.height / 2 -89.32f ,215,165),BgQuestinfoShotTex_En[index]);
							
						}
						else if(SelectWordEntity.Flag01 == 12)
						{
							GUI.DrawTexture(new Rect(Screen.width/2  -285.23f,Screen.height / 2 -89.32f ,215,165),BgQuestinfoShotTex_En[0]);							
						}
						else if(SelectWordEntity.Flag01 == 13)
						{
							GUI.DrawTexture(new Rect(Screen.width/2  -285.23f,Screen.height / 2 -89.32f ,215,165),BgQuestinfoShotTex_En[5]);							
						}
						else if(SelectWordEntity.Flag01 == 1)
						{
							GUI.DrawTexture(new Rect(Screen.width/2  -285.23f,Screen.height / 2 -89.32f ,215,165),BgQuestinfoShotTex_En[6]);							
						}
						else if(SelectWordEntity.Flag01 == 2)
						{
							GUI.DrawTexture(new Rect(Screen.width/2  -285.23f,Screen.height / 2 -89.32f ,215,165),BgQuestinfoShotTex_En[7]);							
						}
						else
						{
							GUI.DrawTexture(new Rect(Screen.width/2  -285.23f,Screen.height / 2 -89.32f ,215,165),BgQuestinfoShotTex_En[1]);							
						}
					}
					
					
					// Item IDs are 1-based, so ID-1 indexes the item table, and its icon index
					// selects the inventory icon. An item type other than 10, 11 or 1 draws no
					// icon.
					if(CompensationItemType == 10)
					{
						GUI.DrawTexture(new Rect(Screen.width/2  +24.42f,Screen.height/2  +8.67f ,64, 64), playerinvens.ItemInvenIconSlot[QuestPlayer.WeaponItemInfo[CompensationItemID-1].IconIndex]);
					}
					
					if(CompensationItemType == 11)
					{
						GUI.DrawTexture(new Rect(Screen.width/2  +24.42f,Screen.height/2  +8.67f ,64, 64),playerinvens.ItemInvenJacketIconSlot[QuestPlayer.SteamTongItem1[CompensationItemID-1].Iconid]);
						
					}
					
					
					if(CompensationItemType == 1)
					{
						GUI.DrawTexture(new Rect(Screen.width/2  +24.42f,Screen.height/2  +8.67f ,64, 64),playerinvens.ItemInvenUseItemIconSlot[QuestPlayer.UseIteminfo[CompensationItemID-1].Iconid]);
						
					}
					
					
					GUI.DrawTexture(new Rect(Screen.width/2 +126.4f,Screen.height/2 +19.36f, 32, 32), TexItemMoney);
					GUI.color = Color.yellow;
					GUI.Label (new Rect(Screen.width/2 + 129.83f,Screen.height/2 +52.75f, 150, 30), "" + CompensationMoney);
					GUI.color = Color.white;
					GUI.Label (new Rect(Screen.width/2 +220.65f,Screen.height/2 +53.95f, 150, 30), "" + CompensationExp);
					
					
					// Declining or closing ends the session and restores the camera but keeps
					// SelectQuestID. The same offer therefore reappears on the next visit.
					if (GUI.Button (new Rect(Screen.width/2 -20,Screen.height/2 + 118.05f ,128,64 ), "", BtnQuestNo))
					{
						bTalk = false;
						Chktests = false;
					
							if(CameraTYPE_NPC.camera.enabled == true)
							{
								CameraTYPE_NPC.camera.enabled = false;
								OrgCamera.camera.enabled = true;
								
							}
					}
						
					
					if (GUI.Button (new Rect(Screen.width/2 +280,Screen.height/2 +145.63f ,32,32 ), "", BtnWndClose))
					{
						bTalk = false;
						Chktests = false;
						
						if(CameraTYPE_NPC.camera.enabled == true)
						{
							CameraTYPE_NPC.camera.enabled = false;
							OrgCamera.camera.enabled = true;
							
						}
					}
					
					// Accepting the quest removes the offer marker, plays the button sound if both
					// an AudioSource and a clip exist, and writes the quest's tracking fields
					// according to Flag01.
					if (GUI.Button (new Rect(Screen.width/2 -152.96f,Screen.height/2 + 118.05f ,128,64 ), "", BtnChallenge))
					{
						GameObject.Destroy(thisQuestObj, 0.1f);
						
						QuestNextID = 0;
						
						if (audio && BtnSound) 
						{			
							audio.clip = BtnSound;
							audio.volume = 0.6f;
							audio.Play();			
					
						 }		
						
						// For kill-count kinds, the counter is enabled, and Flag03 and Flag04 are
						// copied into the stage and dungeon fields for that counter.
						if(SelectWordEntity.Flag01 == 1)
						{
							QuestPlayer.Questinfo.bQuestHelMobKillCount = true;
							QuestPlayer.Questinfo.QuestHelMobKillStage = SelectWordEntity.Flag03;
							QuestPlayer.Questinfo.QuestHelMobKillDengeon = SelectWordEntity.Flag04;
						}
						
						if(SelectWordEntity.Flag01 == 2)
						{
							QuestPlayer.Questinfo.bQuestOreMobKillCount = true;
							QuestPlayer.Questinfo.QuestOreMobKillStage = SelectWordEntity.Flag03;
							QuestPlayer.Questinfo.QuestOreMobKillDengeon = SelectWordEntity.Flag04;
						}
						
						if(SelectWordEntity.Flag01 == 3)
						{
							QuestPlayer.Questinfo.bQuestBossHelMobKillCount = true;
							QuestPlayer.Questinfo.QuestHelBossMobKillStage = SelectWordEntity.Flag03;
							QuestPlayer.Questinfo.QuestHelBossMobKillDengeon = SelectWordEntity.Flag04;							
						}
						
						if(SelectWordEntity.Flag01 == 5)
						{
							QuestPlayer.Questinfo.bStageClear = true;
							QuestPlayer.Questinfo.bResultStageClear = false;
							QuestPlayer.Questinfo.StageClearID = SelectWordEntity.Flag02;
							QuestPlayer.Questinfo.StageClearLv = SelectWordEntity.Flag03;
							QuestPlayer.Questinfo.StageClearRebirth = SelectWordEntity.Flag04;
							Debug.Log("Questinfo" + QuestPlayer.Questinfo.StageClearID+ QuestPlayer.Questinfo.StageClearLv);
						}
						
						if(SelectWordEntity.Flag01 == 6)
						{
							QuestPlayer.Questinfo.bQuestBetMobKillCount = true;
							QuestPlayer.Questinfo.QuestBetMobKillStage = SelectWordEntity.Flag03;
							QuestPlayer.Questinfo.QuestBetMobKillDengeon = SelectWordEntity.Flag04;
						}
						
						
						if(SelectWordEntity.Flag01 == 7)
						{
							QuestPlayer.Questinfo.bQuestbotdariMobKillCount = true;
							QuestPlayer.Questinfo.QuestBotdariMobKillStage = SelectWordEntity.Flag03;
							QuestPlayer.Questinfo.QuestBotdariMobKillDengeon = SelectWordEntity.Flag04;
						}
						
						
						
						if(SelectWordEntity.Flag01 == 8)
						{
							QuestPlayer.Questinfo.bQuestmoiMobKillCount = true;
							QuestPlayer.Questinfo.QuestMoiMobKillStage = SelectWordEntity.Flag03;
							QuestPlayer.Questinfo.QuestMoiMobKillDengeon = SelectWordEntity.Flag04;
						}
						
						if(SelectWordEntity.Flag01 == 9)
						{
							QuestPlayer.Questinfo.bQuestKelterMobKillCount = true;
							QuestPlayer.Questinfo.QuestKelterMobKillStage = SelectWordEntity.Flag03;
							QuestPlayer.Questinfo.QuestKelterMobKillDengeon = SelectWordEntity.Flag04;
						}
						
						int DropMob = 0;
						
						if(SelectWordEntity.Flag01 == 10)
						{
							QuestPlayer.Questinfo.bQuestCombinLv = true;
							QuestPlayer.Questinfo.QuestCombinLvType = SelectWordEntity.Flag02;
							QuestPlayer.Questinfo.QuestCombinLvItem = SelectWordEntity.Flag03;
						}
						
						// For a delivery, this NPC becomes the source and Flag02 becomes the
						// destination. For example, with Flag02 5, the effect spawns at
						// QuestNpcPos[5] and the marker spawns 1.8 units higher.
						if(SelectWordEntity.Flag01 == 11)
						{
							QuestPlayer.Questinfo.bQuestDeliver = true;
							DeliverQuestID = SelectQuestID;
							QuestPlayer.Questinfo.DecDeliverNpcID = SelectWordEntity.Flag02;
							QuestPlayer.Questinfo.SrcDeliverNpcID = NpcID;
							DropMob = SelectWordEntity.Flag02;
							if(DropMob != 0)
							{
								Vector3 CurPos = QuestNpcPos[DropMob];
								CurPos.y += 1.8f;
								InstanceQuestSelectNpcEff = (GameObject)Instantiate(QuestSelectNpcEff, QuestNpcPos[DropMob],QuestSelectNpcEff.transform.rotation);
								thisQuestComleteObj = (GameObject)Instantiate(QuestComleteObject,CurPos,QuestPosition.transform.rotation);
							}
						}
						
						if(SelectWordEntity.Flag01 == 12)
						{
							QuestPlayer.Questinfo.bQuestSell = true;
							QuestPlayer.Questinfo.QuestSellId = SelectWordEntity.Flag02;
							QuestPlayer.Questinfo.QuestSellType = SelectWordEntity.Flag03;
						}
						
						if(SelectWordEntity.Flag01 == 13)
						{
							QuestPlayer.Questinfo.bQuestSkillLearn = true;
						}
					
					if(SelectWordEntity.Flag01 == 14)
						{
							Debug.Log("bQuestItemCollection");
							QuestPlayer.Questinfo.bQuestItemCollection = true;
							QuestPlayer.Questinfo.QuestDropMob = SelectWordEntity.Flag02;
							QuestPlayer.Questinfo.QuestItemCollectionID = SelectWordEntity.Flag03;
							
						}
						
						
						if(SelectWordEntity.Flag01 == 15)
						{
							QuestPlayer.Questinfo.bQuestCombinCryStalLv = true;
							QuestPlayer.Questinfo.QuestCombinCryStalLvType = SelectWordEntity.Flag02;
							QuestPlayer.Questinfo.QuestCombinCryStalLvItem = SelectWordEntity.Flag03;
						}
	
						
						// The quest goes into a progress slot. Reward confirmation zeroes a slot
						// and decrements the count, so holes are searched for first among the
						// first count slots before appending at index count.
						if(QuestPlayer.Questinfo.QuestProgressCount == 0)
						{
							QuestPlayer.Questinfo.QuestProgressListID[0] = SelectQuestID;
							QuestPlayer.Questinfo.QuestProgressCount++;
						}
						else
						{
							// For example, with slots {3,0,9} and count 2, slot 1 is reused and
							// the count becomes 3. With slots {3,9,0} and count 2, no hole is
							// found, so the quest is written at index 2.
							int ChkChk = QuestPlayer.Questinfo.QuestProgressCount;
							bool bCurChk = false;
							for(int i = 0 ; i < ChkChk; i++)
							{	
									if(QuestPlayer.Questinfo.QuestProgressListID[i] == 0)
									{
										QuestPlayer.Questinfo.QuestProgressListID[i] = SelectQuestID;
										bCurChk = true;
										//°³¼öÀÏ¶§¸¸
										QuestPlayer.Questinfo.QuestProgressCount++;
										break;
										
									}
								
							}
							
							if(bCurChk == false)
							{
								QuestPlayer.Questinfo.QuestProgressListID[QuestPlayer.Questinfo.QuestProgressCount] = SelectQuestID;
								QuestPlayer.Questinfo.QuestProgressCount++;
							}
							
							
                        
						}
						
						// After accepting, the accept mark is shown, progress is saved, the camera
						// is restored and SelectQuestID is cleared so the offer window closes.
						bQuestMarkAccept = true;
                        SaveLoadFile.Save(SelectCharicID);
						 if(CameraTYPE_NPC.camera.enabled == true)
							{
								CameraTYPE_NPC.camera.enabled = false;
								OrgCamera.camera.enabled = true;
								
							}
							
							SelectQuestID = 0;
						bTalk = false;
						
					}
				}
				
			}
						
		}
		
		// Reward window: it is drawn whenever a reward is pending and forces the talk session
		// closed on each call while pending.
		if(bQuestCompensation == true)
		{
			bTalk = false;
			
			// This hides the inventory's own reward display while this window is open;
			// confirmation clears it again.
			playerinvens.QuestCompensationNoDisplay = true;
						GUI.skin = FontSkin;										
						GUI.DrawTexture(new Rect(Screen.width/2  -226.76f ,Screen.height / 2 -264.9f ,512, 512), BgBoxCompensation);
						GUI.DrawTexture(new Rect((Screen.width/2  -225) ,Screen.height / 2 -160  ,512, 256), BgBoxCompensationText);
					
					// The quest text comes from the progress slot recorded at detection time, so
					// that slot must still hold the completed quest.
					int QuestListIDIndex = QuestPlayer.Questinfo.QuestProgressListID[CompleteListID];
					WordEntity TestData = QuestData.GetInfo(QuestListIDIndex);
					
					GUI.Label (new Rect(Screen.width/2  -100.5f,Screen.height /2  -82.65f, 260, 410),TestData.QuestInfo);
					
					GUI.color = Color.yellow;
					GUI.Label (new Rect(Screen.width/2 + 78.2f,Screen.height/2 +26, 500, 140), "" + CompensationMoney);
					GUI.color = Color.white;
					GUI.Label (new Rect(Screen.width/2 + 84.66f,Screen.height/2 -4, 150, 30), "" + CompensationExp);
					
					if(CompensationItemType == 10)
					{
						GUI.DrawTexture(new Rect(Screen.width/2  -85.96f,Screen.height/2  -10.15f ,64,64), playerinvens.ItemInvenIconSlot[QuestPlayer.WeaponItemInfo[CompensationItemID-1].IconIndex]);
					}
					
					if(CompensationItemType == 11)
					{
							GUI.DrawTexture(new Rect(Screen.width/2  -85.96f,Screen.height/2  -10.15f ,64, 64),playerinvens.ItemInvenJacketIconSlot[QuestPlayer.SteamTongItem1[CompensationItemID-1].Iconid]);
					}
					
					
					if(CompensationItemType == 1)
					{
						GUI.DrawTexture(new Rect(Screen.width/2  -85.96f,Screen.height/2  -10.15f ,64, 64),playerinvens.ItemInvenUseItemIconSlot[QuestPlayer.UseIteminfo[CompensationItemID-1].Iconid]);
					}
					
					
						// Confirming the reward closes the window, removes the marker, and sets
						// NextQuest so OnTriggerStay can reopen the session for a follow-up quest.
						if (GUI.Button (new Rect(Screen.width/2 - 27.37f,Screen.height/2 + 85.48f,127,50 ), "",OkBtn))
						{
							bQuestCompensation = false;
							bQuestCompleteChk = false;
							playerinvens.QuestCompensationNoDisplay = false;
							if(thisQuestComleteObj != null)
							{
								Destroy(thisQuestComleteObj);
							}
							
							NextQuest = true;
							
							// Each kind resets only the Questinfo fields that were enabled when
							// its quest was accepted, so the next quest of that kind starts from
							// zero.
							if(CompleteFlag == 1)
							{
								QuestPlayer.Questinfo.bQuestHelMobKillCount = false;
								QuestPlayer.Questinfo.QuestHelMobKillCount = 0;
								
							}
							
							if(CompleteFlag == 2)
							{
								QuestPlayer.Questinfo.bQuestOreMobKillCount = false;
								QuestPlayer.Questinfo.QuestOreMobKillCount = 0;
								
							}
							
							if(CompleteFlag == 3)
							{
								QuestPlayer.Questinfo.bQuestBossHelMobKillCount = false;
								QuestPlayer.Questinfo.QuestBossHelMobKillCount = 0;
							}
							
							
							if(CompleteFlag == 5)
							{
								QuestPlayer.Questinfo.bStageClear = false;
								QuestPlayer.Questinfo.bResultStageClear = false;
								QuestPlayer.Questinfo.StageClearID = 0;
								QuestPlayer.Questinfo.StageClearLv = 0;
								QuestPlayer.Questinfo.StageClearRebirth = 0;
							}
							
							if(CompleteFlag == 6)
							{
								QuestPlayer.Questinfo.bQuestBetMobKillCount = false;
								QuestPlayer.Questinfo.QuestBetMobKillCount = 0;
							}
							
							if(CompleteFlag == 7)
							{
								QuestPlayer.Questinfo.bQuestbotdariMobKillCount = false;
								QuestPlayer.Questinfo.QuestbotdariMobKillCount = 0;
							}
							
							if(CompleteFlag == 8)
							{
								QuestPlayer.Questinfo.bQuestmoiMobKillCount = false;
								QuestPlayer.Questinfo.QuestmoiMobKillCount = 0;
							}
							
							if(CompleteFlag == 9)
							{
								QuestPlayer.Questinfo.bQuestKelterMobKillCount = false;
								QuestPlayer.Questinfo.QuestKelterMobKillCount = 0;
							}
							
							if(CompleteFlag == 10)
							{
								QuestPlayer.Questinfo.bQuestCombinLv = false;
								QuestPlayer.Questinfo.bQuestResultCombinLv = false;
								QuestPlayer.Questinfo.QuestCombinLvType = 0;
								QuestPlayer.Questinfo.QuestCombinLvItem = 0;
							}
							
							// The delivery highlight is destroyed here and all four delivery
							// fields are cleared so another delivery can begin.
							if(CompleteFlag == 11)
							{
								if(InstanceQuestSelectNpcEff != null)
								{						
									Destroy(InstanceQuestSelectNpcEff);		
								}
								
								if(thisQuestComleteObj != null)
								{
									Destroy(thisQuestComleteObj);
								}
								
								QuestPlayer.Questinfo.bQuestDeliver = false;
								QuestPlayer.Questinfo.DecDeliverNpcID = 0;
								QuestPlayer.Questinfo.SrcDeliverNpcID = 0;
								QuestPlayer.Questinfo.bQuestResultDeliver = false;
							}
							
							
							if(CompleteFlag == 12)
							{
								QuestPlayer.Questinfo.bQuestSell = false;
								QuestPlayer.Questinfo.bQuestResultSell  = false;
								QuestPlayer.Questinfo.QuestSellId = 0;
								QuestPlayer.Questinfo.QuestSellType = 0;
							}
							
							if(CompleteFlag == 13)
							{
								QuestPlayer.Questinfo.bQuestSkillLearn = false;
								QuestPlayer.Questinfo.bQuestResultSkillLearn  = false;
								
							}
							
							if(CompleteFlag == 14)
							{
								Debug.Log("bQuestItemCollection-CompleteFlag");
								QuestPlayer.Questinfo.bQuestItemCollection = false;
								QuestPlayer.Questinfo.QuestDropMob = 0;
								QuestPlayer.Questinfo.QuestItemCollectionID = 0;
								QuestPlayer.Questinfo.QuestItemCollectionCount = 0;
							}
							
							if(CompleteFlag == 15)
							 {
							 	   
								QuestPlayer.Questinfo.bQuestCombinCryStalLv = false;
								QuestPlayer.Questinfo.bQuestResultCrytalCombinLv = false;
								QuestPlayer.Questinfo.QuestCombinCryStalLvType = 0;
								QuestPlayer.Questinfo.QuestCombinCryStalLvItem = 0;
							 }
								 
								 
							// The item, money and experience are granted from the values loaded
							// when the completion was detected.
							InvenSaveItem(CompensationItemType,CompensationItemID);
					
							QuestPlayer.GameMoney = QuestPlayer.GameMoney + CompensationMoney;
							HealthPlayer.MyExp = HealthPlayer.MyExp + CompensationExp;
					
							// Zeroing the slot and decrementing the count leaves a hole that the
							// accept logic reuses.
							QuestPlayer.Questinfo.QuestProgressCount--;
							QuestPlayer.Questinfo.QuestProgressListID[CompleteListID] = 0;
							
							// The finished quest ID is appended at QuestCompleteCount before
							// progress is saved.
							QuestPlayer.Questinfo.QuestCompleteListID[QuestPlayer.Questinfo.QuestCompleteCount] = CompleteID;
							QuestPlayer.Questinfo.QuestCompleteCount++;
                            SaveLoadFile.Save(SelectCharicID);
							
							// bQuestEvent and EventID report the finished quest; resetting
							// CompleteID and CompleteFlag lets FixedUpdate detect the next
							// completion.
							bQuestEvent = true;
							EventID = CompleteID;
							
							CompleteID = 0;
							CompleteFlag = 0;

							
							bQuestMarkComplete = true;
							// Clearing bInitChkQuest allows FixedUpdate to queue another quest
							// offer from QuestNextID.
							bInitChkQuest = false;	
							
							if(CameraTYPE_NPC.camera.enabled == true)
							{
								CameraTYPE_NPC.camera.enabled = false;
								OrgCamera.camera.enabled = true;
								
							}
						}
				
		}

		
		
		// Idle message: shown only during an open session with no pending completion, reward,
		// offer or paging. Its OK button ends the session.
		if ((!bQuestCompensation) && (!bQuestCompleteChk) && (!bChk )&& (SelectQuestID == 0) && (bTalk == true) && (NextQuest == false))
		{
			GUI.DrawTexture(new Rect(0, Screen.height / 2 + 61.88f, 800, 183), BackTextureQuest);
			GUI.Label (new Rect(74.68f,380.82f, 600, 240),XmlTalk.GetInfo(23).Talk01 );
			
			if (GUI.Button (new Rect(Screen.width / 2 + 300,Screen.height / 2 + 159,64,64 ), "",OkNpcBtn))
					{
						bTalk = false;
						if(CameraTYPE_NPC.camera.enabled == true)
							{
								CameraTYPE_NPC.camera.enabled = false;
								OrgCamera.camera.enabled = true;
								
							}
					
					}
		// This is reset on every idle draw, so a later OnTriggerStay does not reopen the session
		// by itself.
		NextQuest = false;
		
	
		}
	}
	
	/// <summary>
	/// Puts one reward item into the player's inventory according to its type. If no matching or
	/// free slot is found, nothing is added.
	/// </summary>
	void InvenSaveItem(int Type,int ID)
	{
		long InsertI = 0;
		// Weapons take the first empty weapon slot and receive a copy of each stat from the
		// 1-based WeaponItemInfo entry.
		if(Type == 10)
		{
		int sizeWeaponItemSlotIndex = QuestPlayer.ItemSlotIndex.GetLength(0);	
			for(int i = 0 ; i < sizeWeaponItemSlotIndex ; i++)
			{
				if(QuestPlayer.ItemSlotIndex[i] == 0)
				{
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
		
		// Jackets take the first empty jacket slot; only the ID is stored.
		if(Type == 11)
		{
			int sizeJacketSlotIndex = QuestPlayer.JacketSlotIndex.GetLength(0);
			for(int i = 0 ; i < sizeJacketSlotIndex ; i++)
			{
				if(QuestPlayer.JacketSlotIndex[i] == 0)
				{
					QuestPlayer.JacketSlotIndex[i] = ID;
					break;
				}
			}
		}
		
		// Use items stack. The local bChk here is separate from the field of the same name and
		// marks an existing stack of this ID.
		if(Type == 1)
		{
			int sizeOtherItemSlotIndex = QuestPlayer.UseItemSlotIndex.GetLength(0);	//±âÅ¸¾ÆÀÌÅÛ
			int EmptyID = -1;
			bool bChk = false;
			int delId = 0;
			Debug.Log("InvenSaveItem SizeUseItem="+sizeOtherItemSlotIndex);
			for(int i = 0 ; i < sizeOtherItemSlotIndex ; i++)
			{
				// The first empty index is remembered while searching for a match. For example,
				// with slots {4,0,7} and ID 7, EmptyID becomes 1 and then index 2 matches. With ID
				// 5, there is no match, so slot 1 gets ID 5 with count 1.
				if(QuestPlayer.UseItemSlotIndex[i] == 0 && EmptyID == -1)
				{
					EmptyID   = i;   //count has 0 location
				}
				
				if(QuestPlayer.UseItemSlotIndex[i] == ID)
				{
					bChk = true;
					delId = i;
					break;
				}
			}
			
			// If there is no existing stack and no empty slot, the method returns before the HP/MP
			// counters are updated.
			if(bChk == false)
			{
				if(EmptyID == -1) return;
				delId = EmptyID;
				QuestPlayer.UseItemSlotIndex[delId] = ID;
				QuestPlayer.UseItemSlotSize[delId] = 1;
			}
			else
			{
				QuestPlayer.UseItemSlotSize[delId]++;
			}
			
			
			// The item's Type in UseIteminfo decides whether HpCount or MpCount goes up by one;
			// other types change neither counter.
			int Kind = QuestPlayer.UseIteminfo[ID-1].Type;
			if(Kind == 1)
			{
				QuestPlayer.HpCount++;
			}
			
			if(Kind == 2)
			{
				QuestPlayer.MpCount++;
			}
		}

	}
	
}
