/*
 * Runs one quest-giving NPC's dialogue. A player trigger opens the talk, and FixedUpdate switches
 * to an NPC camera, checks the shared QuestPlayer.Questinfo for finished objectives of this NPC's
 * quests and prepares the QuestNextID offer. OnGUI draws the banners, the talk pages, the offer
 * window, the reward window and the idle line. Accepting writes the quest's WordEntity flags into
 * Questinfo and QuestProgressListID; confirming a reward resets those fields, pays item, money and
 * exp, records the quest as complete and saves. Deliver quests link NPCs: the destination's
 * trigger calls DeliverQuestComplete or NoDeliverQuestComplete on the source NPC selected by id 1,
 * 2 or 4, and the bTalk, bQuestCompleteChk, bQuestCompensation, bTalkProcess and NextQuest flags
 * carry state between these callbacks.
 */
using UnityEngine;

public class Talk_3 : MonoBehaviour
{
	/// <summary>
	/// Identifies this NPC. It is compared with Questinfo.DecDeliverNpcID on trigger enter and
	/// exit, stored as SrcDeliverNpcID when a deliver quest is accepted here, and compared with a
	/// quest's NPCID before offering QuestNextID. The completion scan in FixedUpdate compares NPCID
	/// with the literal 3 rather than this field.
	/// </summary>
	private int NpcID = 3;
	/// <summary>
	/// Latches the first player enter so the deliver handling in OnTriggerEnter runs once per
	/// visit. OnTriggerExit and the decline and close buttons clear it.
	/// </summary>
	private bool Chktests;
	public Texture	BackTextureTalk;
		
	public Texture	BackTextureClearQuest;
	public Texture	BackSteamTalkFace;
	
	public GameObject		CameraTYPE_NPC;
    public GameObject       OrgCamera;
	
	public float			TexPosX=0;
	public float			TexPosY=0;
	
	public GUIStyle			OkBtn;
    public GUIStyle  		NoBtn;	
	public GUIStyle			OkNpcBtn;
		
	public AudioClip		BtnSound;
    public Texture TexItemMoney;
    public Texture TexItemExp;
	

	public GUISkin FontSkin;
    public GameSaveLoad SaveLoadFile;

	/// <summary>
	/// True while the talk is open. FixedUpdate switches cameras on it, OnGUI draws the talk only
	/// while it is set, and nearly every dialogue exit clears it.
	/// </summary>
	public bool bTalk;
    public GameObject       QuestObject;
	public GameObject       QuestComleteObject;
	public GameObject   QuestPosition;
			
	/// <summary>
	/// Offer marker spawned at QuestPosition when FixedUpdate prepares an offer. Accepting the
	/// offer destroys it 0.1 seconds later.
	/// </summary>
	private GameObject   thisQuestObj;
	/// <summary>
	/// Completion marker reference. Each spawn in FixedUpdate or on accepting a deliver quest
	/// overwrites it, and the reward OK button destroys whatever it currently holds.
	/// </summary>
	private GameObject   thisQuestComleteObj;
	
	/// <summary>
	/// Set by FixedUpdate when QuestNextID is already in QuestProgressListID. While it is true,
	/// OnGUI shows neither the offer window nor the idle line.
	/// </summary>
	private bool        bChk;
	/// <summary>
	/// Blocks a second offer. It is set when QuestNextID becomes SelectQuestID and cleared only
	/// after a reward is confirmed.
	/// </summary>
	private bool		bInitChkQuest;
	/// <summary>
	/// Id of the quest whose completion is pending. FixedUpdate skips this id so it does not
	/// respawn the marker every step, and the reward OK button moves it into QuestCompleteListID.
	/// </summary>
	private int			CompleteID;
	/// <summary>
	/// Flag01 of the pending quest, recorded when it completes. The reward OK button uses it to
	/// choose which Questinfo objective fields to reset.
	/// </summary>
	private int			CompleteFlag;
	public Texture	BackTextureQuest;

    /// <summary>
    /// Quest table: GetInfo(id) returns an entry, and SetInfo(id) is followed by reads of
    /// _currentWord in OnGUI.
    /// </summary>
    public XmlFileReadWirte QuestData;
    public playerInventoryList QuestPlayer;
    public InventoryWin playerinvens;

    /// <summary>
    /// Reward shown and paid. FixedUpdate, DeliverQuestComplete and every draw of the offer window
    /// overwrite these four fields, so the reward window pays the values stored last.
    /// </summary>
    private int CompensationItemType = 0;
    private int CompensationItemID = 0;
    private int CompensationMoney = 0;
    private int CompensationExp = 0;
    /// <summary>
    /// Quest being offered, with 0 meaning no offer. It is set from QuestNextID and cleared on
    /// accept.
    /// </summary>
    private int SelectQuestID = 0;

    /// <summary>
    /// Set when a quest of this NPC is pending completion. The talk then shows the completion line
    /// instead of offers.
    /// </summary>
    public bool bQuestCompleteChk = false;
    /// <summary>
    /// Opens the reward window. It is set by the completion line's OK button or directly by
    /// DeliverQuestComplete, and cleared by the reward OK button.
    /// </summary>
    public bool bQuestCompensation = false;
    private WordEntity SelectWordEntity;
    /// <summary>
    /// Index in QuestProgressListID of the pending quest. The reward window reads the quest text
    /// from this slot and clears the slot on OK.
    /// </summary>
    private int CompleteListID = 0;
	
	/// <summary>
	/// Raised together with EventID (the completed quest id) after a reward is confirmed. Nothing
	/// in this class clears it.
	/// </summary>
	public bool bQuestEvent = false;
	public int EventID = 0;
	
	/// <summary>
	/// Next quest this NPC may offer. FixedUpdate turns it into SelectQuestID once the level and
	/// NPC checks pass and the quest is not already in progress.
	/// </summary>
	public int QuestNextID = 0;
	
	public bool bQuestResiveEvent = false;
	
	public Texture BgQuestAccepted;
	public Texture BgQuestComplete;
	
	/// <summary>
	/// The accept and complete banners share the DisplayTime counter.
	/// </summary>
	private bool bQuestMarkAccept = false;
	private bool bQuestMarkComplete = false;

	public Texture[] NumberIcon;

	/// <summary>
	/// Counts OnGUI calls rather than seconds, so banner length depends on how often OnGUI runs.
	/// </summary>
	private int DisplayTime = 0;
	private int DisplayTimeMax = 100;
	
	/// <summary>
	/// True while the pre-offer talk pages are shown. The offer window waits until it clears.
	/// </summary>
	private bool bTalkProcess;
	
	public Texture			BgQuest;
	public Texture			BgChildNextQuest;
	public Texture			BgDengeonPreviewWin;
	public Texture			BgNextQuestinfo;
	public GUIStyle BtnChallenge;
    public GUIStyle BtnQuestNo;
    public GUIStyle BtnWndClose;
	
	public Texture			BgBoxCompensation;
	public Texture			BgBoxCompensationText;
	
	
	/// <summary>
	/// Positions indexed by a deliver quest's Flag02, the destination NPC id. The select effect and
	/// the completion marker are spawned there.
	/// </summary>
	public Vector3[]	QuestNpcPos;
	
	public GameObject   QuestSelectNpcEff;
	GameObject   InstanceQuestSelectNpcEff;
	
	/// <summary>
	/// Id of the deliver quest accepted here. DeliverQuestComplete looks it up in
	/// QuestProgressListID and QuestData. It starts at -1 until such a quest is accepted.
	/// </summary>
	public int DeliverQuestID = -1;
	
	/// <summary>
	/// While true, OnTriggerStay reopens bTalk whenever it drops. This lets the talk pages and the
	/// post-reward dialogue continue without the player leaving and re-entering.
	/// </summary>
	public bool NextQuest;
	/// <summary>
	/// Page of the pre-offer talk. Page 0 is a fixed XmlTalk line, and pages 1 to 4 map to
	/// _QuestTalk01 through _QuestTalk04.
	/// </summary>
	public int CurQuestTalkPage=0;

