/*
 * Runs one NPC's quest dialogue from three Unity callbacks that share state through fields.
 * Trigger contact opens the talk window, and FixedUpdate switches to the NPC camera. FixedUpdate
 * also scans the player's in-progress quests for a met goal, and offers QuestNextID when the
 * player's level and the NPC match. OnGUI draws the window that applies: a completion prompt, the
 * paged quest talk, the offer window, the reward box or a default line. Accepting writes goal
 * parameters into QuestPlayer.Questinfo; claiming clears them, grants the reward and saves.
 * Delivery quests pass completion between NPCs through DeliverQuestComplete and
 * NoDeliverQuestComplete.
 */
using UnityEngine;
using System;

public class Talk_4 : MonoBehaviour {
	
	/// <summary>
	/// Latched on the first player contact so OnTriggerEnter opens the window only once per visit;
	/// cleared on trigger exit and by the decline and close buttons.
	/// </summary>
	private bool Chktests;
	
	/// <summary>
	/// Matched against a quest's NPCID when offering, against Questinfo.DecDeliverNpcID on contact,
	/// and stored as SrcDeliverNpcID when a delivery quest is accepted here.
	/// </summary>
	private int NpcID = 1;
	
	//Talk 윈도우 Texture
	public Texture		BackTextureTalk;
	public Texture		BackTextureClearQuest;
	public Texture		BackSteamTalkFace;
	
	//NPC 카메라 
	public GameObject		CameraTYPE_NPC;
	//현재 카메라
	public GameObject		OrgCamera;
	
	//아이콘 위치
	public float TexPosX;
	public float TexPosY;
	
	public GUIStyle OkBtn;
	public GUIStyle NoBtn;
	public GUIStyle OkNpcBtn;
	
	public GUIStyle BtnQuestOk;
	public GUIStyle BtnQuestNo;
	public GUIStyle BtnWndClose;

	public AudioClip		BtnSound;

	public Texture TexItemMoney;
	public Texture TexItemExp;
	
	public GUISkin newSkin;
	/// <summary>
	/// Save(SelectCharicID) is called after a quest is accepted and after a reward is claimed.
	/// </summary>
	public GameSaveLoad			SaveLoadFile;
	
	// NPC 기초 가정
	public bool bTalk;
	
	//===[Quest Object]==
	public GameObject QuestObject;			//퀘스트 알림
	public GameObject QuestComleteObject;	//퀘스트 완료 알림
	public GameObject QuestPosition;
	
	/// <summary>
	/// Offer marker spawned when FixedUpdate offers a quest; the accept button destroys it after
	/// 0.1 seconds.
	/// </summary>
	private GameObject thisQuestObj;
	/// <summary>
	/// Completion marker, also spawned above the destination NPC for delivery quests; destroyed
	/// when the reward is claimed.
	/// </summary>
	private GameObject thisQuestComleteObj;
	
	//===[Quest]=======
	public bool		bChk;
	/// <summary>
	/// Latched once an offer is made so FixedUpdate does not spawn another marker every step;
	/// cleared after a reward is claimed.
	/// </summary>
	public bool		bInitChkQuest;
	
	/// <summary>
	/// Quest whose completion is waiting to be claimed; the FixedUpdate scan skips this ID so the
	/// pending quest is not detected again each step. Reset to 0 after the claim.
	/// </summary>
	private int		CompleteID;
	
	/// <summary>
	/// Goal kind (the quest's Flag01 value) of the pending completion; on claim it selects which
	/// Questinfo goal fields are reset. 0 means none.
	/// </summary>
	private int		CompleteFlag;
	
	public	Texture	BackTextureQuest;
	
	public XmlFileReadWirte QuestData;
	public playerInventoryList QuestPlayer;
	public InventoryWin playerinvens;
	
	/// <summary>
	/// These four hold the reward of the pending completion or of the quest being previewed; the
	/// offer window overwrites them on every draw.
	/// </summary>
	private int		CompensationItemType;
	private int		CompensationItemID;
	private int		CompensationMoney;
	private int		CompensationExp;
	
	
	/// <summary>
	/// Quest currently offered by this NPC; 0 means no offer. Reset to 0 only after the quest is
	/// accepted.
	/// </summary>
	private int		SelectQuestID;
	
	//--- Complete ---
	public bool		bQuestCompleteChk;
	/// <summary>
	/// While true, OnGUI draws the reward box whether or not the talk window is open.
	/// </summary>
	public bool		bQuestCompensation;
	/// <summary>
	/// True while the quest's intro pages are being clicked through; the offer window waits until
	/// this turns false.
	/// </summary>
	private bool	bTalkProcess;
	
	/// <summary>
	/// Entry of the previewed quest; the accept button reads its Flag fields to set the player's
	/// goal.
	/// </summary>
	private WordEntity	SelectWordEntity;
	
	/// <summary>
	/// Slot in QuestProgressListID that holds the completed quest; the claim zeroes that slot and
	/// reads the reward text from it.
	/// </summary>
	private int			CompleteListID;
	
	public bool		bQuestEvent;
	public int		EventID;
	/// <summary>
	/// A nonzero value starts the offer check in FixedUpdate; it is zeroed once the offer is made
	/// or the quest is accepted.
	/// </summary>
	public int QuestNextID;
	public bool		bQuestResiveEvent;
	
	public Texture	BgQuestAccepted;
	public Texture	BgQuestComplete;
	private bool	bQuestMarkAccept;
	private bool	bQuestMarkComplete;
	/// <summary>
	/// Counts OnGUI calls, not seconds or frames, and both marks share it. With a maximum of 100, a
	/// mark is drawn on 101 calls (counter 0 to 100) and hidden on the next one. Unity can call
	/// OnGUI more than once per frame, so on-screen time varies.
	/// </summary>
	private int		DisplayTime = 0;
	private int 	DisplayTimeMax = 100;
	
	public Texture	BgBoxCompensation;
	public Texture	BgBoxCompensationText;
	public Texture[]  NumberIcon;
	
	public Texture PopupSelectItemMoney;
	public Texture PopupItemMoneyBar;
	
	//Quest Info
	public Texture	BgQuest;
	public Texture	BgChildNextQuest;
	public Texture	BgDengeonPreviewWin;
	public Texture	BgNextQuestinfo;
	
	public GUIStyle BtnChallenge;
	
	public GUISkin FontSkin;
	//Child quest
	public bool NextQuest;
	/// <summary>
	/// Page 0 shows the generic XmlTalk entry 22 line; pages 1 to 4 show the quest's own talk
	/// lines.
	/// </summary>
	public int	CurQuestTalkPage;
	
	//QuestSelect NPCEffect
	public Vector3[]		QuestNpcPos;
	public GameObject QuestSelectNpcEff;
	private GameObject InstanceQuestSelectNpcEff;
	
	/// <summary>
	/// Quest whose slot and reward DeliverQuestComplete looks up; set when a delivery quest is
	/// accepted here.
	/// </summary>
	public int		DeliverQuestID;
	
	/// <summary>
	/// Source NPCs for delivery quests: SrcDeliverNpcID 2 maps to NPC02, 3 to NPC03 and 4 to NPC04.
	/// This NPC notifies them when it is the destination.
	/// </summary>
	public Talk_5 NPC02;
	public Talk_3 NPC03;
	public Talk_1 NPC04;
	/// <summary>
	/// Preview images chosen by quest kind in the offer window; the _En set is used when
	/// playerinvens.Languages is not 0.
	/// </summary>
	public Texture[] BgQuestinfoShotTex;
	public Texture[] BgQuestinfoShotTex_En;
	public Health HealthPlayer;
	