    /// <summary>
    /// The deliver paths call NPC01, NPC02 or NPC04 for SrcDeliverNpcID 1, 2 or 4. Any other id
    /// calls none of them.
    /// </summary>
    public Talk_4 NPC01;
    public Talk_5 NPC02;
    public Talk_1 NPC04;
	
	/// <summary>
	/// Offer-window preview images, chosen by the quest's Flag01 and, for Flag01 11, indexed by
	/// Flag02. The _En array is used when playerinvens.Languages is not 0.
	/// </summary>
	public Texture[]		BgQuestinfoShotTex;
	public Texture[]		BgQuestinfoShotTex_En;
	public Health HealthPlayer;
	
	public XmlTalkReadWirte XmlTalk;
	
	/// <summary>
	/// Save slot passed to SaveLoadFile.Save after an accept and after a reward.
	/// </summary>
	public int SelectCharicID;
	/// <summary>
	/// Holds source NPC ids of deliveries to this NPC that were left unfinished when the player
	/// walked off, with 0 marking a free slot. Both trigger callbacks index 0 to 4, so the array
	/// needs at least five entries.
	/// </summary>
	public int[] CompleteQuestProgressID;
	void Awake()
	{				
	}
	
	/// <summary>
	/// Resets both talk latches to closed.
	/// </summary>
	void start()
	{
		Chktests = false;
		
		bTalk = false;	
	}
	
	/// <summary>
	/// On the first player contact of a visit, opens the talk and either finishes a delivery aimed
	/// at this NPC or replays one stored in CompleteQuestProgressID.
	/// </summary>
	void OnTriggerEnter(Collider other)
    {                         
        if( other.gameObject.tag == "Player")
        {   	
          		if(!Chktests)
				{
					Chktests = true;			
					bTalk = true;
					playerinvens.bTalkNpc = true;
					// Handles a deliver quest whose result is not yet registered. If this NPC is
					// the destination, it marks the result, tells the source NPC to open its
					// reward, and closes its own talk.
					if(QuestPlayer.Questinfo.bQuestDeliver&&
						!QuestPlayer.Questinfo.bQuestResultDeliver)
					{
						if(QuestPlayer.Questinfo.DecDeliverNpcID == NpcID)
						{
							 QuestPlayer.Questinfo.bQuestResultDeliver = true;
							if(QuestPlayer.Questinfo.SrcDeliverNpcID ==1)
							{
								NPC01.DeliverQuestComplete();
							}
							if(QuestPlayer.Questinfo.SrcDeliverNpcID ==2)
							{
								NPC02.DeliverQuestComplete();
							}
							if(QuestPlayer.Questinfo.SrcDeliverNpcID ==4)
							{
								NPC04.DeliverQuestComplete();
							}
							
							bTalk = false;
						}
					}
					else
					{
						// Otherwise the first non-zero stored id is consumed. Ids 1, 2 or 4 force
						// both deliver flags true, call that NPC's DeliverQuestComplete and clear
						// the slot; any other non-zero id only closes the talk. Example: {0, 2, 0,
						// 0, 0} skips slot 0, calls NPC02 and clears slot 1. An all-zero array
						// leaves the talk open.
						for(int i=0;i<5;i++)
						{
							if(CompleteQuestProgressID[i]!=0)
							{
								if(CompleteQuestProgressID[i] ==1)
								{
									QuestPlayer.Questinfo.bQuestDeliver = true;
									QuestPlayer.Questinfo.bQuestResultDeliver = true;
									NPC01.DeliverQuestComplete();
									CompleteQuestProgressID[i]=0;
									bTalk = false;
									break;
								}
								if(CompleteQuestProgressID[i] ==2)
								{
									QuestPlayer.Questinfo.bQuestDeliver = true;
									QuestPlayer.Questinfo.bQuestResultDeliver = true;
									NPC02.DeliverQuestComplete();
									CompleteQuestProgressID[i]=0;
									bTalk = false;	
									break;
								}
								if(CompleteQuestProgressID[i] ==4)
								{
									QuestPlayer.Questinfo.bQuestDeliver = true;
									QuestPlayer.Questinfo.bQuestResultDeliver = true;
									NPC04.DeliverQuestComplete();
									CompleteQuestProgressID[i]=0;
									bTalk = false;
									break;
								}	
								bTalk = false;			
								break;
							}
						}
					}
				}	
 		}		
    }
	
	
	 /// <summary>
	 /// While the player stays inside and NextQuest is set, reopens a talk that an OK button or the
	 /// reward window closed, so the next dialogue step appears in place.
	 /// </summary>
	 void OnTriggerStay(Collider other)
    {                         
    		if( other.gameObject.tag == "Player" && !bTalk && NextQuest)
        	{
          			Chktests = true;			
					bTalk = true;
					playerinvens.bTalkNpc = true;
			}
 	 }

    /// <summary>
    /// On player exit, closes the talk. If a delivery to this NPC was registered, it withdraws the
    /// result, calls the source NPC's NoDeliverQuestComplete, and queues the source id so the next
    /// enter can replay the completion.
    /// </summary>
    void OnTriggerExit(Collider other)
    {                         
    	if( other.gameObject.tag == "Player")
		{	
			bTalk = false;			
			Chktests = false;
			playerinvens.bTalkNpc = false;
			if(QuestPlayer.Questinfo.bQuestDeliver &&
				QuestPlayer.Questinfo.bQuestResultDeliver&&
				 QuestPlayer.Questinfo.DecDeliverNpcID == NpcID)
			{
				QuestPlayer.Questinfo.bQuestResultDeliver = false;
				if(QuestPlayer.Questinfo.SrcDeliverNpcID ==1)
				{
					NPC01.NoDeliverQuestComplete();		
				}
				if(QuestPlayer.Questinfo.SrcDeliverNpcID ==2)
				{
					NPC02.NoDeliverQuestComplete();
				}
				if(QuestPlayer.Questinfo.SrcDeliverNpcID ==4)
				{
					NPC04.NoDeliverQuestComplete();
				}
				
				// Queues the source id only if it is not already stored. With all five slots
				// taken, the id is not recorded.
				bool bAdd = true;
				for(int i=0;i<5;i++)
				{
					if(CompleteQuestProgressID[i] == QuestPlayer.Questinfo.SrcDeliverNpcID)
					{
						bAdd = false;			
						break;
					}
				}
				if(bAdd)
				{
					for(int i=0;i<5;i++)
					{
						if(CompleteQuestProgressID[i]==0)
						{
							QuestPlayer.Questinfo.bQuestResultDeliver = false;
							CompleteQuestProgressID[i]=QuestPlayer.Questinfo.SrcDeliverNpcID;
							Debug.Log("testsdfadfadfadsaf44444"+QuestPlayer.Questinfo.SrcDeliverNpcID);
							break;
						}
					}
				}
				bTalk = false;	
	        }
		}
		
		// Runs for every collider that exits, player or not, and restores the main camera if the
		// NPC camera is on.
		if(CameraTYPE_NPC.GetComponent<Camera>().enabled == true)
		{
			CameraTYPE_NPC.GetComponent<Camera>().enabled = false;
            OrgCamera.GetComponent<Camera>().enabled = true;
		}
   		 
    }
	
	
	/// <summary>
	/// Called on this NPC as a deliver source when the player leaves the destination. It drops the
	/// pending completion and reward window unless a result has been registered again.
	/// </summary>
	public void NoDeliverQuestComplete()
	{
		if(!QuestPlayer.Questinfo.bQuestResultDeliver)
		{
			bQuestCompleteChk = false;
			bQuestCompensation = false;			
		}
	}
	
	/// <summary>
	/// Called on this NPC as a deliver source. When bQuestResultDeliver is set, it loads the
	/// rewards of DeliverQuestID and opens the reward window directly, skipping the completion
	/// line.
	/// </summary>
	public void DeliverQuestComplete()
	{
		if(QuestPlayer.Questinfo.bQuestResultDeliver)
		{
				
			int iListCount = QuestPlayer.Questinfo.QuestProgressListID.Length;
			int	iFindProccessIndex = 0;
				
			// Finds the progress slot holding DeliverQuestID. If the id is absent, CompleteListID
			// stays 0 and the reward window reads slot 0.
			for(int i=0;i<iListCount;i++)
			{
				if(DeliverQuestID == QuestPlayer.Questinfo.QuestProgressListID[i])
				{
					iFindProccessIndex = i;
					break;
				}
			}
					
			WordEntity FindData  = QuestData.GetInfo(DeliverQuestID);
			CompensationItemType = FindData._itemID;
			
			CompensationItemID = FindData._CompensationItemID;
			CompensationMoney	= FindData._Compensation;
			CompensationExp		= FindData._Exp;
			CompleteListID 		= iFindProccessIndex;
			
			// CompleteFlag 11 makes the reward OK button clear the deliver fields and destroy the
			// destination effect and marker.
			CompleteFlag = 11;
			bQuestCompleteChk = true;							
			bQuestCompensation = true;
			CompleteID = DeliverQuestID;				
			bTalk = false;
		}		
	}
	
	
	/// <summary>
	/// Each physics step, switches to the NPC camera while talking, checks this NPC's in-progress
	/// quests for finished objectives, then prepares the next offer.
	/// </summary>
	void FixedUpdate()
	{		
		if(bTalk)
		{
			// The enabled check makes the camera switch and the NpcCAM05 animation happen once per
			// opening rather than every step.
			if(OrgCamera.GetComponent<Camera>().enabled == true)
        	{
				OrgCamera.GetComponent<Camera>().enabled = false;
            	CameraTYPE_NPC.GetComponent<Camera>().enabled = true;
            	CameraTYPE_NPC.animation.Play("NpcCAM05"); 
			}
			
        }
		
		int iListCount = QuestPlayer.Questinfo.QuestProgressListID.Length;
		
        // Empty slots hold 0 and are skipped. The first quest whose condition holds becomes
        // pending and the break ends the loop, so at most one completion is found per step.
        for(int i=0;i<iListCount;i++)
		{
			int iQuestlistID = QuestPlayer.Questinfo.QuestProgressListID[i];
			if(iQuestlistID == 0) continue;
			
			WordEntity FindData  = QuestData.GetInfo(iQuestlistID);
			if(FindData.NPCID == 3 && CompleteID!=iQuestlistID )							
				{
					// Counter objectives: Flag01 selects the Questinfo tracking bool and counter,
					// and Flag02 is the target. Example: Flag01 1, Flag02 10 and
					// QuestHelMobKillCount 12 with bQuestHelMobKillCount set passes, because 10 <=
					// 12.
					if( FindData.Flag01==1&&
						QuestPlayer.Questinfo.bQuestHelMobKillCount&&
						FindData.Flag02<=QuestPlayer.Questinfo.QuestHelMobKillCount)
					{
							CompensationItemType = FindData._itemID;
							CompensationItemID = FindData._CompensationItemID;
							CompensationMoney	= FindData._Compensation;
							CompensationExp		= FindData._Exp;
							CompleteListID		= i;
						
						
							CompleteFlag =1;
							thisQuestComleteObj = Instantiate(QuestComleteObject, QuestPosition.transform.position, QuestPosition.transform.rotation) as GameObject;
							bQuestCompleteChk = true;
							CompleteID =iQuestlistID;							
							break;							
					}
					
					if( FindData.Flag01==2&&
						QuestPlayer.Questinfo.bQuestOreMobKillCount&&
						FindData.Flag02<=QuestPlayer.Questinfo.QuestOreMobKillCount)
					{
							CompensationItemType = FindData._itemID;
							CompensationItemID = FindData._CompensationItemID;
							CompensationMoney	= FindData._Compensation;
							CompensationExp		= FindData._Exp;
							CompleteListID		= i;
						
							CompleteFlag =2;
							thisQuestComleteObj = Instantiate(QuestComleteObject, QuestPosition.transform.position, QuestPosition.transform.rotation) as GameObject;
							bQuestCompleteChk = true;
							CompleteID =iQuestlistID;							
							break;							
					}
					
					if( FindData.Flag01==3&&
					QuestPlayer.Questinfo.bQuestBossHelMobKillCount&&
					FindData.Flag02<=QuestPlayer.Questinfo.QuestBossHelMobKillCount)
					{
							CompensationItemType = FindData._itemID;
							CompensationItemID = FindData._CompensationItemID;
							CompensationMoney	= FindData._Compensation;
							CompensationExp		= FindData._Exp;
							CompleteListID		= i;
						
							CompleteFlag =3;
							thisQuestComleteObj = Instantiate(QuestComleteObject, QuestPosition.transform.position, QuestPosition.transform.rotation) as GameObject;
							bQuestCompleteChk = true;
							CompleteID =iQuestlistID;							
							break;							
					}
					
					
					
					if( FindData.Flag01==6&&
						QuestPlayer.Questinfo.bQuestBetMobKillCount&&
						FindData.Flag02<=QuestPlayer.Questinfo.QuestBetMobKillCount)
					{
							CompensationItemType = FindData._itemID;
							CompensationItemID = FindData._CompensationItemID;
							CompensationMoney	= FindData._Compensation;
							CompensationExp		= FindData._Exp;
							CompleteListID		= i;
						
							CompleteFlag =6;
							thisQuestComleteObj = Instantiate(QuestComleteObject, QuestPosition.transform.position, QuestPosition.transform.rotation) as GameObject;
							bQuestCompleteChk = true;
							CompleteID =iQuestlistID;							
							break;							
					}
					
					if( FindData.Flag01==7&&
						QuestPlayer.Questinfo.bQuestbotdariMobKillCount&&
						FindData.Flag02<=QuestPlayer.Questinfo.QuestbotdariMobKillCount)
					{
							CompensationItemType = FindData._itemID;
							CompensationItemID = FindData._CompensationItemID;
							CompensationMoney	= FindData._Compensation;
							CompensationExp		= FindData._Exp;
							CompleteListID		= i;
						
							CompleteFlag =7;
							thisQuestComleteObj = Instantiate(QuestComleteObject, QuestPosition.transform.position, QuestPosition.transform.rotation) as GameObject;
							bQuestCompleteChk = true;
							CompleteID =iQuestlistID;							
							break;							
					}
					
					
					if( FindData.Flag01==8&&
						QuestPlayer.Questinfo.bQuestmoiMobKillCount&&
						FindData.Flag02<=QuestPlayer.Questinfo.QuestmoiMobKillCount)
					{
							CompensationItemType = FindData._itemID;
							CompensationItemID = FindData._CompensationItemID;
							CompensationMoney	= FindData._Compensation;
							CompensationExp		= FindData._Exp;
							CompleteListID		= i;
						
							CompleteFlag =8;
							thisQuestComleteObj = Instantiate(QuestComleteObject, QuestPosition.transform.position, QuestPosition.transform.rotation) as GameObject;
							bQuestCompleteChk = true;
							CompleteID =iQuestlistID;							
							break;							
					}
					
					
					if( FindData.Flag01==9&&
						QuestPlayer.Questinfo.bQuestKelterMobKillCount&&
						FindData.Flag02<=QuestPlayer.Questinfo.QuestKelterMobKillCount)
					{
							CompensationItemType = FindData._itemID;
							CompensationItemID = FindData._CompensationItemID;
							CompensationMoney	= FindData._Compensation;
							CompensationExp		= FindData._Exp;
							CompleteListID		= i;
						
							CompleteFlag =9;
							thisQuestComleteObj = Instantiate(QuestComleteObject, QuestPosition.transform.position, QuestPosition.transform.rotation) as GameObject;
							bQuestCompleteChk = true;
							CompleteID =iQuestlistID;							
							break;							
					}
					
					// Flag01 10, 11, 12, 13, 5 and 15 are boolean objectives. Each needs both its
					// tracking bool and its result bool set before the quest counts as done.
					if( FindData.Flag01==10 &&
						QuestPlayer.Questinfo.bQuestCombinLv&&
						QuestPlayer.Questinfo.bQuestResultCombinLv)
					{
							CompensationItemType = FindData._itemID;
							CompensationItemID = FindData._CompensationItemID;
							CompensationMoney	= FindData._Compensation;
							CompensationExp		= FindData._Exp;
							CompleteListID		= i;
						
							CompleteFlag =10;
							thisQuestComleteObj = Instantiate(QuestComleteObject, QuestPosition.transform.position, QuestPosition.transform.rotation) as GameObject;
							bQuestCompleteChk = true;
							CompleteID =iQuestlistID;		
							Debug.Log("Coloet111esa");					
							break;							
					}
					
					// A deliver completion spawns no marker here, because accepting the quest
					// already placed one at the destination.
					if( FindData.Flag01==11 &&
						QuestPlayer.Questinfo.bQuestDeliver &&
						QuestPlayer.Questinfo.bQuestResultDeliver)
					{
							CompensationItemType = FindData._itemID;
							CompensationItemID = FindData._CompensationItemID;
							CompensationMoney	= FindData._Compensation;
							CompensationExp		= FindData._Exp;
							CompleteListID		= i;
						
							CompleteFlag =11;
							bQuestCompleteChk = true;							
							CompleteID = iQuestlistID;	
							break;								
					}
					
					if( FindData.Flag01==12 &&
						QuestPlayer.Questinfo.bQuestSell &&
						QuestPlayer.Questinfo.bQuestResultSell)
					{
							CompensationItemType = FindData._itemID;
							CompensationItemID = FindData._CompensationItemID;
							CompensationMoney	= FindData._Compensation;
							CompensationExp		= FindData._Exp;
							CompleteListID		= i;
						
							CompleteFlag =12;
							thisQuestComleteObj = Instantiate(QuestComleteObject, QuestPosition.transform.position, QuestPosition.transform.rotation) as GameObject;
							bQuestCompleteChk = true;
							CompleteID =iQuestlistID;		
							break;							
					}
					
					if( FindData.Flag01==13 &&
						QuestPlayer.Questinfo.bQuestSkillLearn &&
						QuestPlayer.Questinfo.bQuestResultSkillLearn)
					{
							CompensationItemType = FindData._itemID;
							CompensationItemID = FindData._CompensationItemID;
							CompensationMoney	= FindData._Compensation;
							CompensationExp		= FindData._Exp;
							CompleteListID		= i;
						
							CompleteFlag =13;
							thisQuestComleteObj = Instantiate(QuestComleteObject, QuestPosition.transform.position, QuestPosition.transform.rotation) as GameObject;
							bQuestCompleteChk = true;
							CompleteID =iQuestlistID;		
							break;								
					}
					
					if( FindData.Flag01==5 &&
						QuestPlayer.Questinfo.bStageClear &&
						QuestPlayer.Questinfo.bResultStageClear)
					{
							CompensationItemType = FindData._itemID;
							CompensationItemID = FindData._CompensationItemID;
							CompensationMoney	= FindData._Compensation;
							CompensationExp		= FindData._Exp;
							CompleteListID		= i;
						
							CompleteFlag =5;
							thisQuestComleteObj = Instantiate(QuestComleteObject, QuestPosition.transform.position, QuestPosition.transform.rotation) as GameObject;
							bQuestCompleteChk = true;
							CompleteID =iQuestlistID;		
							break;								
					}
					
					// Item collection compares Flag04, not Flag02, with the collected count.
					if(FindData.Flag01 == 14 && QuestPlayer.Questinfo.bQuestItemCollection)
					{
						Debug.Log("bQuestItemCollection-FindData.Flag04"+FindData.Flag04+"oo"+QuestPlayer.Questinfo.QuestItemCollectionCount);
						if(FindData.Flag04 <= QuestPlayer.Questinfo.QuestItemCollectionCount)
						{
							CompensationItemType = FindData._itemID;
							CompensationItemID = FindData._CompensationItemID;
							CompensationMoney	= FindData._Compensation;
							CompensationExp		= FindData._Exp;
							CompleteListID		= i;
						
							CompleteFlag =14;
							thisQuestComleteObj = Instantiate(QuestComleteObject, QuestPosition.transform.position, QuestPosition.transform.rotation) as GameObject;
							bQuestCompleteChk = true;
							CompleteID =iQuestlistID;		
							break;
						}
					}
					
					if( FindData.Flag01==15 &&
						QuestPlayer.Questinfo.bQuestCombinCryStalLv &&
						QuestPlayer.Questinfo.bQuestResultCrytalCombinLv)
					{
							CompensationItemType = FindData._itemID;
							CompensationItemID = FindData._CompensationItemID;
							CompensationMoney	= FindData._Compensation;
							CompensationExp		= FindData._Exp;
							CompleteListID		= i;
						
							CompleteFlag =15;
							thisQuestComleteObj = Instantiate(QuestComleteObject, QuestPosition.transform.position, QuestPosition.transform.rotation) as GameObject;
							bQuestCompleteChk = true;
							CompleteID =iQuestlistID;		
							Debug.Log("Coloet111esa");					
							break;							
					}
				}
		}
		
		// Offer check, active while QuestNextID is set and no offer is pending. The player's
		// MyLevel must reach the quest's Flag05 and the quest must belong to this NPC. Example:
		// Flag05 5 with MyLevel 4 leaves QuestNextID waiting until level 5.
		if(QuestNextID!=0 && !bInitChkQuest)
		{
			int iProgressCount = QuestPlayer.Questinfo.QuestProgressListID.Length;
			bChk = false;
			Debug.Log("QuestProgressCount" + iProgressCount);
			WordEntity FindData  = QuestData.GetInfo(QuestNextID);
			float iChkLvl = FindData.Flag05;
			if(iChkLvl<=HealthPlayer.MyLevel && NpcID ==  FindData.NPCID)
			{
				// bChk is reset on each pass and set if the quest is already in progress. In that
				// case QuestNextID is kept and checked again on the next step.
				for(int i=0;i<iProgressCount;i++)
				{
					if(QuestNextID == QuestPlayer.Questinfo.QuestProgressListID[i])
					{
						Debug.Log("bChk = true");
						bChk=true;
					}
				}
				
				// Turns the next quest into the pending offer and starts the talk pages, which
				// OnGUI shows before the offer window.
				if(!bChk)
				{
					bInitChkQuest = true;
					SelectQuestID = QuestNextID;
					thisQuestObj = Instantiate(QuestObject, QuestPosition.transform.position, QuestPosition.transform.rotation) as GameObject;
					QuestNextID = 0;
					bTalkProcess = true;
				}
			}
		}
	}
	