	public XmlTalkReadWirte XmlTalk;
	/// <summary>
	/// Save slot passed to SaveLoadFile.Save.
	/// </summary>
	public int SelectCharicID;
	
	public Talk_4()
	{
	}

	void Awake()
	{
	
	}
	
	void start()
	{
		Chktests = false;
		bTalk = false;
	}
	
	
	//캐릭터 NPC접촉 유무 체크
	void OnTriggerEnter( Collider other)
	{
		//캐릭터와 부딪히면 Talk 창 활성화 함
		//여러번 접촉 안되게 Chktests 변수 사용
		if( other.gameObject.tag == "Player" && Chktests == false) {
			// Page 0 is reset on every contact, so the quest talk restarts from the generic line.
			Chktests = true;
			bTalk = true;
			
			playerinvens.bTalkNpc = true;
			CurQuestTalkPage = 0;
			// The player has reached this NPC carrying a delivery that is not yet marked
			// delivered. If this NPC is the destination, the delivery is marked done and the
			// source NPC is told to raise its reward.
			if(QuestPlayer.Questinfo.bQuestDeliver && !QuestPlayer.Questinfo.bQuestResultDeliver) {
				if(QuestPlayer.Questinfo.DecDeliverNpcID == NpcID) {
					QuestPlayer.Questinfo.bQuestResultDeliver = true;
					
					if(QuestPlayer.Questinfo.SrcDeliverNpcID == 2) {
						NPC02.DeliverQuestComplete();
					}
					
					if(QuestPlayer.Questinfo.SrcDeliverNpcID == 3) {
						NPC03.DeliverQuestComplete();
					}
					
					if(QuestPlayer.Questinfo.SrcDeliverNpcID == 4) {
						NPC04.DeliverQuestComplete();
					}
					
					// Keeps this NPC's own window closed, so only the source NPC's reward handling
					// is shown.
					bTalk = false;
				}
			}
		}
	}
	
	void OnTriggerStay( Collider other)
	{
		// This callback does not check the tag, so any collider staying in the trigger reopens the
		// window while NextQuest is set. An example is a follow-up offer right after a reward
		// claim.
		if(bTalk == false && NextQuest) {
			Chktests = true;
			bTalk = true;
			playerinvens.bTalkNpc = true;
		}
	}
	
	//캐릭터 NPC접촉 해제
	void OnTriggerExit( Collider other)
	{
		//캐릭터 접촉 해제 되면 Chktests, bTalk 변수 초기화
		//다시 캐릭터와 부딪히면 Talk 창 활성화 가능
		if ( other.gameObject.tag == "Player") {
			// Clearing Chktests lets the next contact open the window again.
			bTalk = false;
			Chktests = false;
			playerinvens.bTalkNpc = false;
			
			// Leaving the destination before the reward is claimed undoes the delivered mark and
			// tells the source NPC to withdraw its pending reward.
			if(QuestPlayer.Questinfo.bQuestDeliver && QuestPlayer.Questinfo.bQuestResultDeliver) {
				if(QuestPlayer.Questinfo.DecDeliverNpcID == NpcID) {
					QuestPlayer.Questinfo.bQuestResultDeliver = false;
					
					if(QuestPlayer.Questinfo.SrcDeliverNpcID == 2) {
						NPC02.NoDeliverQuestComplete();
					}
					
					if(QuestPlayer.Questinfo.SrcDeliverNpcID == 3) {
						NPC03.NoDeliverQuestComplete();
					}
					
					if(QuestPlayer.Questinfo.SrcDeliverNpcID == 4) {
						NPC04.NoDeliverQuestComplete();
					}
					bTalk = false;
				}
			}
			
			// Restores the main camera if this NPC's camera was active.
			if(CameraTYPE_NPC.GetComponent<Camera>().enabled == true) {
				CameraTYPE_NPC.GetComponent<Camera>().enabled = false;
				OrgCamera.GetComponent<Camera>().enabled = true;
			}
		}
	}
	
	/// <summary>
	/// Called by a destination NPC when the player walks away from it. If the delivery is no longer
	/// marked done, the pending completion and reward box are cancelled. CompleteID and
	/// CompleteFlag are left as they are.
	/// </summary>
	public void NoDeliverQuestComplete()
	{
		// The check reads the shared delivered flag, which the destination NPC has already cleared
		// before calling this.
		if(!QuestPlayer.Questinfo.bQuestResultDeliver) {
			bQuestCompleteChk = false;
			bQuestCompensation = false;
			playerinvens.QuestCompensationNoDisplay = false;
		}
	}
	
	/// <summary>
	/// Called by the destination NPC on contact. It finds DeliverQuestID's slot in the progress
	/// list and loads its reward. Then it opens the reward box directly, skipping the completion
	/// prompt. For example, list [5, 0, 9] with DeliverQuestID 9 gives slot 2. If the ID is absent,
	/// the index stays 0.
	/// </summary>
	public void DeliverQuestComplete()
	{
		if(QuestPlayer.Questinfo.bQuestResultDeliver) { //조사된
			Debug.Log("djdksalkasdf");
			
			//퀘스트 진행중인 아이템중 조사된 아이템 퀘스트 인덱스를 찾아낸다
			int chk = QuestPlayer.Questinfo.QuestProgressListID.Length;
			int index = 0;
			for(int i=0;i<chk;i++) {
				if(DeliverQuestID == QuestPlayer.Questinfo.QuestProgressListID[i]) {
					index = i;
					break;
				}
			}
			
			WordEntity	FindData = QuestData.GetInfo( DeliverQuestID );
			CompensationItemType = FindData._itemID;
			CompensationItemID = FindData._CompensationItemID;
			CompensationMoney = FindData._Compensation;
			CompensationExp = FindData._Exp;
			
			CompleteListID = index;
			
			// Flag 11 makes the claim clear the delivery fields and the destination markers.
			CompleteFlag = 11;
			
			bQuestCompleteChk = true;
			bQuestCompensation = true;
			CompleteID = DeliverQuestID;
			bTalk = false;
		}
	}
	