	/// <summary>
	/// Draws in order the banners, the open talk (completion line, talk pages or offer window), the
	/// reward window and the idle line. Its buttons set the flags that FixedUpdate and the trigger
	/// callbacks read.
	/// </summary>
	void OnGUI()
	{		
		// Each banner draws for DisplayTimeMax + 1 calls and then resets DisplayTime to 0. If both
		// banners are active, both advance the shared counter.
		if(bQuestMarkComplete)
		{		
			if(DisplayTime > DisplayTimeMax)
			{				
				bQuestMarkComplete = false;
				DisplayTime = 0;
			}
			else
			{
				DisplayTime++;
				GUI.DrawTexture(new Rect((Screen.width/2)-70.1f, (Screen.height/2)-57.94f, 148, 63), BgQuestComplete );				
			}
		}
		
		if(bQuestMarkAccept)
		{
						
			if(DisplayTime >  DisplayTimeMax)
			{
				bQuestMarkAccept = false;
				DisplayTime = 0;
			}
			else
			{
				DisplayTime++;
				GUI.DrawTexture(new Rect((Screen.width/2)-70.1f, (Screen.height/2)-57.94f, 148, 63), BgQuestAccepted);	
			}
		}
		
		
		if(bTalk)   
		{
			GUI.skin = FontSkin;
			// A quest is pending: the completion line shows until OK opens the reward window. Once
			// bQuestCompensation is set, this branch draws nothing.
			if(bQuestCompleteChk)
			{
				if(!bQuestCompensation)
				{   
					GUI.DrawTexture(new Rect(0,((Screen.height/2) + 62),800,183), BackSteamTalkFace );
					GUI.Label (new Rect(240.57f,378.3f, 600, 300), XmlTalk.GetInfo(15).Talk01);

					if ( GUI.Button (new Rect (Screen.width /2 +300, Screen.height /2 +159, 64, 64),"", OkNpcBtn))
		            {
							bQuestCompensation = true;	
					}
					
				}
			}
			else
			{		
	
				if(bTalkProcess)
				{
					
					GUI.DrawTexture(new Rect(0,((Screen.height/2) + 62),800,183), BackSteamTalkFace );
					
					if(CurQuestTalkPage==0)
					{
						
						GUI.Label (new Rect(85f,378.3f, 600, 240), XmlTalk.GetInfo(19).Talk01);	
					}
					
					
					// OK loads SelectQuestID into QuestData._currentWord and advances the page.
					// Page 0 is drawn before any entry is loaded.
					if ( GUI.Button (new Rect (Screen.width /2 +300, Screen.height /2 +159, 64, 64),"", OkNpcBtn))
		            {
						QuestData.SetInfo(SelectQuestID);
						CurQuestTalkPage++;
					}
					
					if(QuestData._currentWord!=null)
					{
						Debug.Log("TalkCount" + CurQuestTalkPage + 
							"  TalkSize"+QuestData._currentWord._QuestTalkSize);
						// Pages are drawn while the page number is below _QuestTalkSize. Example:
						// with size 3, pages 1 and 2 are shown, and the click to page 3 ends the
						// talk and resets the page to 0, letting the offer window appear.
						if(QuestData._currentWord._QuestTalkSize > CurQuestTalkPage)
						{
							if(CurQuestTalkPage==1)
							{
								GUI.Label (new Rect(85f,378.3f, 600, 240),QuestData._currentWord._QuestTalk01);
							}
							
							if(CurQuestTalkPage==2)
							{
								GUI.Label (new Rect(85f,378.3f, 600, 240),QuestData._currentWord._QuestTalk02);
							}
							
							if(CurQuestTalkPage==3)
							{
								GUI.Label (new Rect(85f,378.3f, 600, 240),QuestData._currentWord._QuestTalk03);
							}
							
							if(CurQuestTalkPage==4)
							{
								GUI.Label (new Rect(85f,378.3f, 600, 240),QuestData._currentWord._QuestTalk04);
							}
						}
						else
						{
							bTalkProcess = false;	
							CurQuestTalkPage=0;
						}
					}
							
					// NextQuest follows bTalkProcess, so OnTriggerStay keeps the talk open between
					// pages.
					NextQuest = true;
				}
				else
				{
					
					NextQuest = false;
				}

				
				// The offer window appears once the talk pages have ended, and only for a quest
				// not already in progress.
				if(!bChk&&SelectQuestID!=0 && !bTalkProcess)
				{
					
					GUI.DrawTexture(new Rect(0,0,800,480),BgQuest);
					GUI.DrawTexture(new Rect(285,80.67f,512,256),BgChildNextQuest);
					GUI.DrawTexture(new Rect(-31.48f,80.96f,512,256),BgDengeonPreviewWin);
					GUI.DrawTexture(new Rect(Screen.width/2-285.23f,Screen.height/2-89.32f,215,165),BgNextQuestinfo);
					// Reloads the entry on every call and copies its rewards into the Compensation
					// fields, which the reward window also reads.
					QuestData.SetInfo(SelectQuestID);
					GUI.color = Color.yellow;
				  
					GUI.Label (new Rect(Screen.width/2-220.72f, Screen.height/2 - 136.61f, 100, 100), QuestData._currentWord._QuestName);
					GUI.color = Color.white;
					GUI.Label (new Rect(Screen.width/2+26.14f, Screen.height/2 - 102.35f, 250, 100), QuestData._currentWord.QuestInfo);
					
				
					CompensationItemID = QuestData._currentWord._CompensationItemID;
					CompensationItemType = QuestData._currentWord.itemID;
					CompensationMoney	= QuestData._currentWord._Compensation;
					CompensationExp		= QuestData._currentWord._Exp;
					SelectWordEntity =  QuestData._currentWord;

					
					if(playerinvens.Languages==0)
					{
					
						// The preview index comes from Flag01. For Flag01 11 the index is Flag02,
						// which must lie within the array.
						if(SelectWordEntity.Flag01 == 11 )
						{
							int iNpcPosID = SelectWordEntity.Flag02;
					
							GUI.DrawTexture(new Rect(Screen.width/2-285.23f,Screen.height/2-89.32f,215,165),BgQuestinfoShotTex[iNpcPosID] );	
						}
						else if(SelectWordEntity.Flag01 == 12 )
						{
							GUI.DrawTexture(new Rect(Screen.width/2-285.23f,Screen.height/2-89.32f,215,165),BgQuestinfoShotTex[0] );	
						}
						else if(SelectWordEntity.Flag01 == 13 )
						{
							GUI.DrawTexture(new Rect(Screen.width/2-285.23f,Screen.height/2-89.32f,215,165),BgQuestinfoShotTex[5] );	
						}
						else if(SelectWordEntity.Flag01 == 1)
						{
							GUI.DrawTexture(new Rect(Screen.width/2-285.23f,Screen.height/2-89.32f,215,165),BgQuestinfoShotTex[6] );	
						}
						else if(SelectWordEntity.Flag01 == 2)
						{
							GUI.DrawTexture(new Rect(Screen.width/2-285.23f,Screen.height/2-89.32f,215,165),BgQuestinfoShotTex[7] );	
						}
						else
						{
							GUI.DrawTexture(new Rect(Screen.width/2-285.23f,Screen.height/2-89.32f,215,165),BgQuestinfoShotTex[3] );	
						}
					}
					else
					{
						if(SelectWordEntity.Flag01 == 11 )
						{
							int iNpcPosID = SelectWordEntity.Flag02;
					
							GUI.DrawTexture(new Rect(Screen.width/2-285.23f,Screen.height/2-89.32f,215,165),BgQuestinfoShotTex_En[iNpcPosID] );	
						}
						else if(SelectWordEntity.Flag01 == 12 )
						{
							GUI.DrawTexture(new Rect(Screen.width/2-285.23f,Screen.height/2-89.32f,215,165),BgQuestinfoShotTex_En[0] );	
						}
						else if(SelectWordEntity.Flag01 == 13 )
						{
							GUI.DrawTexture(new Rect(Screen.width/2-285.23f,Screen.height/2-89.32f,215,165),BgQuestinfoShotTex_En[5] );	
						}
						else if(SelectWordEntity.Flag01 == 1)
						{
							GUI.DrawTexture(new Rect(Screen.width/2-285.23f,Screen.height/2-89.32f,215,165),BgQuestinfoShotTex_En[6] );	
						}
						else if(SelectWordEntity.Flag01 == 2)
						{
							GUI.DrawTexture(new Rect(Screen.width/2-285.23f,Screen.height/2-89.32f,215,165),BgQuestinfoShotTex_En[7] );	
						}
						else
						{
							GUI.DrawTexture(new Rect(Screen.width/2-285.23f,Screen.height/2-89.32f,215,165),BgQuestinfoShotTex_En[3] );	
						}
					
					}
				
					
					// Reward icon by item type 10, 11 or 1. Item ids are 1-based, so id 3 reads
					// entry 2 of the item table; other types show no icon.
					if(CompensationItemType == 10)
					{
							GUI.DrawTexture(new Rect(Screen.width/2+24.42f, Screen.height/2 + 8.67f,64,64 ),playerinvens.ItemInvenIconSlot[QuestPlayer.WeaponItemInfo[CompensationItemID - 1].IconIndex] );
					}
					
					if(CompensationItemType == 11)
					{
							GUI.DrawTexture(new Rect(Screen.width/2+24.42f, Screen.height/2 + 8.67f,64,64 ),playerinvens.ItemInvenJacketIconSlot[QuestPlayer.SteamTongItem1[CompensationItemID - 1].Iconid] );
					}
					
					if(CompensationItemType == 1)
					{
						GUI.DrawTexture(new Rect(Screen.width/2+24.42f, Screen.height/2 + 8.67f,64,64 ),playerinvens.ItemInvenUseItemIconSlot[QuestPlayer.UseIteminfo[CompensationItemID - 1].Iconid] );
					}
					
					GUI.DrawTexture(new Rect(Screen.width/2+126.4f,Screen.height/2+19.36f, 32,32 ),TexItemMoney );
					GUI.color = Color.yellow;
					GUI.Label (new Rect(Screen.width/2+129.83f,Screen.height/2+52.75f, 150, 30), string.Empty + CompensationMoney);
					GUI.color = Color.white;
					GUI.DrawTexture(new Rect(Screen.width/2+197,Screen.height/2+23.25f, 64,32 ),TexItemExp );
					GUI.Label (new Rect(Screen.width/2+216.65f,Screen.height/2+28.72f, 150, 30), "Exp");
						
					GUI.Label (new Rect(Screen.width/2+220.65f,Screen.height/2+53.95f, 150, 30),string.Empty + CompensationExp);
					
					// Decline and close shut the talk but keep SelectQuestID and thisQuestObj, so
					// the same offer returns on the next visit.
					if ( GUI.Button (new Rect (Screen.width /2 -20, Screen.height /2 +118.05f, 128, 64),"", BtnQuestNo))
		            {
						bTalk = false;
						Chktests = false;
						if(CameraTYPE_NPC.GetComponent<Camera>().enabled == true)
        				{
							CameraTYPE_NPC.GetComponent<Camera>().enabled = false;
            				OrgCamera.GetComponent<Camera>().enabled = true;
						}
					}
					
					if ( GUI.Button (new Rect (Screen.width /2 +280, Screen.height /2 + 145.63f, 32, 32),"", BtnWndClose))
		            {
						bTalk = false;
						Chktests = false;
						if(CameraTYPE_NPC.GetComponent<Camera>().enabled == true)
        				{
							CameraTYPE_NPC.GetComponent<Camera>().enabled = false;
            				OrgCamera.GetComponent<Camera>().enabled = true;
						}
					}
					
		
					
					// Accept removes the offer marker and plays BtnSound if both the clip and an
					// AudioSource exist. It then writes the quest's objective parameters into
					// Questinfo by Flag01, adds the quest to the progress list, shows the accepted
					// banner and saves.
					if ( GUI.Button (new Rect (Screen.width /2 -152.96f, Screen.height /2 +118.05f, 128, 64),"", BtnChallenge))
		            {
						
						Destroy(thisQuestObj,0.1f);	
						QuestNextID = 0;	
						if(gameObject.audio&&BtnSound){					
							gameObject.audio.clip = BtnSound;							
							gameObject.audio.volume = 0.6f;
							gameObject.audio.Play();
						}
						
						
						if(SelectWordEntity.Flag01 == 1)
						{
							QuestPlayer.Questinfo.bQuestHelMobKillCount = true;
							QuestPlayer.Questinfo.QuestHelMobKillStage 	= SelectWordEntity.Flag03;
							QuestPlayer.Questinfo.QuestHelMobKillDengeon 	= SelectWordEntity.Flag04;
						}		
						
						if(SelectWordEntity.Flag01 == 2)
						{
							QuestPlayer.Questinfo.bQuestOreMobKillCount = true;
							QuestPlayer.Questinfo.QuestOreMobKillStage 	= SelectWordEntity.Flag03;
							QuestPlayer.Questinfo.QuestOreMobKillDengeon 	= SelectWordEntity.Flag04;
						}
						
						if(SelectWordEntity.Flag01 == 3)
						{
							QuestPlayer.Questinfo.bQuestBossHelMobKillCount = true;
							QuestPlayer.Questinfo.QuestHelBossMobKillStage 	= SelectWordEntity.Flag03;
							QuestPlayer.Questinfo.QuestHelBossMobKillDengeon 	= SelectWordEntity.Flag04;
						}
						
						if(SelectWordEntity.Flag01 == 5)
						{
							QuestPlayer.Questinfo.bStageClear			= true;
                            QuestPlayer.Questinfo.bResultStageClear = false;
							QuestPlayer.Questinfo.StageClearID 			= SelectWordEntity.Flag02;
							QuestPlayer.Questinfo.StageClearLv 	= SelectWordEntity.Flag03;
							QuestPlayer.Questinfo.StageClearRebirth 		= SelectWordEntity.Flag04;
							Debug.Log("Questinfo" + QuestPlayer.Questinfo.StageClearID
															+ QuestPlayer.Questinfo.StageClearLv);
						}
						
						if(SelectWordEntity.Flag01 == 6)
						{
							QuestPlayer.Questinfo.bQuestBetMobKillCount = true;
							QuestPlayer.Questinfo.QuestBetMobKillStage 	= SelectWordEntity.Flag03;
							QuestPlayer.Questinfo.QuestBetMobKillDengeon 	= SelectWordEntity.Flag04;
						}
						
						if(SelectWordEntity.Flag01 == 7)
						{
							QuestPlayer.Questinfo.bQuestbotdariMobKillCount = true;
							QuestPlayer.Questinfo.QuestBotdariMobKillStage 	= SelectWordEntity.Flag03;
							QuestPlayer.Questinfo.QuestBotdariMobKillDengeon 	= SelectWordEntity.Flag04;
						}
						
						if(SelectWordEntity.Flag01 == 8)
						{
							QuestPlayer.Questinfo.bQuestmoiMobKillCount = true;
							QuestPlayer.Questinfo.QuestMoiMobKillStage 	= SelectWordEntity.Flag03;
							QuestPlayer.Questinfo.QuestMoiMobKillDengeon 	= SelectWordEntity.Flag04;
						}
						
						if(SelectWordEntity.Flag01 == 9)
						{
							QuestPlayer.Questinfo.bQuestKelterMobKillCount = true;
							QuestPlayer.Questinfo.QuestKelterMobKillStage 	= SelectWordEntity.Flag03;
							QuestPlayer.Questinfo.QuestKelterMobKillDengeon 	= SelectWordEntity.Flag04;
						}
						
						int iNpcPos= 0;
						if(SelectWordEntity.Flag01 == 10)
						{
							QuestPlayer.Questinfo.bQuestCombinLv = true;								
							QuestPlayer.Questinfo.QuestCombinLvType	= SelectWordEntity.Flag02;	
							QuestPlayer.Questinfo.QuestCombinLvItem = SelectWordEntity.Flag03;	
						}
						
						// Deliver quest: this NPC becomes the source and Flag02 the destination. A
						// non-zero destination gets the select effect and the completion marker at
						// QuestNpcPos[Flag02].
						if(SelectWordEntity.Flag01 == 11)
						{
							QuestPlayer.Questinfo.bQuestDeliver = true;
							DeliverQuestID = SelectQuestID;
							QuestPlayer.Questinfo.DecDeliverNpcID = SelectWordEntity.Flag02;
							QuestPlayer.Questinfo.SrcDeliverNpcID =NpcID;
							
							iNpcPos = SelectWordEntity.Flag02;
							
							if(iNpcPos != 0)
							{
								Vector3 EffectsPos = QuestNpcPos[iNpcPos];
								EffectsPos.y += 1.8f;							
								InstanceQuestSelectNpcEff = Instantiate(QuestSelectNpcEff, QuestNpcPos[iNpcPos], QuestSelectNpcEff.transform.rotation) as GameObject;
								thisQuestComleteObj = Instantiate(QuestComleteObject, QuestNpcPos[iNpcPos], QuestPosition.transform.rotation) as GameObject;
							}
						}
						
						
						if(SelectWordEntity.Flag01 == 12)
						{
							QuestPlayer.Questinfo.bQuestSell  =true;
							QuestPlayer.Questinfo.QuestSellId = SelectWordEntity.Flag02;
							QuestPlayer.Questinfo.QuestSellType =	SelectWordEntity.Flag03;
						}
						
						if(SelectWordEntity.Flag01 == 13)
						{
							QuestPlayer.Questinfo.bQuestSkillLearn  =true;
						}
						
						if(SelectWordEntity.Flag01 == 14)
						{
							Debug.Log("bQuestItemCollection");
							QuestPlayer.Questinfo.bQuestItemCollection  				=	true;
							QuestPlayer.Questinfo.QuestDropMob 							=	SelectWordEntity.Flag02;
							QuestPlayer.Questinfo.QuestItemCollectionID 		=	SelectWordEntity.Flag03;
						}
						
						if(SelectWordEntity.Flag01 == 15)
						{
							QuestPlayer.Questinfo.bQuestCombinCryStalLv = true;								
							QuestPlayer.Questinfo.QuestCombinCryStalLvType	= SelectWordEntity.Flag02;	
							QuestPlayer.Questinfo.QuestCombinCryStalLvItem = SelectWordEntity.Flag03;	
						}
						
						
						// Reuses the first 0 slot among the first QuestProgressCount entries,
						// otherwise appends at index QuestProgressCount. Example: [0, 9, 0, ...]
						// with count 1 puts the new id in slot 0 and raises the count to 2.
						if(QuestPlayer.Questinfo.QuestProgressCount==0)
						{
							QuestPlayer.Questinfo.QuestProgressListID[0] = SelectQuestID;
							QuestPlayer.Questinfo.QuestProgressCount+=1;
						}
						else
						{
							int iProgressCount = QuestPlayer.Questinfo.QuestProgressCount;
							bool bEmptySlot = false;
							for(int i=0;i<iProgressCount;i++)
							{
								if(QuestPlayer.Questinfo.QuestProgressListID[i]==0)
								{
									QuestPlayer.Questinfo.QuestProgressListID[i] = SelectQuestID;
									bEmptySlot = true;
									QuestPlayer.Questinfo.QuestProgressCount++;
									break;
								}
							}
							
							if(!bEmptySlot)
							{
								QuestPlayer.Questinfo.QuestProgressListID[QuestPlayer.Questinfo.QuestProgressCount] 
																		= SelectQuestID;
								QuestPlayer.Questinfo.QuestProgressCount+=1;
							}
						}
				
						
						bQuestMarkAccept = true;
						
						SaveLoadFile.Save(SelectCharicID);
						if(CameraTYPE_NPC.GetComponent<Camera>().enabled == true)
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
		
		// The reward window keeps bTalk off and sets playerinvens.QuestCompensationNoDisplay while
		// open. The quest text comes from progress slot CompleteListID.
		if(bQuestCompensation)
		{
			bTalk = false;
			playerinvens.QuestCompensationNoDisplay = true;
			GUI.skin = FontSkin;
			 GUI.DrawTexture(new Rect(Screen.width/2-226.76f,Screen.height/2-264.9f,512,512),BgBoxCompensation);
			
			GUI.DrawTexture(new Rect(Screen.width/2 - 225, Screen.height/2 - 160,512,256),BgBoxCompensationText );
			
			int ifQuestId =	QuestPlayer.Questinfo.QuestProgressListID[CompleteListID];
			WordEntity FindData  = QuestData.GetInfo(ifQuestId);
			GUI.Label (new Rect(Screen.width/2-100.5f,Screen.height/2-82.65f, 260, 410), FindData.QuestInfo);
			
			GUI.color = Color.yellow;
			GUI.Label (new Rect(Screen.width/2+78.2f,Screen.height/2+26, 500, 140), string.Empty + CompensationMoney);
			GUI.color = Color.white;
			
			GUI.DrawTexture(new Rect(Screen.width/2 + TexPosX,Screen.height/2 + TexPosY, 64,32 ), TexItemExp);
			GUI.Label (new Rect(Screen.width/2+6.2f,Screen.height/2, 150, 30),"Exp    :         " + CompensationExp);
			
			if(CompensationItemType == 10)
			{
					GUI.DrawTexture(new Rect(Screen.width/2-85.96f, Screen.height/2 - 10.15f,64,64 ),playerinvens.ItemInvenIconSlot[QuestPlayer.WeaponItemInfo[CompensationItemID - 1].IconIndex] );
				
			}
					
			if(CompensationItemType == 11)
			{
					GUI.DrawTexture(new Rect(Screen.width/2-85.96f, Screen.height/2 - 10.15f,64,64 ),playerinvens.ItemInvenJacketIconSlot[QuestPlayer.SteamTongItem1[CompensationItemID - 1].Iconid] );
			}
			
			if(CompensationItemType == 1)
			{
					GUI.DrawTexture(new Rect(Screen.width/2-85.96f, Screen.height/2 - 10.15f,64,64 ),playerinvens.ItemInvenUseItemIconSlot[QuestPlayer.UseIteminfo[CompensationItemID - 1].Iconid] );
			}
			
			// OK pays the reward and retires the quest. It destroys the markers, resets the
			// objective fields named by CompleteFlag so they can track a later quest, adds item,
			// money and exp, frees the progress slot and appends CompleteID to
			// QuestCompleteListID.
			if ( GUI.Button (new Rect (Screen.width /2 -27.37f, Screen.height /2 +85.48f, 127, 50),"", OkBtn))
		    {					
                bQuestCompensation = false;
				bQuestCompleteChk = false;
				playerinvens.QuestCompensationNoDisplay = false;
				
				if(thisQuestComleteObj!=null)
				{
					Destroy(thisQuestComleteObj);
				}
				
				
				// Lets OnTriggerStay reopen the talk for the next offer or the idle line.
				NextQuest = true;
				
                  if(CompleteFlag==1)
				  {
					  QuestPlayer.Questinfo.bQuestHelMobKillCount = false;
					  QuestPlayer.Questinfo.QuestHelMobKillCount = 0;
				  }
				  
				  if(CompleteFlag==2)
				  {
					  QuestPlayer.Questinfo.bQuestOreMobKillCount = false;
					  QuestPlayer.Questinfo.QuestOreMobKillCount = 0;
				  }
				  
				  if(CompleteFlag==3)
				  {
					  QuestPlayer.Questinfo.bQuestBossHelMobKillCount = false;
					  QuestPlayer.Questinfo.QuestBossHelMobKillCount = 0;
				  }
				  
				  if(CompleteFlag==5)
				  {
					  	QuestPlayer.Questinfo.bStageClear			= false;
					    QuestPlayer.Questinfo.bResultStageClear = false;
						QuestPlayer.Questinfo.StageClearID 			= 0;
						QuestPlayer.Questinfo.StageClearLv 	= 0;
						QuestPlayer.Questinfo.StageClearRebirth 		=0;
				  }
				  
				  if(CompleteFlag==6)
				  {
					  QuestPlayer.Questinfo.bQuestBetMobKillCount = false;
					  QuestPlayer.Questinfo.QuestBetMobKillCount = 0;
				  }
				  
				  if(CompleteFlag==7)
				  {
					  QuestPlayer.Questinfo.bQuestbotdariMobKillCount = false;
					  QuestPlayer.Questinfo.QuestbotdariMobKillCount = 0;
				  }
				  
				  if(CompleteFlag==8)
				  {
					  QuestPlayer.Questinfo.bQuestmoiMobKillCount = false;
					  QuestPlayer.Questinfo.QuestmoiMobKillCount = 0;
				  }
				  
				  if(CompleteFlag==9)
				  {
					  QuestPlayer.Questinfo.bQuestKelterMobKillCount = false;
					  QuestPlayer.Questinfo.QuestKelterMobKillCount = 0;
				  }
				  
				  if(CompleteFlag==10)
				  {
					  QuestPlayer.Questinfo.bQuestCombinLv = false;
					  QuestPlayer.Questinfo.bQuestResultCombinLv = false;							
					  QuestPlayer.Questinfo.QuestCombinLvType = 0;	
					  QuestPlayer.Questinfo.QuestCombinLvItem = 0;	
				  }
				  
				  
				  if(CompleteFlag==11)
				  {
					  if(InstanceQuestSelectNpcEff!=null)
						{
							Destroy(InstanceQuestSelectNpcEff);
						}
					  
					  if(thisQuestComleteObj!=null)
						{
							Destroy(thisQuestComleteObj);
						}
					  
					  QuestPlayer.Questinfo.bQuestDeliver = false;
					  QuestPlayer.Questinfo.DecDeliverNpcID = 0;
					  QuestPlayer.Questinfo.SrcDeliverNpcID = 0;
					  QuestPlayer.Questinfo.bQuestResultDeliver = false;
				  }
				  
				  if(CompleteFlag==12)
				  {
					  QuestPlayer.Questinfo.bQuestSell  = false;
					  QuestPlayer.Questinfo.bQuestResultSell  = false;
					  QuestPlayer.Questinfo.QuestSellId = 0;
					  QuestPlayer.Questinfo.QuestSellType = 0;
				  }
				  
				  if(CompleteFlag==13)
				  {
					  QuestPlayer.Questinfo.bQuestSkillLearn  = false;
					  QuestPlayer.Questinfo.bQuestResultSkillLearn  = false;
				  }
				  
				  if(CompleteFlag==14)
				  {
					  Debug.Log("bQuestItemCollection-CompleteFlag");
					  QuestPlayer.Questinfo.bQuestItemCollection  = false;
					  QuestPlayer.Questinfo.QuestDropMob = 0;					  
					  QuestPlayer.Questinfo.QuestItemCollectionID = 0;	
					  QuestPlayer.Questinfo.QuestItemCollectionCount = 0;					  
				  }
				  
				   if(CompleteFlag==15)
				  {
						QuestPlayer.Questinfo.bQuestCombinCryStalLv = false;
					  	QuestPlayer.Questinfo.bQuestResultCrytalCombinLv = false;							
					  	QuestPlayer.Questinfo.QuestCombinCryStalLvType = 0;	
					  	QuestPlayer.Questinfo.QuestCombinCryStalLvItem = 0;	
				  }
			

				
					InvenSaveItem(CompensationItemType, CompensationItemID);
					QuestPlayer.GameMoney = QuestPlayer.GameMoney + CompensationMoney;
					HealthPlayer.MyExp = HealthPlayer.MyExp + CompensationExp;
					
					// QuestCompleteCount serves as the next free index of QuestCompleteListID, and
					// the save happens after both lists are updated.
					QuestPlayer.Questinfo.QuestProgressCount --;
					
					QuestPlayer.Questinfo.QuestProgressListID[CompleteListID]
																	= 0;
					QuestPlayer.Questinfo.QuestCompleteListID[QuestPlayer.Questinfo.QuestCompleteCount]
																	= CompleteID;
					QuestPlayer.Questinfo.QuestCompleteCount++;	
				SaveLoadFile.Save(SelectCharicID);
					
				
				// Exposes the completed quest id through bQuestEvent and EventID, then clears the
				// pending state.
				bQuestEvent = true;
				EventID = CompleteID;
				CompleteID = 0;
				CompleteFlag = 0;
				
				bQuestMarkComplete = true;
				// Clearing bInitChkQuest lets FixedUpdate prepare the next QuestNextID.
				bInitChkQuest = false;
				
				if(CameraTYPE_NPC.GetComponent<Camera>().enabled == true)
        		{
					CameraTYPE_NPC.GetComponent<Camera>().enabled = false;
            		OrgCamera.GetComponent<Camera>().enabled = true;
				}
			}
		}
		
		// Idle line, shown when nothing is pending, offered or paging. OK closes the talk, and
		// NextQuest false keeps OnTriggerStay from reopening it.
		if(!bQuestCompensation && !bQuestCompleteChk&&!bChk&&SelectQuestID==0 && bTalk && !NextQuest)
		{
			GUI.DrawTexture(new Rect(0,(Screen.height/2) + 61.88f,800,183),BackTextureQuest);
			
			GUI.Label (new Rect(74.68f,380.82f, 600, 240), XmlTalk.GetInfo(25).Talk01);
	
			if ( GUI.Button (new Rect (Screen.width /2 +300, Screen.height /2 +159, 64, 64),"", OkNpcBtn))
        	   {
					bTalk = false;	
					if(CameraTYPE_NPC.GetComponent<Camera>().enabled == true)
        			{
						CameraTYPE_NPC.GetComponent<Camera>().enabled = false;
            			OrgCamera.GetComponent<Camera>().enabled = true;
					}
            	}
				NextQuest = false;
		}

	}
	

  /// <summary>
  /// Adds one reward item to the player inventory by type. Any type other than 10, 11 or 1 adds
  /// nothing.
  /// </summary>
  private void InvenSaveItem(int Type, int ID )
  {       
        // A weapon goes into the first empty ItemSlotIndex slot with its stats copied from
        // WeaponItemInfo[ID - 1]. With no empty slot, nothing is added.
        if(Type == 10)
        {
            for (int i = 0; i < (QuestPlayer.ItemSlotIndex.GetLength(0)); i++)
            {
               if(QuestPlayer.ItemSlotIndex[i] == 0)
               {
                 QuestPlayer.ItemSlotIndex[i] = ID;
                 QuestPlayer.PlayerWeaponItemInfo[i].BulletCount = QuestPlayer.WeaponItemInfo[ID - 1].BulletCount;
                 QuestPlayer.PlayerWeaponItemInfo[i].BulletDist = QuestPlayer.WeaponItemInfo[ID - 1].BulletDist;
                 QuestPlayer.PlayerWeaponItemInfo[i].BulletLifeTime = QuestPlayer.WeaponItemInfo[ID - 1].BulletLifeTime;
                 QuestPlayer.PlayerWeaponItemInfo[i].BulletSpeed = QuestPlayer.WeaponItemInfo[ID - 1].BulletSpeed;
                 QuestPlayer.PlayerWeaponItemInfo[i].CombinLev = QuestPlayer.WeaponItemInfo[ID - 1].CombinLev;
                 QuestPlayer.PlayerWeaponItemInfo[i].Damage = QuestPlayer.WeaponItemInfo[ID - 1].Damage;
                 QuestPlayer.PlayerWeaponItemInfo[i].IconIndex = QuestPlayer.WeaponItemInfo[ID - 1].IconIndex;                 
                 QuestPlayer.PlayerWeaponItemInfo[i].Level = QuestPlayer.WeaponItemInfo[ID - 1].Level;
                 QuestPlayer.PlayerWeaponItemInfo[i].Money = QuestPlayer.WeaponItemInfo[ID - 1].Money;
                 QuestPlayer.PlayerWeaponItemInfo[i].ReLoad = QuestPlayer.WeaponItemInfo[ID - 1].ReLoad;
				 QuestPlayer.PlayerWeaponItemInfo[i].Name = QuestPlayer.WeaponItemInfo[ID - 1].Name;
                 break;
                 
               }
            }
        }


         
        // A jacket stores only its id, in the first empty JacketSlotIndex slot.
        if(Type == 11)
        {
            for (int i = 0; i < (QuestPlayer.JacketSlotIndex.GetLength(0)); i++)
            {
               if(QuestPlayer.JacketSlotIndex[i] == 0)
               {
                 QuestPlayer.JacketSlotIndex[i] = ID;
                 break;
               }
            }
        }

         // Usable items stack. A slot already holding the id gains one; otherwise the first empty
         // slot found gets the id with size 1. Example: slots [0, 7, 0] with ID 7 record empty
         // index 0, then match index 1 and raise its size. With neither, the method returns before
         // updating HpCount or MpCount.
         if(Type == 1)
        {
            int iSlotCount;
            int isTest	= -1;
            bool bTest = false;
            int iUseInvenTest = 0;
            iSlotCount = QuestPlayer.UseItemSlotIndex.GetLength(0);
            Debug.Log("InvenSaveItem SizeUseItem=" + iSlotCount);
            for (int i = 0; i < iSlotCount; i++)
            {
               if(QuestPlayer.UseItemSlotIndex[i] == 0 && isTest==-1)
               {
                 isTest = i;             
               }
               if(QuestPlayer.UseItemSlotIndex[i] == ID)
               {
					bTest = true;
					iUseInvenTest = i;
					break;                
               }
            }
            
            if(!bTest)
			{
				if(isTest == -1)
				{
					return;
				}
				iUseInvenTest = isTest;	
                QuestPlayer.UseItemSlotIndex[iUseInvenTest] = ID;
                QuestPlayer.UseItemSlotSize[iUseInvenTest] = 1;
			}
			else
			{
                QuestPlayer.UseItemSlotSize[iUseInvenTest]++;
			}
                   
            // UseIteminfo Type 1 raises HpCount and Type 2 raises MpCount. Other types change
            // neither.
            int itypeTest = QuestPlayer.UseIteminfo[ID-1].Type;
            if(itypeTest==1)
            {
				QuestPlayer.HpCount ++;
            }
			if(itypeTest==2)
			{
				QuestPlayer.MpCount ++;
			}
        }

  }
  
}