	//NPC와 활동 및 UI 변경 부분
	void FixedUpdate()
	{
		if( bTalk == true) {
			// The check on the main camera makes the switch, and the NpcCAM06 clip, run only once
			// per talk and not every step.
			if(OrgCamera.GetComponent<Camera>().enabled == true) {
				OrgCamera.GetComponent<Camera>().enabled = false;
				CameraTYPE_NPC.GetComponent<Camera>().enabled = true;
				CameraTYPE_NPC.animation.Play("NpcCAM06");
			}
		}
		
		// Scans every progress slot for a quest of this NPC whose goal is met; the first match
		// sets the pending completion and the break ends the scan for this step.
		int chk = QuestPlayer.Questinfo.QuestProgressListID.Length;
		//Quest Check
		for(int i=0;i<chk;i++) {
			int temp = QuestPlayer.Questinfo.QuestProgressListID[i];
			// 0 marks an empty slot.
			if(temp == 0) continue;
			WordEntity	FindData = QuestData.GetInfo( temp );
			
			if(FindData.NPCID == 1) {
				//이전에 클리어한 아이이거나 Quest없으면 Pass
				if(CompleteID != temp) {
					// For kill goals, Flag01 selects which counter to read and Flag02 is the
					// required count. The goal completes only while that counter's active flag is
					// set. For example, Flag02 10 with 10 kills completes; 9 kills does not.
					if(FindData.Flag01 == 1) { //수초처치 몬스터
						if(QuestPlayer.Questinfo.bQuestHelMobKillCount) {
							if(FindData.Flag02 <= QuestPlayer.Questinfo.QuestHelMobKillCount) {
								CompensationItemType = FindData._itemID;
								CompensationItemID = FindData._CompensationItemID;
								CompensationMoney = FindData._Compensation;
								CompensationExp = FindData._Exp;
								
								CompleteListID = i;
								
								CompleteFlag = 1;
								
								thisQuestComleteObj = Instantiate(QuestComleteObject, QuestPosition.transform.position, QuestPosition.transform.rotation) as GameObject;
								bQuestCompleteChk = true;
								CompleteID = temp;
								break;
							}
						}
					}
					
					if(FindData.Flag01 == 2) {
						if(QuestPlayer.Questinfo.bQuestOreMobKillCount) {
							if(FindData.Flag02 <= QuestPlayer.Questinfo.QuestOreMobKillCount) {
								CompensationItemType = FindData._itemID;
								CompensationItemID = FindData._CompensationItemID;
								CompensationMoney = FindData._Compensation;
								CompensationExp = FindData._Exp;
								
								CompleteListID = i;
								
								CompleteFlag = 2;
								
								thisQuestComleteObj = Instantiate(QuestComleteObject, QuestPosition.transform.position, QuestPosition.transform.rotation) as GameObject;
								
								bQuestCompleteChk = true;
								CompleteID = temp;
								break;
							}
						}
					}
					
					if(FindData.Flag01 == 3) {
						if(QuestPlayer.Questinfo.bQuestBossHelMobKillCount) {
							Debug.Log("QuestBiss!!" + QuestPlayer.Questinfo.QuestBossHelMobKillCount);
							if(FindData.Flag02 <= QuestPlayer.Questinfo.QuestBossHelMobKillCount) {
								CompensationItemType = FindData._itemID;
								CompensationItemID = FindData._CompensationItemID;
								CompensationMoney = FindData._Compensation;
								CompensationExp = FindData._Exp;
								
								CompleteListID = i;
								
								CompleteFlag = 3;
								
								thisQuestComleteObj = Instantiate(QuestComleteObject, QuestPosition.transform.position, QuestPosition.transform.rotation) as GameObject;
								
								bQuestCompleteChk = true;
								CompleteID = temp;
								Debug.Log("Coloet111Voss");
								break;
							}
						}
					}
					
					//6번째 던전 몹 퀘스트
					if(FindData.Flag01 == 6) {
						if(QuestPlayer.Questinfo.bQuestBetMobKillCount) {
							if(FindData.Flag02 <= QuestPlayer.Questinfo.QuestBetMobKillCount) {
								CompensationItemType = FindData._itemID;
								CompensationItemID = FindData._CompensationItemID;
								CompensationMoney = FindData._Compensation;
								CompensationExp = FindData._Exp;
								
								CompleteListID = i;
								
								CompleteFlag = 6;
								
								thisQuestComleteObj = Instantiate(QuestComleteObject, QuestPosition.transform.position, QuestPosition.transform.rotation) as GameObject;
								bQuestCompleteChk = true;
								CompleteID = temp;
								break;
							}
						}
					}
					
					//7번째 던전 몹 퀘스트
					if(FindData.Flag01 == 7) {
						if(QuestPlayer.Questinfo.bQuestbotdariMobKillCount) {
							if(FindData.Flag02 <= QuestPlayer.Questinfo.QuestbotdariMobKillCount) {
								CompensationItemType = FindData._itemID;
								CompensationItemID = FindData._CompensationItemID;
								CompensationMoney = FindData._Compensation;
								CompensationExp = FindData._Exp;
								
								CompleteListID = i;
								
								CompleteFlag = 7;
								
								thisQuestComleteObj = Instantiate(QuestComleteObject, QuestPosition.transform.position, QuestPosition.transform.rotation) as GameObject;
								bQuestCompleteChk = true;
								CompleteID = temp;
								break;
							}
						}
					}
					
					//8번째 던전 몹 퀘스트
					if(FindData.Flag01 == 8) {
						if(QuestPlayer.Questinfo.bQuestmoiMobKillCount) {
							if(FindData.Flag02 <= QuestPlayer.Questinfo.QuestmoiMobKillCount) {
								CompensationItemType = FindData._itemID;
								CompensationItemID = FindData._CompensationItemID;
								CompensationMoney = FindData._Compensation;
								CompensationExp = FindData._Exp;
								
								CompleteListID = i;
								
								CompleteFlag = 8;
								
								thisQuestComleteObj = Instantiate(QuestComleteObject, QuestPosition.transform.position, QuestPosition.transform.rotation) as GameObject;
								bQuestCompleteChk = true;
								CompleteID = temp;
								break;
							}
						}
					}
					
					//9번째 던전 몹 퀘스트
					if(FindData.Flag01 == 9) {
						if(QuestPlayer.Questinfo.bQuestKelterMobKillCount) {
							if(FindData.Flag02 <= QuestPlayer.Questinfo.QuestKelterMobKillCount) {
								CompensationItemType = FindData._itemID;
								CompensationItemID = FindData._CompensationItemID;
								CompensationMoney = FindData._Compensation;
								CompensationExp = FindData._Exp;
								
								CompleteListID = i;
								
								CompleteFlag = 9;
								
								thisQuestComleteObj = Instantiate(QuestComleteObject, QuestPosition.transform.position, QuestPosition.transform.rotation) as GameObject;
								bQuestCompleteChk = true;
								CompleteID = temp;
								break;
							}
						}
					}
					
						// Kinds 10, 12, 13, 5 and 15 compare no counts here; they complete when
						// both the goal's active flag and its result flag are true.
						if(FindData.Flag01 == 10) {
							if(QuestPlayer.Questinfo.bQuestCombinLv && QuestPlayer.Questinfo.bQuestResultCombinLv) {
								CompensationItemType = FindData._itemID;
								CompensationItemID = FindData._CompensationItemID;
								CompensationMoney = FindData._Compensation;
								CompensationExp = FindData._Exp;
								CompleteListID = i;
								
								CompleteFlag = 10;
								
								thisQuestComleteObj = Instantiate(QuestComleteObject, QuestPosition.transform.position, QuestPosition.transform.rotation) as GameObject;
								bQuestCompleteChk = true;
								CompleteID = temp;
								Debug.Log("Coloet111esa");
								break;
							}
						}
					
					//Deliver
					if(FindData.Flag01 == 11) {
						if(QuestPlayer.Questinfo.bQuestDeliver && QuestPlayer.Questinfo.bQuestResultDeliver) {
							CompensationItemType = FindData._itemID;
							CompensationItemID = FindData._CompensationItemID;
							CompensationMoney = FindData._Compensation;
							CompensationExp = FindData._Exp;
							
							CompleteListID = i;
							
							CompleteFlag = 11;
							
							bQuestCompleteChk = true;
							CompleteID = temp;
							break;
						}
					}
					
					//Sell
					if(FindData.Flag01 == 12) {
						if(QuestPlayer.Questinfo.bQuestSell && QuestPlayer.Questinfo.bQuestResultSell) {
							CompensationItemType = FindData._itemID;
							CompensationItemID = FindData._CompensationItemID;
							CompensationMoney = FindData._Compensation;
							CompensationExp = FindData._Exp;
							
							CompleteListID = i;
							
							CompleteFlag = 12;
							
							thisQuestComleteObj = Instantiate(QuestComleteObject, QuestPosition.transform.position, QuestPosition.transform.rotation) as GameObject;
							bQuestCompleteChk = true;
							CompleteID = temp;
							break;
						}
					}
					
					//Skill Learn
					if(FindData.Flag01 == 13) {
						if(QuestPlayer.Questinfo.bQuestSkillLearn && QuestPlayer.Questinfo.bQuestResultSkillLearn) {
							CompensationItemType = FindData._itemID;
							CompensationItemID = FindData._CompensationItemID;
							CompensationMoney = FindData._Compensation;
							CompensationExp = FindData._Exp;
							
							CompleteListID = i;
							
							CompleteFlag = 13;
							
							thisQuestComleteObj = Instantiate(QuestComleteObject, QuestPosition.transform.position, QuestPosition.transform.rotation) as GameObject;
							bQuestCompleteChk = true;
							CompleteID = temp;
							break;
						}
					}
					
					//Stage Clear
					if(FindData.Flag01 == 5) {
						if(QuestPlayer.Questinfo.bStageClear && QuestPlayer.Questinfo.bResultStageClear) {
							CompensationItemType = FindData._itemID;
							CompensationItemID = FindData._CompensationItemID;
							CompensationMoney = FindData._Compensation;
							CompensationExp = FindData._Exp;
							
							CompleteListID = i;
							
							CompleteFlag = 5;
							
							thisQuestComleteObj = Instantiate(QuestComleteObject, QuestPosition.transform.position, QuestPosition.transform.rotation) as GameObject;
							bQuestCompleteChk = true;
							CompleteID = temp;
							break;
						}
					}
					
					// Item collection compares Flag04 with the collected count. Kill goals compare
					// Flag02.
					if(FindData.Flag01 == 14) {
						if(QuestPlayer.Questinfo.bQuestItemCollection) {
							Debug.Log ("bQuestItemCollection-FindData.Flag04" + FindData.Flag04 + "oo" + QuestPlayer.Questinfo.QuestItemCollectionCount);
							if(FindData.Flag04 <= QuestPlayer.Questinfo.QuestItemCollectionCount) {
								CompensationItemType = FindData._itemID;
								CompensationItemID = FindData._CompensationItemID;
								CompensationMoney = FindData._Compensation;
								CompensationExp = FindData._Exp;
								CompleteListID = i;
								
								CompleteFlag = 14;
								
								thisQuestComleteObj = Instantiate(QuestComleteObject, QuestPosition.transform.position, QuestPosition.transform.rotation) as GameObject;
								bQuestCompleteChk = true;
								CompleteID = temp;
								break;
							}
						}
					}
					
					if(FindData.Flag01 == 15) {
						if(QuestPlayer.Questinfo.bQuestCombinCryStalLv && QuestPlayer.Questinfo.bQuestResultCrytalCombinLv) {
							CompensationItemType = FindData._itemID;
							CompensationItemID = FindData._CompensationItemID;
							CompensationMoney = FindData._Compensation;
							CompensationExp = FindData._Exp;
							CompleteListID = i;
							
							CompleteFlag = 15;
							
							thisQuestComleteObj = Instantiate(QuestComleteObject, QuestPosition.transform.position, QuestPosition.transform.rotation) as GameObject;
							bQuestCompleteChk = true;
							CompleteID = temp;
							Debug.Log("Coloet111esa");
							break;
						}
					}
				}
			}
		}
		
		
		//Next Quest
		if(QuestNextID != 0 && !bInitChkQuest) {
			int chk1 = QuestPlayer.Questinfo.QuestProgressListID.Length;
			// bChk is reset before each check. If the quest is found in progress, bChk stays true
			// and bInitChkQuest stays false, so the check repeats on later steps.
			bChk = false;
			
			WordEntity FindData = QuestData.GetInfo(QuestNextID);
			float fLv = FindData.Flag05;
			if(fLv <= HealthPlayer.MyLevel && NpcID == FindData.NPCID) {
				for(int i=0;i<chk1;i++) {
					if(QuestNextID == QuestPlayer.Questinfo.QuestProgressListID[i]) {
						Debug.Log("bChk = true");
						bChk = true;
					}
				}
				
				if(!bChk) {
					bInitChkQuest = true;
					SelectQuestID = QuestNextID;
					thisQuestObj = Instantiate(QuestObject, QuestPosition.transform.position, QuestPosition.transform.rotation) as GameObject;
					QuestNextID = 0;
					// Starts the paged intro talk; the offer window appears after it ends.
					bTalkProcess = true;
				}
			}
		}
	}
	
	void OnGUI()
	{
		// The completion and accepted marks are drawn centred for a fixed number of OnGUI calls,
		// counted by DisplayTime.
		if(bQuestMarkComplete == true) {
			if(DisplayTime > DisplayTimeMax) {
				bQuestMarkComplete = false;
				DisplayTime = 0;
			}else{
				DisplayTime++;
				GUI.DrawTexture( new Rect( Screen.width/2 - 70.1f, Screen.height/2 - 57.94f, 148, 63  ),BgQuestComplete);
			}
		}
		
		if(bQuestMarkAccept == true) {
			if(DisplayTime > DisplayTimeMax) {
				bQuestMarkAccept = false;
				DisplayTime = 0;
			}else{
				DisplayTime++;
				GUI.DrawTexture( new Rect( Screen.width/2 - 70.1f, Screen.height/2 - 57.94f, 148, 63  ),BgQuestAccepted);
			}
		}
		
		if(bTalk) {
			GUI.skin = FontSkin;
			// A pending completion takes precedence over offers. The window shows the XmlTalk
			// entry 21 prompt until OK opens the reward box.
			if(bQuestCompleteChk == true) { //처리하지 않은 퀘스트 완료가 있다면
				if(bQuestCompensation == false) { //처리하지 않은 퀘스트 완료가 있다면
					//퀘스트 해줄 이벤트 문구
					GUI.DrawTexture( new Rect(0, Screen.height/2 + 62, 800,183 ),BackSteamTalkFace);
					GUI.Label( new Rect( 240.57f, 378.3f, 600, 240 ),XmlTalk.GetInfo(21).Talk01); 
					//Ok 버튼 위치
					if(GUI.Button( new Rect( Screen.width/2 + 300,  Screen.height/2 + 159, 64, 64), "", OkNpcBtn)) {
						bQuestCompensation = true;
					}
				}
			}else{
				if(bTalkProcess) {
					GUI.DrawTexture( new Rect(0, Screen.height/2 + 62, 800,183 ),BackSteamTalkFace);
					
					if(CurQuestTalkPage == 0) {
						GUI.Label( new Rect( 85, 378.3f, 600, 240 ),XmlTalk.GetInfo(22).Talk01);
					}
					//Ok 버튼 위치
					if(GUI.Button( new Rect( Screen.width/2 + 300,  Screen.height/2 + 159, 64, 64), "", OkNpcBtn)) {
						QuestData.SetInfo(SelectQuestID);
						CurQuestTalkPage++;
					}
					
					if(QuestData._currentWord != null) {
						// Paging ends when the page reaches _QuestTalkSize. For example, a size of
						// 3 shows _QuestTalk01 and _QuestTalk02, then the next click ends paging
						// and resets the page to 0.
						if(QuestData._currentWord._QuestTalkSize > CurQuestTalkPage) {
							if(CurQuestTalkPage == 1) {
								GUI.Label( new Rect( 85, 378.3f, 600, 240 ),QuestData._currentWord._QuestTalk01); 
							}
							if(CurQuestTalkPage == 2) {
								GUI.Label( new Rect( 85, 378.3f, 600, 240 ),QuestData._currentWord._QuestTalk02); 
							}
							if(CurQuestTalkPage == 3) {
								GUI.Label( new Rect( 85, 378.3f, 600, 240 ),QuestData._currentWord._QuestTalk03); 
							}
							if(CurQuestTalkPage == 4) {
								GUI.Label( new Rect( 85, 378.3f, 600, 240 ),QuestData._currentWord._QuestTalk04); 
							}
						}else{
							bTalkProcess = false;
							CurQuestTalkPage = 0;
						}
					}
					// Keeps the default line hidden while paging and lets OnTriggerStay reopen the
					// window.
					NextQuest = true;
				}else{
					NextQuest = false;
				}
				
				//퀘스트 내용 보여줄 윈도우
				if( bChk == false) {
					if(SelectQuestID != 0) {
						if(bTalkProcess == false) {
							GUI.DrawTexture( new Rect(0, 0, 800, 480),BgQuest);
							GUI.DrawTexture( new Rect( 285, 80.67f, 512, 256),BgChildNextQuest);
							GUI.DrawTexture( new Rect( -31.48f, 80.96f, 512, 256),BgDengeonPreviewWin);
							GUI.DrawTexture( new Rect( Screen.width/2 - 285.23f, Screen.height/2 - 89.32f, 215, 165),BgNextQuestinfo);
							
							// The quest entry is reloaded on every draw, and the reward fields
							// below are overwritten from it.
							QuestData.SetInfo(SelectQuestID);
							GUI.color = Color.yellow;
							GUI.Label(new Rect(Screen.width/2 - 220.72f, Screen.height/2 - 136.61f, 100, 100 ),QuestData._currentWord._QuestName);
							GUI.color = Color.white;
							GUI.Label(new Rect(Screen.width/2 + 26.14f, Screen.height/2 - 102.35f, 250, 100 ),QuestData._currentWord.QuestInfo);
							
							CompensationItemType = QuestData._currentWord.itemID;
							CompensationItemID = QuestData._currentWord._CompensationItemID;
							CompensationMoney = QuestData._currentWord._Compensation;
							CompensationExp = QuestData._currentWord._Exp;
							
							
							SelectWordEntity = QuestData._currentWord;
							
							if(playerinvens.Languages == 0)
							{
								if(SelectWordEntity.Flag01 == 11) {
									// For delivery quests, the destination NPC number in Flag02 is
									// used directly as the image index. Sell, skill, hunt-1 and
									// hunt-2 kinds use fixed images, and all other kinds use image
									// 1.
									int tempIdx = SelectWordEntity.Flag02;
									GUI.DrawTexture( new Rect( Screen.width/2 - 285.23f, Screen.height/2 - 89.32f, 215, 165),BgQuestinfoShotTex[tempIdx]);
								}else if(SelectWordEntity.Flag01 == 12) {
									GUI.DrawTexture( new Rect( Screen.width/2 - 285.23f, Screen.height/2 - 89.32f, 215, 165),BgQuestinfoShotTex[0]);
								}else if(SelectWordEntity.Flag01 == 13) {
									GUI.DrawTexture( new Rect( Screen.width/2 - 285.23f, Screen.height/2 - 89.32f, 215, 165),BgQuestinfoShotTex[5]);
								}else if(SelectWordEntity.Flag01 == 1) {
									GUI.DrawTexture( new Rect( Screen.width/2 - 285.23f, Screen.height/2 - 89.32f, 215, 165),BgQuestinfoShotTex[6]);
								}else if(SelectWordEntity.Flag01 == 2) {
									GUI.DrawTexture( new Rect( Screen.width/2 - 285.23f, Screen.height/2 - 89.32f, 215, 165),BgQuestinfoShotTex[7]);
								}else{
									GUI.DrawTexture( new Rect( Screen.width/2 - 285.23f, Screen.height/2 - 89.32f, 215, 165),BgQuestinfoShotTex[1]);
								}
							}else{
								if(SelectWordEntity.Flag01 == 11) {
									int tempIdx = SelectWordEntity.Flag02;
									GUI.DrawTexture( new Rect( Screen.width/2 - 285.23f, Screen.height/2 - 89.32f, 215, 165),BgQuestinfoShotTex_En[tempIdx]);
								}else if(SelectWordEntity.Flag01 == 12) {
									GUI.DrawTexture( new Rect( Screen.width/2 - 285.23f, Screen.height/2 - 89.32f, 215, 165),BgQuestinfoShotTex_En[0]);
								}else if(SelectWordEntity.Flag01 == 13) {
									GUI.DrawTexture( new Rect( Screen.width/2 - 285.23f, Screen.height/2 - 89.32f, 215, 165),BgQuestinfoShotTex_En[5]);
								}else if(SelectWordEntity.Flag01 == 1) {
									GUI.DrawTexture( new Rect( Screen.width/2 - 285.23f, Screen.height/2 - 89.32f, 215, 165),BgQuestinfoShotTex_En[6]);
								}else if(SelectWordEntity.Flag01 == 2) {
									GUI.DrawTexture( new Rect( Screen.width/2 - 285.23f, Screen.height/2 - 89.32f, 215, 165),BgQuestinfoShotTex_En[7]);
								}else{
									GUI.DrawTexture( new Rect( Screen.width/2 - 285.23f, Screen.height/2 - 89.32f, 215, 165),BgQuestinfoShotTex_En[1]);
								}
							}
							
							// CompensationItemID is 1-based into the item tables, so ID 1 reads
							// element 0. The table entry supplies the icon slot to draw.
							if(CompensationItemType == (int)SlotItemKind.WEAPON_KING) { //Weapon
								GUI.DrawTexture( new Rect( Screen.width/2 + 24.42f, Screen.height/2 + 8.67f, 64,64), playerinvens.ItemInvenIconSlot[QuestPlayer.WeaponItemInfo[CompensationItemID-1].IconIndex] );
							}
							
							if(CompensationItemType == (int)SlotItemKind.STEAM_KING) { //Jacket
								GUI.DrawTexture( new Rect( Screen.width/2 + 24.42f, Screen.height/2 + 8.67f, 64,64), playerinvens.ItemInvenJacketIconSlot[QuestPlayer.SteamTongItem1[CompensationItemID-1].Iconid] );
							}
							
							if(CompensationItemType == (int)SlotItemKind.USE_ITEM) {
								GUI.DrawTexture( new Rect( Screen.width/2 + 24.42f, Screen.height/2 + 8.67f, 64,64), playerinvens.ItemInvenUseItemIconSlot[QuestPlayer.UseIteminfo[CompensationItemID-1].Iconid] );
							}
							
							GUI.DrawTexture( new Rect( Screen.width/2 + 126.4f, Screen.height/2 + 19.36f, 32, 32), TexItemMoney);
							GUI.color = Color.yellow;
							GUI.Label( new Rect( Screen.width/2 + 129.83f,  Screen.height/2 + 52.75f, 150, 30 ),"" + CompensationMoney); 
							GUI.color = Color.white;
							GUI.DrawTexture( new Rect( Screen.width/2 + 197,  Screen.height/2 + 23.25f, 64, 32), TexItemExp);
							GUI.Label( new Rect( Screen.width/2 + 220.65f,  Screen.height/2 + 53.95f, 150, 30 ),"" + CompensationExp); 
							
							// Decline and close both shut the window and clear Chktests.
							// SelectQuestID is kept, so the next contact goes straight back to
							// this offer.
							if(GUI.Button( new Rect( Screen.width/2 - 20,  Screen.height/2 + 118.05f, 128, 64), "", BtnQuestNo)) {
								bTalk = false;
								Chktests = false;	
								
								if(CameraTYPE_NPC.GetComponent<Camera>().enabled == true) {
									CameraTYPE_NPC.GetComponent<Camera>().enabled = false;
									OrgCamera.GetComponent<Camera>().enabled = true;
								}
							}
							
							if(GUI.Button( new Rect( Screen.width/2 + 280, Screen.height/2 + 145.63f, 32, 32), "", BtnWndClose)) {
								bTalk = false;
								Chktests = false;	
								
								if(CameraTYPE_NPC.GetComponent<Camera>().enabled == true) {
									CameraTYPE_NPC.GetComponent<Camera>().enabled = false;
									OrgCamera.GetComponent<Camera>().enabled = true;
								}
							}
							
							// Accept: the quest's Flag fields become the player's active goal. For
							// kill kinds, Flag03 is the stage and Flag04 the dungeon. The kill
							// counters are not reset here.
							if(GUI.Button( new Rect( Screen.width/2 - 152.96f,  Screen.height/2 + 118.05f, 128, 64), "", BtnChallenge)) {
								Destroy(thisQuestObj,0.1f);
								QuestNextID = 0;
								
								if ( audio && BtnSound ) {
									audio.clip = BtnSound;
									audio.volume = 0.6f;
									audio.Play();
								}
								
								if(SelectWordEntity.Flag01 == 1) {
									QuestPlayer.Questinfo.bQuestHelMobKillCount = true;
									QuestPlayer.Questinfo.QuestHelMobKillStage = SelectWordEntity.Flag03;
									QuestPlayer.Questinfo.QuestHelMobKillDengeon = SelectWordEntity.Flag04;
								}
								
								if(SelectWordEntity.Flag01 == 2) {
									QuestPlayer.Questinfo.bQuestOreMobKillCount = true;
									QuestPlayer.Questinfo.QuestOreMobKillStage = SelectWordEntity.Flag03;
									QuestPlayer.Questinfo.QuestOreMobKillDengeon = SelectWordEntity.Flag04;
								}
								
								if(SelectWordEntity.Flag01 == 3) {
									QuestPlayer.Questinfo.bQuestBossHelMobKillCount = true;
									QuestPlayer.Questinfo.QuestHelBossMobKillStage = SelectWordEntity.Flag03;
									QuestPlayer.Questinfo.QuestHelBossMobKillDengeon = SelectWordEntity.Flag04;
								}
								
								//스테이지 클리어 예) 교외 보스방 깨라
								if(SelectWordEntity.Flag01 == 5) {
									QuestPlayer.Questinfo.bStageClear = true;
									// The result flag starts false, so a stage clear counts only
									// once it is set after acceptance.
									QuestPlayer.Questinfo.bResultStageClear = false;
									QuestPlayer.Questinfo.StageClearID = SelectWordEntity.Flag02;
									QuestPlayer.Questinfo.StageClearLv = SelectWordEntity.Flag03;
									QuestPlayer.Questinfo.StageClearRebirth = SelectWordEntity.Flag04;
									
									Debug.Log("Questinfo" + QuestPlayer.Questinfo.StageClearID + QuestPlayer.Questinfo.StageClearLv);
								}
								
								//6번째 던전 몹 퀘스트
								if(SelectWordEntity.Flag01 == 6) {
									QuestPlayer.Questinfo.bQuestBetMobKillCount = true;
									QuestPlayer.Questinfo.QuestBetMobKillStage = SelectWordEntity.Flag03;
									QuestPlayer.Questinfo.QuestBetMobKillDengeon = SelectWordEntity.Flag04;
								}
								
								//7번째 던전 몹 퀘스트
								if(SelectWordEntity.Flag01 == 7) {
									QuestPlayer.Questinfo.bQuestbotdariMobKillCount = true;
									QuestPlayer.Questinfo.QuestBotdariMobKillStage = SelectWordEntity.Flag03;
									QuestPlayer.Questinfo.QuestBotdariMobKillDengeon = SelectWordEntity.Flag04;
								}
								
								//8번째 던전 몹 퀘스트
								if(SelectWordEntity.Flag01 == 8) {
									QuestPlayer.Questinfo.bQuestmoiMobKillCount = true;
									QuestPlayer.Questinfo.QuestMoiMobKillStage = SelectWordEntity.Flag03;
									QuestPlayer.Questinfo.QuestMoiMobKillDengeon = SelectWordEntity.Flag04;
								}
								
								//9번째 던전 몹 퀘스트
								if(SelectWordEntity.Flag01 == 9) {
									QuestPlayer.Questinfo.bQuestKelterMobKillCount = true;
									QuestPlayer.Questinfo.QuestKelterMobKillStage = SelectWordEntity.Flag03;
									QuestPlayer.Questinfo.QuestKelterMobKillDengeon = SelectWordEntity.Flag04;
								}
								
								int shopIndex = 0;
									if(SelectWordEntity.Flag01 == 10) {
										QuestPlayer.Questinfo.bQuestCombinLv = true;
										QuestPlayer.Questinfo.QuestCombinLvType = SelectWordEntity.Flag02;
										QuestPlayer.Questinfo.QuestCombinLvItem = SelectWordEntity.Flag03;
									}
								
								//Deliver
								if(SelectWordEntity.Flag01 == 11) {
									QuestPlayer.Questinfo.bQuestDeliver = true;
									DeliverQuestID = SelectQuestID;
									QuestPlayer.Questinfo.DecDeliverNpcID = SelectWordEntity.Flag02;
									QuestPlayer.Questinfo.SrcDeliverNpcID = NpcID;
									// The destination NPC number selects the QuestNpcPos entry; 0
									// spawns no markers.
									shopIndex = SelectWordEntity.Flag02;
									
									if(shopIndex != 0) {
										// Vector3 is a struct, so raising tempPos by 1.8 lifts
										// only the marker; the effect spawns at the stored
										// position.
										Vector3 tempPos = QuestNpcPos[shopIndex];
										tempPos.y += 1.8f;
										InstanceQuestSelectNpcEff = Instantiate(QuestSelectNpcEff, QuestNpcPos[shopIndex], QuestSelectNpcEff.transform.rotation) as GameObject;
										thisQuestComleteObj = Instantiate(QuestComleteObject, tempPos, QuestPosition.transform.rotation) as GameObject;
									}
								}
								
								//Sell
								if(SelectWordEntity.Flag01 == 12) {
									QuestPlayer.Questinfo.bQuestSell = true;
									QuestPlayer.Questinfo.QuestSellId = SelectWordEntity.Flag02;
									QuestPlayer.Questinfo.QuestSellType = SelectWordEntity.Flag03;
								}
								
								//SkillLearn
								if(SelectWordEntity.Flag01 == 13) {
									QuestPlayer.Questinfo.bQuestSkillLearn = true;
								}
								
								//ItemCollection
								if(SelectWordEntity.Flag01 == 14) {
									Debug.Log ("bQuestItemCollection");
									QuestPlayer.Questinfo.bQuestItemCollection = true;
									QuestPlayer.Questinfo.QuestDropMob = SelectWordEntity.Flag02;
									QuestPlayer.Questinfo.QuestItemCollectionID = SelectWordEntity.Flag03;
								}
								
								//Crystal Combin
								if(SelectWordEntity.Flag01 == 15) {
									QuestPlayer.Questinfo.bQuestCombinCryStalLv = true;
									QuestPlayer.Questinfo.QuestCombinCryStalLvType = SelectWordEntity.Flag02;
									QuestPlayer.Questinfo.QuestCombinCryStalLvItem = SelectWordEntity.Flag03;
								}
								
								
								
								
								// Stores the quest in the progress list. An empty list uses slot
								// 0; otherwise the first zero among the first QuestProgressCount
								// slots is reused, else the quest is appended at index
								// QuestProgressCount. For example, [4, 0, 7] with count 2 fills
								// slot 1, and [4, 7, 0] with count 2 appends at slot 2.
								if(QuestPlayer.Questinfo.QuestProgressCount == 0) {
									QuestPlayer.Questinfo.QuestProgressListID[0] = SelectQuestID;
									QuestPlayer.Questinfo.QuestProgressCount += 1;
								}else{
									int chkprogress = QuestPlayer.Questinfo.QuestProgressCount;
									bool bTempProcessChk = false;
									for(int i=0;i<chkprogress;i++) {
										if(QuestPlayer.Questinfo.QuestProgressListID[i] == 0) {
											QuestPlayer.Questinfo.QuestProgressListID[i] = SelectQuestID;
											bTempProcessChk = true;
											QuestPlayer.Questinfo.QuestProgressCount++;
											break;
										}
									}
									
									if(!bTempProcessChk) {
										QuestPlayer.Questinfo.QuestProgressListID[QuestPlayer.Questinfo.QuestProgressCount] = SelectQuestID;
										QuestPlayer.Questinfo.QuestProgressCount += 1;
									}
								}
								
								// Shows the accepted mark, saves, then restores the main camera
								// and clears the offer.
								bQuestMarkAccept = true;
								SaveLoadFile.Save(SelectCharicID);
								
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
			}
		}
		
		//퀘스트 보상 처리 윈도우
		if(bQuestCompensation) {
			bTalk = false;
			playerinvens.QuestCompensationNoDisplay = true;
			GUI.skin = FontSkin;
			GUI.DrawTexture( new Rect( Screen.width/2 - 226.76f, Screen.height/2 - 264.9f, 512,512),BgBoxCompensation);
			GUI.DrawTexture( new Rect( Screen.width/2 - 225, Screen.height/2 - 160, 512,256),BgBoxCompensationText);

			
			// The description is read from the quest still stored in the completed slot; the claim
			// below zeroes that slot.
			int temp = QuestPlayer.Questinfo.QuestProgressListID[CompleteListID];
			WordEntity	FindData = QuestData.GetInfo( temp );
			GUI.Label(new Rect(Screen.width/2 - 100.5f, Screen.height/2 - 96.65f, 260, 410 ),FindData.QuestInfo);
			
			//KING
			GUI.color = Color.yellow;
			GUI.Label(new Rect(Screen.width/2 + 78.2f, Screen.height/2 + 26, 500, 140 ),"" + CompensationMoney);
			GUI.color = Color.white;
			GUI.DrawTexture( new Rect( Screen.width/2 - 15.48f, Screen.height/2 - 10.21f, 64, 32), TexItemExp);
			GUI.Label( new Rect( Screen.width/2 + 84.66f,  Screen.height/2 - 4, 150, 30 ),"" + CompensationExp); 
			
			if(CompensationItemType == (int)SlotItemKind.WEAPON_KING) { //Weapon
				GUI.DrawTexture( new Rect( Screen.width/2 - 85.96f, Screen.height/2 - 10.15f, 64,64), playerinvens.ItemInvenIconSlot[QuestPlayer.WeaponItemInfo[CompensationItemID-1].IconIndex] );
			}
			
			if(CompensationItemType == (int)SlotItemKind.STEAM_KING) { //Jacket
				GUI.DrawTexture( new Rect( Screen.width/2 - 85.96f, Screen.height/2 - 10.15f, 64,64), playerinvens.ItemInvenJacketIconSlot[QuestPlayer.SteamTongItem1[CompensationItemID-1].Iconid] );
			}
			
			
			if(CompensationItemType == (int)SlotItemKind.USE_ITEM) {
				GUI.DrawTexture( new Rect( Screen.width/2 - 85.96f, Screen.height/2 - 10.15f, 64,64), playerinvens.ItemInvenUseItemIconSlot[QuestPlayer.UseIteminfo[CompensationItemID-1].Iconid] );
			}
			
			// Claim: clears the pending state, removes the marker and sets NextQuest so
			// OnTriggerStay can show a follow-up offer.
			if(GUI.Button( new Rect( Screen.width/2 - 27.37f,  Screen.height/2 + 85.48f, 127, 50), "", OkBtn)) {
				bQuestCompensation = false;
				bQuestCompleteChk = false;
				
				playerinvens.QuestCompensationNoDisplay = false;
				
				if(thisQuestComleteObj != null) {
					Destroy(thisQuestComleteObj);
				}
				
				NextQuest = true;
				
				//클리어 처리 부분
				if(CompleteFlag == 1) {
					QuestPlayer.Questinfo.bQuestHelMobKillCount = false;
					QuestPlayer.Questinfo.QuestHelMobKillCount = 0;
				}
				if(CompleteFlag == 2) {
					QuestPlayer.Questinfo.bQuestOreMobKillCount = false;
					QuestPlayer.Questinfo.QuestOreMobKillCount = 0;
				}
				
				if(CompleteFlag == 3) {
					QuestPlayer.Questinfo.bQuestBossHelMobKillCount = false;
					QuestPlayer.Questinfo.QuestBossHelMobKillCount = 0;
				}
				
				//스테이지 클리어
				if(CompleteFlag == 5) {
					QuestPlayer.Questinfo.bStageClear = false;
					QuestPlayer.Questinfo.bResultStageClear = false;
					QuestPlayer.Questinfo.StageClearID = 0;
					QuestPlayer.Questinfo.StageClearLv = 0;
					QuestPlayer.Questinfo.StageClearRebirth = 0;
				}
				
				//6번째 던전 몹 퀘스트
				if(CompleteFlag == 6) {
					QuestPlayer.Questinfo.bQuestBetMobKillCount = false;
					QuestPlayer.Questinfo.QuestBetMobKillCount = 0;
				}
				
				//7번째 던전 몹 퀘스트
				if(CompleteFlag == 7) {
					QuestPlayer.Questinfo.bQuestbotdariMobKillCount = false;
					QuestPlayer.Questinfo.QuestbotdariMobKillCount = 0;
				}
				
				//8번째 던전 몹 퀘스트
				if(CompleteFlag == 8) {
					QuestPlayer.Questinfo.bQuestmoiMobKillCount = false;
					QuestPlayer.Questinfo.QuestmoiMobKillCount = 0;
				}
				
				//9번째 던전 몹 퀘스트
				if(CompleteFlag == 9) {
					QuestPlayer.Questinfo.bQuestKelterMobKillCount = false;
					QuestPlayer.Questinfo.QuestKelterMobKillCount = 0;
				}
				
					if(CompleteFlag == 10) {
						QuestPlayer.Questinfo.bQuestCombinLv = false;
						QuestPlayer.Questinfo.bQuestResultCombinLv = false;
						QuestPlayer.Questinfo.QuestCombinLvType = 0;
						QuestPlayer.Questinfo.QuestCombinLvItem = 0;
					}
				
				if(CompleteFlag == 11) {
					if(InstanceQuestSelectNpcEff != null) {
						Destroy(InstanceQuestSelectNpcEff);
					}
					
					if(thisQuestComleteObj != null) {
						Destroy(thisQuestComleteObj);
					}
					
					QuestPlayer.Questinfo.bQuestDeliver = false;
					QuestPlayer.Questinfo.DecDeliverNpcID = 0;
					QuestPlayer.Questinfo.SrcDeliverNpcID = 0;
					QuestPlayer.Questinfo.bQuestResultDeliver = false;
				}
				
				if(CompleteFlag == 12) {
					QuestPlayer.Questinfo.bQuestSell = false;
					QuestPlayer.Questinfo.bQuestResultSell = false;
					QuestPlayer.Questinfo.QuestSellId = 0;
					QuestPlayer.Questinfo.QuestSellType = 0;
				}
				
				if(CompleteFlag == 13) {
					QuestPlayer.Questinfo.bQuestSkillLearn = false;
					QuestPlayer.Questinfo.bQuestResultSkillLearn = false;
				}
				
				if(CompleteFlag == 14) {
					Debug.Log ("bQuestItemCollection-CompleteFlag");
					QuestPlayer.Questinfo.bQuestItemCollection = false;
					QuestPlayer.Questinfo.QuestDropMob = 0;
					QuestPlayer.Questinfo.QuestItemCollectionID = 0;
					QuestPlayer.Questinfo.QuestItemCollectionCount = 0;
				}
				
				if(CompleteFlag == 15) {
					QuestPlayer.Questinfo.bQuestCombinCryStalLv = false;
					QuestPlayer.Questinfo.bQuestResultCrytalCombinLv = false;
					QuestPlayer.Questinfo.QuestCombinCryStalLvType = 0;
					QuestPlayer.Questinfo.QuestCombinCryStalLvItem = 0;
				}
				
				// Grants the item, money and experience, frees the progress slot and appends
				// CompleteID to the completed list at index QuestCompleteCount before saving.
				InvenSaveItem( CompensationItemType, CompensationItemID );
				
				QuestPlayer.GameMoney = QuestPlayer.GameMoney + CompensationMoney;
				HealthPlayer.MyExp = HealthPlayer.MyExp + CompensationExp;
				QuestPlayer.Questinfo.QuestProgressCount--;
				QuestPlayer.Questinfo.QuestProgressListID[CompleteListID] = 0;
				
				//퀘스트 완료 ID저장
				QuestPlayer.Questinfo.QuestCompleteListID[QuestPlayer.Questinfo.QuestCompleteCount] = CompleteID;
				QuestPlayer.Questinfo.QuestCompleteCount++;
				
				SaveLoadFile.Save(SelectCharicID);
				
				//추가 퀘스트 처리 부분
				bQuestEvent = true;
				EventID = CompleteID;
				
				CompleteID = 0;
				
				CompleteFlag = 0;
				
				bQuestMarkComplete = true;
				// Re-arms the offer check in FixedUpdate for the next QuestNextID.
				bInitChkQuest = false;
				
				if(CameraTYPE_NPC.GetComponent<Camera>().enabled == true) {
					CameraTYPE_NPC.GetComponent<Camera>().enabled = false;
					OrgCamera.GetComponent<Camera>().enabled = true;
				}
			}
		}
		
		//Bankgroup 출력
		if(!bQuestCompensation && !bQuestCompleteChk &&  !bChk && SelectQuestID == 0 && bTalk && !NextQuest) {
			GUI.DrawTexture( new Rect(0, Screen.height/2 + 61.88f, 800,183 ),BackTextureQuest);
			//대화문
			GUI.Label( new Rect( 74.68f, 380.82f, 600, 240 ),XmlTalk.GetInfo(23).Talk01);
			
			if(GUI.Button( new Rect( Screen.width/2 + 300,  Screen.height/2 + 159, 64, 64), "", OkNpcBtn)) {
				bTalk = false;
				playerinvens.QuestCompensationNoDisplay = false;
				
				if(CameraTYPE_NPC.GetComponent<Camera>().enabled == true) {
					CameraTYPE_NPC.GetComponent<Camera>().enabled = false;
					OrgCamera.GetComponent<Camera>().enabled = true;
				}
			}
			
			NextQuest = false;
		}
	}
	
	/// <summary>
	/// Puts a reward item into the first free slot of the matching inventory table; 0 marks a free
	/// slot. If no slot is free, the item is not added.
	/// </summary>
	private void InvenSaveItem(int Type, int ID)
	{
		long tempMoney = 0;
		
		//무기
		if(Type == (int)SlotItemKind.WEAPON_KING) {
			// Weapons fill the first empty slot with the ID and a field-by-field copy of the
			// catalogue stats from WeaponItemInfo[ID-1].
			int chk2 = QuestPlayer.ItemSlotIndex.GetLength(0);
			
			for(int i=0;i<chk2;i++) {
				if(QuestPlayer.ItemSlotIndex[i] == 0) {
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
		
		//윗옷
		if(Type == (int)SlotItemKind.STEAM_KING) {
			// Jackets store only the ID.
			int chk2 = QuestPlayer.JacketSlotIndex.GetLength(0);
			
			for(int i=0;i<chk2;i++) {
				if(QuestPlayer.JacketSlotIndex[i] == 0) {
					QuestPlayer.JacketSlotIndex[i] = ID;
					break;
				}
			}
		}
		
		//타코
		if(Type == (int)SlotItemKind.USE_ITEM) {
			// Use items stack: a slot already holding ID gets its size raised by one; otherwise
			// the first empty slot, tracked in tick, gets the ID with size 1. For example, slots
			// [3, 0, 5] with ID 5 raise size[2]. With no match and no free slot the method
			// returns, and the HP or MP count is left unchanged.
			int tick = -1;
			bool bAddItem = false;
			int useidx = 0;
			int chk2 = QuestPlayer.UseItemSlotIndex.GetLength(0);
			Debug.Log("InvenSaveItem SizeUseItem=" + chk2);
			for(int i=0;i<chk2;i++) {
				
				//첫번째 Free장소를 가을 구한다
				if(QuestPlayer.UseItemSlotIndex[i] == 0 && tick == -1) {
					tick = i;
				}
				
				//현재 셀에 의한 Tick 처리가 액션중이라면 넣어줄 장소는 현용 장소이다
				if(QuestPlayer.UseItemSlotIndex[i] == ID) {
					bAddItem = true;
					useidx = i;
					break;
				}
			}
			
			//슬롯인덱스, 사이즈 추가
			if(!bAddItem) {
				if(tick == -1) return;
				useidx = tick;
				QuestPlayer.UseItemSlotIndex[useidx] = ID;
				QuestPlayer.UseItemSlotSize[useidx] = 1;
			}else{
				QuestPlayer.UseItemSlotSize[useidx]++;
			}
			
			//타입에 따른 슬롯 [HP] [MP]
			int UseItemIndexType = QuestPlayer.UseIteminfo[ID-1].Type;
			if(UseItemIndexType == 1) {
				QuestPlayer.HpCount++;
			}
			if(UseItemIndexType == 2) {
				QuestPlayer.MpCount++;
			}
		}
	}
}
