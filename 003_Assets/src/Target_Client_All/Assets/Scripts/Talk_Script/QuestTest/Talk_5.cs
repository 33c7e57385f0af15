/*
 * Runs one quest-giving NPC, whose NpcID is 2, as a trigger-driven dialogue. OnTriggerEnter and
 * OnTriggerExit open and close a talk session when a Player-tagged collider arrives or leaves, and
 * they also settle item-delivery quests that end at this NPC by calling the source NPC's
 * DeliverQuestComplete or NoDeliverQuestComplete. FixedUpdate swaps to the NPC camera while
 * talking. It also scans QuestPlayer.Questinfo.QuestProgressListID for quests owned by this NPC
 * whose goal counters are met, and it offers the follow-up quest held in QuestNextID. OnGUI reads
 * the resulting fields (bTalk, bTalkProcess, SelectQuestID, bQuestCompleteChk, bQuestCompensation)
 * to pick which panel to draw. Its buttons accept a quest by writing its Flag02–Flag04 parameters
 * into Questinfo, or pay a reward by resetting those parameters, filling inventory, moving the
 * quest from the progress list to the complete list, and saving through SaveLoadFile.
 */
using UnityEngine;
using System;


/// <summary>
/// Unity calls the OnTrigger* methods only when this object or the player has a trigger collider;
/// OnGUI and FixedUpdate run whether or not a session is open, so their work is gated by the flags
/// below.
/// </summary>
public class Talk_5 : MonoBehaviour {

/*	   	Flag=1		   마을(헬자이언트) 몹을 잡아주세요(마을에서)
* 	 	Flag=2		   마을(광부) 몹을 잡아주세요(마을에서)
*	   	Flag=3		   마을(보스) 몹을 잡아주세요(마을에서)
* 		Flag=5 		   던젼 클리어 조건 만족
* 		Flag=6 		   마을(베트남 몹)몹을 잡아주세요(마을에서)
* Flag=7 		   마을(보타리) 몹을 잡아주세요(마을에서)
* Flag=8 		   마을(모이) 몹을 잡아주세요(마을에서)
* Flag=9 		   마을(켈타사우루스) 몹을 잡아주세요(마을에서)
* Flag=10  	   아이템 조합을 하여 오세요.
* Flag=11       마을에서 아이템 전달하기
*/
	private bool Chktests;
	public  Texture	BackTextureClearQuest;		///갈순데이타출력시 배경텍스쳐
	public  Texture	BackSteamTalkFace;		///대화창 배경텍스쳐
	
	/// <summary>
	/// Camera used while talking; FixedUpdate enables it and disables OrgCamera, and every close
	/// path swaps them back.
	/// </summary>
	public  GameObject	CameraTYPE_NPC;
	/// <summary>
	/// Gameplay camera restored when the player leaves, closes a window, accepts a quest or claims
	/// a reward.
	/// </summary>
	public  GameObject	OrgCamera;
	public	float	TexPosX;
	public	float	TexPosY;
	
	public GUIStyle 	OkBtn;
	public GUIStyle 	NoBtn;
	public GUIStyle 	OkNpcBtn;
	
	public AudioClip	BtnSound;					///버튼소리
	
	public Texture		TexItemMoney;				///돈 아이콘
	public Texture		TexItemExp;					///경험치 아이콘
	
	public GUISkin 		FontSkin;					///폰트

	public GameSaveLoad		SaveLoadFile;			///file save
	
	/// <summary>
	/// True while a talk session is open; FixedUpdate reads it to switch cameras and OnGUI reads it
	/// to show the dialogue panels, and the reward window forces it back to false.
	/// </summary>
	public bool bTalk = false ;						///대화여부

	public GameObject	QuestObject;
	public GameObject	QuestComleteObject;
	/// <summary>
	/// Spawn point for the offer and completion marker objects instantiated above the NPC.
	/// </summary>
	public GameObject	QuestPosition;

	/// <summary>
	/// Marker spawned when a follow-up quest is offered; destroyed 0.1 s after the quest is
	/// accepted.
	/// </summary>
	private GameObject	thisQuestObj;		
	/// <summary>
	/// Marker spawned when a quest is detected as complete or a delivery is accepted; destroyed
	/// when the reward is claimed.
	/// </summary>
	private GameObject	thisQuestComleteObj;		
	
	/// <summary>
	/// Set by FixedUpdate when QuestNextID is already in the progress list; OnGUI shows the quest
	/// info window and the default line only while it is false.
	/// </summary>
	private bool bChk = false;						///퀘스트를 이미받았는지 체크
	/// <summary>
	/// Latch that lets FixedUpdate offer a follow-up quest once; reset to false only after a reward
	/// is claimed.
	/// </summary>
	private bool bInitChkQuest = false;				///퀘스트를 이미받았는지 체크  한번더
	
	/// <summary>
	/// Id of the quest waiting for its reward; FixedUpdate skips it so the same completion is not
	/// detected and its marker not re-spawned every fixed step, and it is zeroed after the claim.
	/// </summary>
	private int  CompleteID ;
	/// <summary>
	/// Flag01 type of the completed quest; the reward OK button uses it to choose which Questinfo
	/// tracking fields to reset.
	/// </summary>
	private int  CompleteFlag ;
	
	public  Texture	BackTextureQuest;		///갈순데이타출력시 배경텍스쳐
	public  XmlFileReadWirte	QuestData;			///xml저장
	public  playerInventoryList	QuestPlayer;			///xml저장
	public 	InventoryWin		playerinvens;
	
	private	int	CompensationItemType;
	private	int	CompensationItemID;
	/// <summary>
	/// Reward money, filled when a completion is detected, in DeliverQuestComplete, and also each
	/// OnGUI call while the quest info window previews a quest.
	/// </summary>
	private int CompensationMoney;					///보상
	/// <summary>
	/// Reward experience, filled from the same sources as CompensationMoney.
	/// </summary>
	private int CompensationExp;					///보상	
	
	/// <summary>
	/// Id of the quest currently offered; a nonzero value opens the info window once the intro
	/// pages end, and it returns to 0 after acceptance.
	/// </summary>
	private int SelectQuestID;						///선택한퀘스트
	
	/// <summary>
	/// True once a completion is detected; OnGUI then shows the completion line instead of the
	/// offer panels.
	/// </summary>
	public bool bQuestCompleteChk = false;
	/// <summary>
	/// True while the reward window is open; set by the completion line's OK button, or directly by
	/// DeliverQuestComplete.
	/// </summary>
	public bool bQuestCompensation = false;

	private WordEntity 		SelectWordEntity;		///선택한퀘스트 세부정보
	
	/// <summary>
	/// Index in QuestProgressListID of the quest being rewarded; that slot is zeroed when the
	/// reward is claimed.
	/// </summary>
	private int CompleteListID = 0;

/////////////////////////////////////////////////////이벤트퀘스트	
	public bool bQuestEvent = false;				///이벤트 퀘스트 체크
	/// <summary>
	/// Receives the id of each claimed quest together with bQuestEvent; nothing in this class reads
	/// or clears either of them.
	/// </summary>
	public int EventID;								///이벤트 퀘스트

	/// <summary>
	/// Id of the follow-up quest to offer; FixedUpdate zeroes it when the offer is made, and the
	/// accept button zeroes it again.
	/// </summary>
	public int QuestNextID;							///다음단계의퀘스트 

	public bool bQuestResiveEvent= false;			///Event퀘스트 받을시

	public Texture BgQuestAccepted;
	public Texture BgQuestComplete;

	/// <summary>
	/// Shows the accepted banner after a quest is accepted.
	/// </summary>
	private bool bQuestMarkAccept  = false;
	/// <summary>
	/// Shows the completed banner after a reward is claimed.
	/// </summary>
	private bool bQuestMarkComplete = false;
	public Texture[] NumberIcon;

	/// <summary>
	/// Counts OnGUI calls, not seconds or frames, because Unity can call OnGUI several times per
	/// frame; both banners share this counter.
	/// </summary>
	private int DisplayTime = 0;
	private int DisplayTimeMax = 100;
	/// <summary>
	/// True while the multi-page intro for an offered quest is shown; the info window waits until
	/// it turns false.
	/// </summary>
	private bool bTalkProcess = false;

	//퀘스트 텍스쳐 수정
	public  Texture BgQuest;					// 퀘스트 정보창 기본 텍스쳐
	public  Texture BgChildNextQuest; 			// 퀘스트 요청물품 텍스쳐
	public  Texture BgDengeonPreviewWin;		// 퀘스트 던전 미리보기 창
	public  Texture BgNextQuestinfo;			// 다음 퀘스트  이동 정보 창

	public  GUIStyle BtnChallenge;
	public  GUIStyle BtnQuestNo;
	public  GUIStyle BtnWndClose;
	public  Texture BgBoxCompensation;
	public  Texture BgBoxCompensationText;

	/// <summary>
	/// Positions indexed by NPC id; a delivery quest's Flag02 selects the destination entry.
	/// </summary>
	public  Vector3[] QuestNpcPos;
	public  GameObject QuestSelectNpcEff;
	/// <summary>
	/// Effect spawned over the delivery destination; destroyed when the delivery reward is claimed.
	/// </summary>
	private GameObject InstanceQuestSelectNpcEff;
	/// <summary>
	/// Quest id of the delivery quest accepted here; DeliverQuestComplete looks it up in the
	/// progress list and in QuestData.
	/// </summary>
	public	int	DeliverQuestID;
	/// <summary>
	/// Set while intro pages run and after a reward is claimed, so OnTriggerStay can reopen the
	/// session without the player leaving; it also suppresses the default line.
	/// </summary>
	public	bool	NextQuest = false;
	/// <summary>
	/// Page of the intro dialogue; 0 is the greeting line, and 1–4 select _QuestTalk01–_QuestTalk04
	/// of the current quest entry.
	/// </summary>
	public	int		CurQuestTalkPage = 0;

	public Talk_Filed1 NPC09;
	public Talk_Filed2 NPC10;
	public Talk_so1 NPC05;

	/// <summary>
	/// Matched against each quest's NPCID and against the delivery source and destination ids
	/// stored in Questinfo.
	/// </summary>
	private int NpcID = 2;

	/// <summary>
	/// Korean preview images; Flag01 picks the index, except that delivery quests index by Flag02.
	/// </summary>
	public Texture[] BgQuestinfoShotTex;		// 퀘스트 정보창  샷영상텍스쳐
	/// <summary>
	/// Preview images used when playerinvens.Languages is not 0; indexed the same way as
	/// BgQuestinfoShotTex.
	/// </summary>
	public Texture[] BgQuestinfoShotTex_En;		// 퀘스트 정보창  샷영상텍스쳐 EN

	/// <summary>
	/// Provides MyLevel for the follow-up level check, and receives MyExp rewards.
	/// </summary>
	public	 Health HealthPlayer;
	public  XmlTalkReadWirte XmlTalk;

	/// <summary>
	/// Passed to SaveLoadFile.Save after accepting a quest and after claiming a reward.
	/// </summary>
	public 	int SelectCharicID;

	void Awake()
	{

	}
	
	void start(){
		Chktests = false;
		bTalk = false;
	}
	
	/// <summary>
	/// Opens a session on the first contact after the Chktests latch was cleared, sets the
	/// inventory's bTalkNpc, and restarts the intro at page 0; a delivery that ends here is settled
	/// and closes the session again at once.
	/// </summary>
	void OnTriggerEnter(Collider other){
		if(other.gameObject.tag == "Player" && Chktests == false)
		{
			Chktests = true;
			bTalk = true;
			playerinvens.bTalkNpc = true;
			CurQuestTalkPage = 0;

			// 아이템전달 퀘스트
			if(QuestPlayer.Questinfo.bQuestDeliver == true
			   && QuestPlayer.Questinfo.bQuestResultDeliver == false)
			{
				// Only the delivery's destination NPC settles it; deliveries to other NPCs are
				// left untouched.
				if(QuestPlayer.Questinfo.DecDeliverNpcID == NpcID)
				{
					// Set before notifying the source, because DeliverQuestComplete (as shown in
					// this class) acts only when bQuestResultDeliver is true.
					QuestPlayer.Questinfo.bQuestResultDeliver = true;
					
					if(QuestPlayer.Questinfo.SrcDeliverNpcID == 9)
					{
						NPC09.DeliverQuestComplete();
					}
					else if(QuestPlayer.Questinfo.SrcDeliverNpcID == 10)
					{
						NPC10.DeliverQuestComplete();
					}
					else if(QuestPlayer.Questinfo.SrcDeliverNpcID == 5)
					{
						NPC05.DeliverQuestComplete();
					}
					
					// Closes the session here; the reward flags are set on the source NPC's
					// component by DeliverQuestComplete.
					bTalk = false;
				}
			}
		}	
	}
	/// <summary>
	/// Reopens the session every physics step while the player stays inside the trigger and
	/// NextQuest is true, for example after a reward claim set bTalk false and NextQuest true.
	/// </summary>
	void OnTriggerStay(Collider other){
		if(other.gameObject.tag == "Player" && !bTalk)
		{
			if(NextQuest)
			{
				Chktests = true;
				bTalk = true;
				playerinvens.bTalkNpc = true;
			}
		}
	}
	/// <summary>
	/// Closes the session and clears the latches. If the player delivered here and leaves, the
	/// delivered flag is reverted and the source's NoDeliverQuestComplete is called, so its pending
	/// reward is withdrawn until the player returns.
	/// </summary>
	void OnTriggerExit(Collider other){
		if(other.gameObject.tag == "Player" )
		{
			bTalk = false;
			Chktests = false;
			playerinvens.bTalkNpc = false;
			
			// 아이템전달 퀘스트
			if(QuestPlayer.Questinfo.bQuestDeliver == true
			   && QuestPlayer.Questinfo.bQuestResultDeliver == true)
			{
				// Mirrors the destination check in OnTriggerEnter, so only a delivery settled at
				// this NPC is reverted.
				if(QuestPlayer.Questinfo.DecDeliverNpcID == NpcID)
				{
					QuestPlayer.Questinfo.bQuestResultDeliver = false;
					
					if(QuestPlayer.Questinfo.SrcDeliverNpcID == 9)
					{
						NPC09.NoDeliverQuestComplete();
					}
					else if(QuestPlayer.Questinfo.SrcDeliverNpcID == 10)
					{
						NPC10.NoDeliverQuestComplete();
					}
					else if(QuestPlayer.Questinfo.SrcDeliverNpcID == 5)
					{
						NPC05.NoDeliverQuestComplete();
					}
					
					bTalk = false;
				}
			}
		}	
		// Restores the gameplay camera whenever the NPC camera is active at exit.
		if(CameraTYPE_NPC.GetComponent<Camera>().enabled ==true)
		{
			CameraTYPE_NPC.GetComponent<Camera>().enabled = false;
			OrgCamera.GetComponent<Camera>().enabled = true;
		}
	}
	
	/// <summary>
	/// Withdraws a delivery reward set by DeliverQuestComplete; the check means nothing changes if
	/// the delivered flag was set again before this call.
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
	/// Called on the source NPC once the delivery reaches its destination. It finds
	/// DeliverQuestID's slot in the progress list, loads its reward, and opens the reward window
	/// directly by setting both flags, without the completion line.
	/// </summary>
	public void DeliverQuestComplete()
	{
		if(QuestPlayer.Questinfo.bQuestResultDeliver == true)
		{
			// Linear search over the full array; if the id is absent, FindID stays 0, and that is
			// the slot the claim will zero.
			int CompleteListCount = QuestPlayer.Questinfo.QuestProgressListID.Length;
			int FindID = 0;
			for(int k = 0; k < CompleteListCount; k++)
			{
				if(DeliverQuestID == QuestPlayer.Questinfo.QuestProgressListID[k])
				{
					FindID = k;
					break;
				}
			}
			
			// 찾은 퀘스트의 대한 정보로 보상에대한 정보저장.
			WordEntity FindData = QuestData.GetInfo(DeliverQuestID);
			CompensationItemType = FindData._itemID;
			CompensationItemID = FindData._CompensationItemID;
			CompensationMoney = FindData._Compensation;
			CompensationExp = FindData._Exp;
			
			CompleteListID = FindID;
			// Type 11 makes the claim clear the delivery fields and destroy the destination effect
			// and marker.
			CompleteFlag = 11;
			
			bQuestCompleteChk = true;
			bQuestCompensation = true;
			
			CompleteID = DeliverQuestID;
			
			bTalk = false;
			
		}		
	}
	
	/// <summary>
	/// Switches to the NPC camera and plays its animation once per session; after that, OrgCamera
	/// is disabled, so the check fails until a close path re-enables it.
	/// </summary>
	void FixedUpdate()
	{
		if(bTalk == true)
		{
			// 카메라 부드럽게 변경되게.
			if(OrgCamera.GetComponent<Camera>().enabled == true)
			{
				OrgCamera.GetComponent<Camera>().enabled = false;
				CameraTYPE_NPC.GetComponent<Camera>().enabled = true;

				CameraTYPE_NPC.animation.Play("NpcCAM08");
			}
		}	
		
		// Length is the array capacity, not QuestProgressCount; empty slots hold 0 and are skipped
		// below.
		int CompleteListCount = QuestPlayer.Questinfo.QuestProgressListID.Length;
		
		for(int j = 0; j < CompleteListCount; j ++)
		{
			int ChkData = QuestPlayer.Questinfo.QuestProgressListID[j];
			if(ChkData == 0) continue;
			WordEntity CompleteData = QuestData.GetInfo(ChkData);
			
			// 1. 내가 해당NPC클리어   2.클리어된데이타가 아니다.  3.현재 진행중이다.
			if(CompleteData.NPCID == NpcID)
			{	
				// Only quests owned by this NPC are checked, and the one already awaiting its
				// reward is skipped. The Flag01 tests form two if/else chains, but each successful
				// branch breaks the loop, so at most one completion is recorded per step, from the
				// lowest slot index.
				if(CompleteID != ChkData)
				{
					////////////////////////////////////////
					// 기본지급퀘스트.
					if(CompleteData.Flag01 == 1)
					{
						// 서브퀘 발동 찾고 있는 목표물에 도달.
						if(QuestPlayer.Questinfo.bQuestHelMobKillCount == true &&
						   CompleteData.Flag02 <= QuestPlayer.Questinfo.QuestHelMobKillCount)
						{
							// Kill quests (types 1, 2, 3, 6, 7, 8 and 9) complete when tracking is
							// on and the kill counter reaches Flag02; for example, Flag02 = 10
							// completes at 10 kills, but not at 9.
							CompensationItemType = CompleteData._itemID;
							CompensationItemID = CompleteData._CompensationItemID;
							CompensationMoney = CompleteData._Compensation;
							CompensationExp = CompleteData._Exp;
														
							CompleteListID = j;
							CompleteFlag = 1;
							// The completion marker stays above the NPC until the reward is
							// claimed.
							thisQuestComleteObj = Instantiate(QuestComleteObject, QuestPosition.transform.position, QuestPosition.transform.rotation) as GameObject;
							
							// Only the completion flag is set here; the reward window opens when
							// the player presses OK on the completion line in OnGUI.
							bQuestCompleteChk = true;
							
							CompleteID = ChkData;
							Debug.Log("Coloetesa");
							
							break;
						}
					}
					if(CompleteData.Flag01 == 2)
					{
						// 서브퀘 발동 찾고 있는 목표물에 도달.
						if(QuestPlayer.Questinfo.bQuestOreMobKillCount == true &&
						   CompleteData.Flag02 <= QuestPlayer.Questinfo.QuestOreMobKillCount)
						{
							CompensationItemType = CompleteData._itemID;
							CompensationItemID = CompleteData._CompensationItemID;
							CompensationMoney = CompleteData._Compensation;
							CompensationExp = CompleteData._Exp;
							
							CompleteListID = j;
							CompleteFlag = 2;
							thisQuestComleteObj = Instantiate(QuestComleteObject, QuestPosition.transform.position, QuestPosition.transform.rotation) as GameObject;
							bQuestCompleteChk = true;
							
							CompleteID = ChkData;
							Debug.Log("Coloet111esa");
							
							break;
						}
					}
					if(CompleteData.Flag01 == 3)
					{
						// 서브퀘 발동 찾고 있는 목표물에 도달.
						if(QuestPlayer.Questinfo.bQuestBossHelMobKillCount == true &&
						   CompleteData.Flag02 <= QuestPlayer.Questinfo.QuestBossHelMobKillCount)
						{
							CompensationItemType = CompleteData._itemID;
							CompensationItemID = CompleteData._CompensationItemID;
							CompensationMoney = CompleteData._Compensation;
							CompensationExp = CompleteData._Exp;
							
							CompleteListID = j;
							CompleteFlag = 3;

							thisQuestComleteObj = Instantiate(QuestComleteObject, QuestPosition.transform.position, QuestPosition.transform.rotation) as GameObject;
							bQuestCompleteChk = true;
							
							CompleteID = ChkData;
							Debug.Log("Coloet111esa");
							
							break;
						}
					}
					else if(CompleteData.Flag01 == 6)
					{
						// 서브퀘 발동 찾고 있는 목표물에 도달.
						if(QuestPlayer.Questinfo.bQuestBetMobKillCount == true &&
						   CompleteData.Flag02 <= QuestPlayer.Questinfo.QuestBetMobKillCount)
						{
							CompensationItemType = CompleteData._itemID;
							CompensationItemID = CompleteData._CompensationItemID;
							CompensationMoney = CompleteData._Compensation;
							CompensationExp = CompleteData._Exp;
							
							CompleteListID = j;
							CompleteFlag = 6;
							thisQuestComleteObj = Instantiate(QuestComleteObject, QuestPosition.transform.position, QuestPosition.transform.rotation) as GameObject;
							bQuestCompleteChk = true;
							
							CompleteID = ChkData;
							
							break;
						}
					}
					else if(CompleteData.Flag01 == 7)
					{
						// 서브퀘 발동 찾고 있는 목표물에 도달.
						if(QuestPlayer.Questinfo.bQuestbotdariMobKillCount == true &&
						   CompleteData.Flag02 <= QuestPlayer.Questinfo.QuestbotdariMobKillCount)
						{
							CompensationItemType = CompleteData._itemID;
							CompensationItemID = CompleteData._CompensationItemID;
							CompensationMoney = CompleteData._Compensation;
							CompensationExp = CompleteData._Exp;
							
							CompleteListID = j;
							CompleteFlag = 7;
							thisQuestComleteObj = Instantiate(QuestComleteObject, QuestPosition.transform.position, QuestPosition.transform.rotation) as GameObject;
							bQuestCompleteChk = true;
							
							CompleteID = ChkData;
							
							break;
						}
					}
					else if(CompleteData.Flag01 == 8)
					{
						// 서브퀘 발동 찾고 있는 목표물에 도달.
						if(QuestPlayer.Questinfo.bQuestmoiMobKillCount == true &&
						   CompleteData.Flag02 <= QuestPlayer.Questinfo.QuestmoiMobKillCount)
						{
							CompensationItemType = CompleteData._itemID;
							CompensationItemID = CompleteData._CompensationItemID;
							CompensationMoney = CompleteData._Compensation;
							CompensationExp = CompleteData._Exp;
							
							CompleteListID = j;
							CompleteFlag = 8;
							thisQuestComleteObj = Instantiate(QuestComleteObject, QuestPosition.transform.position, QuestPosition.transform.rotation) as GameObject;
							bQuestCompleteChk = true;
							
							CompleteID = ChkData;
							
							break;
						}
					}
					else if(CompleteData.Flag01 == 9)
					{
						// 서브퀘 발동 찾고 있는 목표물에 도달.
						if(QuestPlayer.Questinfo.bQuestKelterMobKillCount == true &&
						   CompleteData.Flag02 <= QuestPlayer.Questinfo.QuestKelterMobKillCount)
						{
							CompensationItemType = CompleteData._itemID;
							CompensationItemID = CompleteData._CompensationItemID;
							CompensationMoney = CompleteData._Compensation;
							CompensationExp = CompleteData._Exp;
							
							CompleteListID = j;
							CompleteFlag = 9;
							thisQuestComleteObj = Instantiate(QuestComleteObject, QuestPosition.transform.position, QuestPosition.transform.rotation) as GameObject;
							bQuestCompleteChk = true;
							
							CompleteID = ChkData;
							
							break;
						}
					}
					// Combine quests need both the tracking flag set at acceptance and the result
					// flag, which other code sets when the combine succeeds.
					if(CompleteData.Flag01 == 10)
					{
						// 조합시도 완료.
						if(QuestPlayer.Questinfo.bQuestCombinLv == true &&
						   QuestPlayer.Questinfo.bQuestResultCombinLv ==true)
						{
							CompensationItemType = CompleteData._itemID;
							CompensationItemID = CompleteData._CompensationItemID;
							CompensationMoney = CompleteData._Compensation;
							CompensationExp = CompleteData._Exp;
							
							CompleteListID = j;
							CompleteFlag = 10;
							thisQuestComleteObj = Instantiate(QuestComleteObject, QuestPosition.transform.position, QuestPosition.transform.rotation) as GameObject;
							bQuestCompleteChk = true;
							
							CompleteID = ChkData;
							Debug.Log("Coloet111esa");
							
							break;
						}
					}
					else if(CompleteData.Flag01 == 11)
					{
						// 아이템전달 퀘스트
						if(QuestPlayer.Questinfo.bQuestDeliver == true
						   && QuestPlayer.Questinfo.bQuestResultDeliver == true)
						{
							// No marker is spawned for type 11, because one was placed over the
							// destination NPC when the quest was accepted.
							CompensationItemType = CompleteData._itemID;
							CompensationItemID = CompleteData._CompensationItemID;
							CompensationMoney = CompleteData._Compensation;
							CompensationExp = CompleteData._Exp;
														
							CompleteListID = j;
							CompleteFlag = 11;
							
							bQuestCompleteChk = true;
							
							CompleteID = ChkData;
							
							break;
						}
					}
					else if(CompleteData.Flag01 == 12)
					{
						// 아이템판매 퀘스트
						if(QuestPlayer.Questinfo.bQuestSell == true
						   && QuestPlayer.Questinfo.bQuestResultSell == true)
						{
							// Sell, skill-learn and dungeon-clear quests follow the same pattern:
							// the tracking flag is set at acceptance, and the result flag is set
							// elsewhere.
							CompensationItemType = CompleteData._itemID;
							CompensationItemID = CompleteData._CompensationItemID;
							CompensationMoney = CompleteData._Compensation;
							CompensationExp = CompleteData._Exp;
							
							CompleteListID = j;
							CompleteFlag = 12;
							
							thisQuestComleteObj = Instantiate(QuestComleteObject, QuestPosition.transform.position, QuestPosition.transform.rotation) as GameObject;
							bQuestCompleteChk = true;
							
							CompleteID = ChkData;
							
							break;
						}
					}
					else if(CompleteData.Flag01 == 13)
					{
						// 스킬습득 퀘스트
						if(QuestPlayer.Questinfo.bQuestSkillLearn == true
						   && QuestPlayer.Questinfo.bQuestResultSkillLearn == true)
						{
							CompensationItemType = CompleteData._itemID;
							CompensationItemID = CompleteData._CompensationItemID;
							CompensationMoney = CompleteData._Compensation;
							CompensationExp = CompleteData._Exp;

							CompleteListID = j;
							CompleteFlag = 13;

							thisQuestComleteObj = Instantiate(QuestComleteObject, QuestPosition.transform.position, QuestPosition.transform.rotation) as GameObject;
							bQuestCompleteChk = true;
							
							CompleteID = ChkData;
							
							break;
						}
					}
					else if(CompleteData.Flag01 == 5)
					{
						// 던젼클리어 조건
						if(QuestPlayer.Questinfo.bStageClear == true &&
						   QuestPlayer.Questinfo.bResultStageClear == true)
						{
							CompensationItemType = CompleteData._itemID;
							CompensationItemID = CompleteData._CompensationItemID;
							CompensationMoney = CompleteData._Compensation;
							CompensationExp = CompleteData._Exp;
							
							CompleteListID = j;
							CompleteFlag = 5;
							thisQuestComleteObj = Instantiate(QuestComleteObject, QuestPosition.transform.position, QuestPosition.transform.rotation) as GameObject;
							bQuestCompleteChk = true;
							
							CompleteID = ChkData;
							
							break;
						}
					}
					////////////////////////////////////////
					// 아이템 수집 
					else if(CompleteData.Flag01 == 14)
					{
						// 아이템 수집 완료 
						if(QuestPlayer.Questinfo.bQuestItemCollection == true)
						{
							// Collection quests compare against Flag04, not Flag02; for example,
							// Flag04 = 5 completes once QuestItemCollectionCount reaches 5.
							Debug.Log ("bQuestItemCollection-FindData.Flag04"+CompleteData.Flag04+"oo"+QuestPlayer.Questinfo.QuestItemCollectionCount);
							// 서브퀘 발동 찾고 있는 목표물에 도달.
							if(CompleteData.Flag04 <= QuestPlayer.Questinfo.QuestItemCollectionCount)
							{
								CompensationItemType = CompleteData._itemID;
								CompensationItemID = CompleteData._CompensationItemID;
								CompensationMoney = CompleteData._Compensation;
								CompensationExp = CompleteData._Exp;
								
								CompleteListID = j;
								CompleteFlag = 14;
								
								thisQuestComleteObj = Instantiate(QuestComleteObject, QuestPosition.transform.position, QuestPosition.transform.rotation) as GameObject;
								bQuestCompleteChk = true;
								
								CompleteID = ChkData;
								
								break;
							}
						}
					}
					else if(CompleteData.Flag01 == 15)
					{
						// 조합시도 완료.
						if(QuestPlayer.Questinfo.bQuestCombinCryStalLv == true &&
						   QuestPlayer.Questinfo.bQuestResultCrytalCombinLv ==true)
						{
							// Crystal combine quests use their own pair of tracking and result
							// flags, which are reset under CompleteFlag 15 at claim time.
							CompensationItemType = CompleteData._itemID;
							CompensationItemID = CompleteData._CompensationItemID;
							CompensationMoney = CompleteData._Compensation;
							CompensationExp = CompleteData._Exp;
							
							CompleteListID = j;
							CompleteFlag = 15;
							thisQuestComleteObj = Instantiate(QuestComleteObject, QuestPosition.transform.position, QuestPosition.transform.rotation) as GameObject;
							bQuestCompleteChk = true;
							
							CompleteID = ChkData;
							Debug.Log("Coloet111esa");
							
							break;
						}
					}
				}
				}
			}

		// 완료된 퀘스트에대한 다음단계인 퀘스트 처리.
		if(QuestNextID !=0 && bInitChkQuest ==false)
		{
			// The follow-up offer is made only when the player's level is at least Flag05 and the
			// quest belongs to this NPC. If the quest is already in progress, bChk stays true and
			// QuestNextID is kept, so the check repeats every step.
			int TCount = QuestPlayer.Questinfo.QuestProgressListID.Length;
			bChk = false;
			Debug.Log("QuestProgressCount" + TCount);
			
			// 지금 진행중인 퀘스트에 다음단계의 퀘스트가 있는지 체크
			WordEntity FindData = QuestData.GetInfo(QuestNextID);
			float FindQeustNeedLv = FindData.Flag05 ;					///	NPC클리어전 필요료벨.
			if(FindQeustNeedLv <= HealthPlayer.MyLevel)
			{
				if(NpcID == FindData.NPCID)
				{
				for(int K = 0; K < TCount ; K++)
				{	
					if(QuestNextID == QuestPlayer.Questinfo.QuestProgressListID[K])
					{
						Debug.Log ("bChk = true");
						bChk = true;
					}
				}
				
				if(bChk ==false)
				{
					// 진행중 아니면 주어진다.
					bInitChkQuest =true;
					// The latch set just before this stops a second offer; QuestNextID is cleared,
					// and bTalkProcess starts the intro pages at page 0.
					SelectQuestID = QuestNextID;
					thisQuestObj = Instantiate(QuestObject, QuestPosition.transform.position, QuestPosition.transform.rotation) as GameObject;
					QuestNextID = 0;

					bTalkProcess = true;
				}
				}
			}
		}
	
	}
	/// <summary>
	/// Draws in order: the timed banners, the completion line or the offer panels, the reward
	/// window, and the default line. Every branch recomputes from fields on each GUI event, so
	/// button presses change only fields.
	/// </summary>
	void OnGUI()
	{


			// 퀘스트 완료 표시 
			if(bQuestMarkComplete == true)
			{
				// The banner draws while DisplayTime is 0 through 100, which is 101 OnGUI calls,
				// then hides and resets the counter; if both banners are active, each call
				// advances the counter twice.
				if(DisplayTime > DisplayTimeMax)
				{
					bQuestMarkComplete = false;
					DisplayTime = 0;					
				}
				else
				{
					DisplayTime++;
					GUI.DrawTexture(new Rect(Screen.width/2 - 70.1f , Screen.height/2 - 57.94f, 148 , 63), BgQuestComplete);
				}
			}
			// 퀘스트 수락 표시 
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
					GUI.DrawTexture(new Rect(Screen.width/2 - 70.1f , Screen.height/2 - 57.94f, 148 , 63), BgQuestAccepted);
				}
			}

			if(bTalk == true)
			{
				GUI.skin = FontSkin;
				// A completion is waiting; talk entry 15 is shown, and its OK button opens the
				// reward window.
				if(bQuestCompleteChk == true )
				{
					if(bQuestCompensation == false )
					{
						GUI.DrawTexture(new Rect(0, Screen.height/2 + 62, 800 , 183), BackSteamTalkFace);
						GUI.Label (new Rect(240.57f, 378.3f, 600, 240), XmlTalk.GetInfo(15).Talk01); 
						
						if (GUI.Button(new Rect(Screen.width/2 - 400 + 700,Screen.height/2 + 159, 64, 64), "", OkNpcBtn)  == true)
						{
							bQuestCompensation = true;
						}
					}
				}
				else
				{
					// Intro pages: page 0 shows talk entry 16. Each OK loads the quest entry with
					// SetInfo and advances the page. A page is shown while _QuestTalkSize exceeds
					// it, so with a size of 3, pages 0, 1 and 2 appear, and the third click ends
					// the intro and resets the page to 0.
					if(bTalkProcess)
					{
						GUI.DrawTexture(new Rect(0, Screen.height/2 + 62, 800 , 183), BackSteamTalkFace);
						if(CurQuestTalkPage == 0)
						{
							GUI.Label (new Rect(85f, 378.3f, 600, 240),XmlTalk.GetInfo(16).Talk01 );
						}
						
						if (GUI.Button(new Rect(Screen.width/2 - 400 + 700,Screen.height/2 + 159, 64, 64), "", OkNpcBtn)  == true)
						{
							QuestData.SetInfo(SelectQuestID);
							CurQuestTalkPage++;
						}

						if(QuestData._currentWord != null)
						{
							Debug.Log ("TalkCount"+CurQuestTalkPage +"  TalkSize"+QuestData._currentWord._QuestTalkSize);
							if(QuestData._currentWord._QuestTalkSize > CurQuestTalkPage)
							{
								if(CurQuestTalkPage == 1)
								{
									GUI.Label (new Rect(85f, 378.3f, 600, 240),QuestData._currentWord._QuestTalk01 );
								}
								if(CurQuestTalkPage == 2)
								{
									GUI.Label (new Rect(85f, 378.3f, 600, 240),QuestData._currentWord._QuestTalk02 );
								}
								if(CurQuestTalkPage == 3)
								{
									GUI.Label (new Rect(85f, 378.3f, 600, 240),QuestData._currentWord._QuestTalk03 );
								}
								if(CurQuestTalkPage == 4)
								{
									GUI.Label (new Rect(85f, 378.3f, 600, 240),QuestData._currentWord._QuestTalk04 );
								}
							}
							else
							{
								bTalkProcess = false;
								CurQuestTalkPage = 0;
							}
						}

						// Keeps the session reopenable through OnTriggerStay while the intro is
						// running.
						NextQuest = true;
					}
					else
					{
						NextQuest = false;
					}
					// 퀘스트 정보 윈도우 
					if( bChk == false && SelectQuestID != 0  && bTalkProcess == false) 
					{
						// 기본 정보창 .
						GUI.DrawTexture(new Rect(0, 0, 800 , 480), BgQuest);
						// Quest info window, shown while an offer is pending, the intro has ended
						// and the quest is not already in progress; SetInfo refreshes _currentWord
						// on every call.
						GUI.DrawTexture(new Rect(285, 80.67f , 512 , 256), BgChildNextQuest);
						GUI.DrawTexture(new Rect(-31.48f, 80.96f, 512 , 256), BgDengeonPreviewWin);

						QuestData.SetInfo(SelectQuestID);

						GUI.color = Color.yellow;
						GUI.Label (new Rect(Screen.width/2 - 220.72f, Screen.height/2 - 136.61f, 100 , 100), QuestData._currentWord._QuestName);
						GUI.color = Color.white;
						GUI.Label (new Rect(Screen.width/2 + 26.14f, Screen.height/2 - 102.35f, 250 , 100), QuestData._currentWord.QuestInfo);
						CompensationItemID = QuestData._currentWord._CompensationItemID;
						CompensationItemType = QuestData._currentWord.itemID;
						CompensationMoney = QuestData._currentWord._Compensation;
						CompensationExp = QuestData._currentWord._Exp;
						
						SelectWordEntity = QuestData._currentWord;

						// Preview image choice: Flag01 11 uses index Flag02, 12 uses 0, 13 uses 5,
						// 1 uses 6, 2 uses 7, and any other type uses 1.
						if(playerinvens.Languages == 0)        // Kor
						{
							// 슈팅퀘스트.		
							if(SelectWordEntity.Flag01 == 11)
							{
								int TFlagImageID = SelectWordEntity.Flag02;
								GUI.DrawTexture(new Rect(Screen.width/2 - 285.23f, Screen.height/2 - 89.32f, 215 , 165), BgQuestinfoShotTex[TFlagImageID]);
							}
							else if(SelectWordEntity.Flag01 == 12)
							{
								GUI.DrawTexture(new Rect(Screen.width/2 - 285.23f, Screen.height/2 - 89.32f, 215 , 165), BgQuestinfoShotTex[0]);

							}
							else if(SelectWordEntity.Flag01 == 13)
							{
								GUI.DrawTexture(new Rect(Screen.width/2 - 285.23f, Screen.height/2 - 89.32f, 215 , 165), BgQuestinfoShotTex[5]);
							}
							else if(SelectWordEntity.Flag01 == 1)
							{
								GUI.DrawTexture(new Rect(Screen.width/2 - 285.23f, Screen.height/2 - 89.32f, 215 , 165), BgQuestinfoShotTex[6]);
							}
							else if(SelectWordEntity.Flag01 == 2)
							{
								GUI.DrawTexture(new Rect(Screen.width/2 - 285.23f, Screen.height/2 - 89.32f, 215 , 165), BgQuestinfoShotTex[7]);
							}
							else
							{
								GUI.DrawTexture(new Rect(Screen.width/2 - 285.23f, Screen.height/2 - 89.32f, 215 , 165), BgQuestinfoShotTex[1]);
							}
						}
						else
						{
							// 슈팅퀘스트.		
							if(SelectWordEntity.Flag01 == 11)
							{
								int TFlagImageID = SelectWordEntity.Flag02;
								GUI.DrawTexture(new Rect(Screen.width/2 - 285.23f, Screen.height/2 - 89.32f, 215 , 165), BgQuestinfoShotTex_En[TFlagImageID]);
							}
							else if(SelectWordEntity.Flag01 == 12)
							{
								GUI.DrawTexture(new Rect(Screen.width/2 - 285.23f, Screen.height/2 - 89.32f, 215 , 165), BgQuestinfoShotTex_En[0]);
								
							}
							else if(SelectWordEntity.Flag01 == 13)
							{
								GUI.DrawTexture(new Rect(Screen.width/2 - 285.23f, Screen.height/2 - 89.32f, 215 , 165), BgQuestinfoShotTex_En[5]);
							}
							else if(SelectWordEntity.Flag01 == 1)
							{
								GUI.DrawTexture(new Rect(Screen.width/2 - 285.23f, Screen.height/2 - 89.32f, 215 , 165), BgQuestinfoShotTex_En[6]);
							}
							else if(SelectWordEntity.Flag01 == 2)
							{
								GUI.DrawTexture(new Rect(Screen.width/2 - 285.23f, Screen.height/2 - 89.32f, 215 , 165), BgQuestinfoShotTex_En[7]);
							}
							else
							{
								GUI.DrawTexture(new Rect(Screen.width/2 - 285.23f, Screen.height/2 - 89.32f, 215 , 165), BgQuestinfoShotTex_En[1]);
							}
						}

						// 보상물품 아이콘
						if(CompensationItemType == 10)
						{
						// Item ids are 1-based, so CompensationItemID - 1 indexes the definition
						// tables; types other than 10, 11 and 1 show no item icon.
						GUI.DrawTexture(new Rect(Screen.width/2 + 24.42f, Screen.height/2 + 8.67f , 64 , 64), playerinvens.ItemInvenIconSlot[QuestPlayer.WeaponItemInfo[CompensationItemID-1].IconIndex]);
						}
						if(CompensationItemType == 11)
						{
						GUI.DrawTexture(new Rect(Screen.width/2 + 24.42f, Screen.height/2 + 8.67f , 64 , 64), 		playerinvens.ItemInvenJacketIconSlot[QuestPlayer.SteamTongItem1[CompensationItemID-1].Iconid]);
						}
						if(CompensationItemType == 1)
						{
						GUI.DrawTexture(new Rect(Screen.width/2 + 24.42f, Screen.height/2 + 8.67f , 64 , 64), 		playerinvens.ItemInvenUseItemIconSlot[QuestPlayer.UseIteminfo[CompensationItemID-1].Iconid]);
						}
						
						// 보상 .
						GUI.DrawTexture(new Rect(Screen.width/2 + 126.4f, Screen.height/2 + 19.36f, 32, 32), TexItemMoney);
						GUI.color = Color.yellow;
						GUI.Label (new Rect(Screen.width/2 + 129.83f, Screen.height/2 + 52.75f, 150, 30), ""+CompensationMoney);
						GUI.color = Color.white;
						GUI.Label (new Rect(Screen.width/2 + 216.65f, Screen.height/2 + 28.72f, 150, 30), "Exp");
						GUI.Label (new Rect(Screen.width/2 + 220.65f, Screen.height/2 + 53.95f, 150, 30), ""+CompensationExp);
						
						// Declining closes the session but keeps SelectQuestID, so the same offer
						// is shown the next time the player talks.
						if(GUI.Button(new Rect(Screen.width/2 - 20, Screen.height/2 + 118.05f, 128, 64), "",  BtnQuestNo)  == true)
						{
							bTalk = false;
							Chktests = false;
							if(CameraTYPE_NPC.GetComponent<Camera>().enabled ==true)
							{
								CameraTYPE_NPC.GetComponent<Camera>().enabled = false;
								OrgCamera.GetComponent<Camera>().enabled = true;
							}
							// 보상 닫기
						}

						// 윈도우 닫기 버튼
						if(GUI.Button(new Rect(Screen.width/2 + 280, Screen.height/2 + 145.63f, 32, 32), "",  BtnWndClose)  == true)
						{
							bTalk = false;
							Chktests = false;
							if(CameraTYPE_NPC.GetComponent<Camera>().enabled ==true)
							{
								CameraTYPE_NPC.GetComponent<Camera>().enabled = false;
								OrgCamera.GetComponent<Camera>().enabled = true;
							}
							// 보상 닫기
						}
						
						// Accepting stores the quest's Flag02–Flag04 in Questinfo, inserts the
						// quest into the progress list, shows the accepted banner, saves, and
						// closes the session.
						if(GUI.Button(new Rect(Screen.width/2 - 152.96f, Screen.height/2 + 118.05f, 128, 64), "", BtnChallenge)  == true )
						{
							Destroy(thisQuestObj,0.1f);
							QuestNextID = 0;
							// 버튼 클릭음, 임시로 카메라에 오디오.
							if (audio && BtnSound) 
							{
								audio.clip = BtnSound;
								audio.volume = 0.6f;
								audio.Play();
							}
							
							
							// Kill quests store Flag03 and Flag04 as stage and dungeon; the kill
							// target Flag02 is read back from the quest data in FixedUpdate.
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
							
							// The result flag is cleared so that only a clear earned after
							// acceptance completes the quest.
							if(SelectWordEntity.Flag01 == 5)
							{
								QuestPlayer.Questinfo.bStageClear = true;
								QuestPlayer.Questinfo.bResultStageClear = false;
								QuestPlayer.Questinfo.StageClearID = SelectWordEntity.Flag02;
								QuestPlayer.Questinfo.StageClearLv = SelectWordEntity.Flag03;
								QuestPlayer.Questinfo.StageClearRebirth = SelectWordEntity.Flag04;
								Debug.Log("Questinfo"+QuestPlayer.Questinfo.StageClearID + QuestPlayer.Questinfo.StageClearLv);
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
							
							int DeliverIDNpcID = 0;
							
							if(SelectWordEntity.Flag01 == 10)
							{
								// 조합 퀘스트
								QuestPlayer.Questinfo.bQuestCombinLv = true;
								QuestPlayer.Questinfo.QuestCombinLvType = SelectWordEntity.Flag02;
								QuestPlayer.Questinfo.QuestCombinLvItem = SelectWordEntity.Flag03;
							}
							// The destination comes from Flag02 and the source is this NPC; the
							// effect spawns at QuestNpcPos[Flag02], and the marker spawns at the
							// same point raised by 1.8 on y.
							if(SelectWordEntity.Flag01 == 11)
							{
								// 아이템전달 퀘스트
								QuestPlayer.Questinfo.bQuestDeliver = true;
								DeliverQuestID = SelectQuestID;
								QuestPlayer.Questinfo.DecDeliverNpcID = SelectWordEntity.Flag02;
								QuestPlayer.Questinfo.SrcDeliverNpcID = NpcID;

								DeliverIDNpcID = SelectWordEntity.Flag02;
								if(DeliverIDNpcID != 0)
								{
									Vector3 TPos = QuestNpcPos[DeliverIDNpcID];
									TPos.y = TPos.y + 1.8f;
									InstanceQuestSelectNpcEff = Instantiate(QuestSelectNpcEff, QuestNpcPos[DeliverIDNpcID], QuestSelectNpcEff.transform.rotation) as GameObject;
									thisQuestComleteObj = Instantiate(QuestComleteObject, TPos, QuestPosition.transform.rotation) as GameObject;

								}
							}
							if(SelectWordEntity.Flag01 == 12)
							{
								// 아이템판매 퀘스트
								QuestPlayer.Questinfo.bQuestSell = true;
								QuestPlayer.Questinfo.QuestSellId = SelectWordEntity.Flag02;
								QuestPlayer.Questinfo.QuestSellType = SelectWordEntity.Flag03;
							}
							if(SelectWordEntity.Flag01 == 13)
							{
								// 스킬습득 퀘스트
								QuestPlayer.Questinfo.bQuestSkillLearn = true;
							}
							if(SelectWordEntity.Flag01 == 14)
							{
								// 아이템 수집 
								Debug.Log("bQuestItemCollection");
								QuestPlayer.Questinfo.bQuestItemCollection = true;
								QuestPlayer.Questinfo.QuestDropMob = SelectWordEntity.Flag02;
								QuestPlayer.Questinfo.QuestItemCollectionID = SelectWordEntity.Flag03;
							}
							if(SelectWordEntity.Flag01 == 15)
							{
								// 수정 조합 퀘스트
								QuestPlayer.Questinfo.bQuestCombinCryStalLv = true;
								QuestPlayer.Questinfo.QuestCombinCryStalLvType = SelectWordEntity.Flag02;
								QuestPlayer.Questinfo.QuestCombinCryStalLvItem = SelectWordEntity.Flag03;
							}
							
							// 퀘스트 수락시 Progress 리스트에 추가.
							if(QuestPlayer.Questinfo.QuestProgressCount == 0)
							{
								// Insertion keeps QuestProgressCount equal to the number of filled
								// slots. First it scans the first Count slots for a 0 gap left by
								// a claim; if none is found, it appends at index Count. For
								// example, [7,0,9] with Count 2 fills slot 1, while [7,9,0] with
								// Count 2 appends at slot 2.
								QuestPlayer.Questinfo.QuestProgressListID[0] = SelectQuestID;
								QuestPlayer.Questinfo.QuestProgressCount += 1;
							}
							else
							{
								int TProgressQuestCount = QuestPlayer.Questinfo.QuestProgressCount;
								bool bInsert = false;
								for(int i = 0; i < TProgressQuestCount; i++)
								{
									if(QuestPlayer.Questinfo.QuestProgressListID[i] == 0)
									{
										QuestPlayer.Questinfo.QuestProgressListID[i] = SelectQuestID;
										bInsert = true;
										QuestPlayer.Questinfo.QuestProgressCount++; 
										break;
									}
								}
								if(bInsert != true)
								{
									QuestPlayer.Questinfo.QuestProgressListID[QuestPlayer.Questinfo.QuestProgressCount] = SelectQuestID;
									QuestPlayer.Questinfo.QuestProgressCount += 1;
								}
							}
							
							// 퀘스트 정보가 나타남.
							bQuestMarkAccept = true;

							// Saves right away, so the accepted quest and its tracking fields
							// persist.
							SaveLoadFile.Save(SelectCharicID);
							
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
			
			// The reward window is drawn whenever bQuestCompensation is set, even outside a
			// session. It forces bTalk false on each call, and it sets the inventory's
			// QuestCompensationNoDisplay while it is open.
			if(bQuestCompensation == true)
			{
				bTalk = false;
				playerinvens.QuestCompensationNoDisplay =true;
				GUI.skin = FontSkin;

				GUI.DrawTexture(new Rect(Screen.width/2 - 226.76f, Screen.height/2 - 264.9f, 512 , 512), BgBoxCompensation);
				GUI.DrawTexture(new Rect(Screen.width/2 - 225, Screen.height/2 - 160, 512 , 256), BgBoxCompensationText);

				// TCount holds the quest id stored in the completed slot; the slot is still
				// filled, because it is zeroed only when OK is pressed.
				int TCount = QuestPlayer.Questinfo.QuestProgressListID[CompleteListID];
				WordEntity FindData = QuestData.GetInfo(TCount);
				GUI.Label (new Rect(Screen.width/2 - 100.5f, Screen.height/2 - 82.65f, 260 , 410), FindData.QuestInfo);	

				GUI.color = Color.yellow;
				GUI.Label (new Rect(Screen.width/2 + 78.2f, Screen.height/2 + 26, 500, 140), ""+CompensationMoney);					
				GUI.color = Color.white;
				GUI.Label (new Rect(Screen.width/2 + 6.2f, Screen.height/2, 150, 30), "Exp    :         "+CompensationExp);	

				if(CompensationItemType == 10)
				{
					GUI.DrawTexture(new Rect(Screen.width/2 - 85.96f, Screen.height/2 - 10.15f, 64 , 64), playerinvens.ItemInvenIconSlot[QuestPlayer.WeaponItemInfo[CompensationItemID-1].IconIndex]);
				}
				if(CompensationItemType == 11)
				{
					GUI.DrawTexture(new Rect(Screen.width/2 - 85.96f, Screen.height/2 - 10.15f , 64 , 64), playerinvens.ItemInvenJacketIconSlot[QuestPlayer.SteamTongItem1[CompensationItemID-1].Iconid]);
				}
				if(CompensationItemType == 1)
				{
					GUI.DrawTexture(new Rect(Screen.width/2 - 85.96f, Screen.height/2 - 10.15f, 64, 64), playerinvens.ItemInvenUseItemIconSlot[QuestPlayer.UseIteminfo[CompensationItemID-1].Iconid]);
				}

				// Claiming resets the type's tracking fields, grants the item, money and exp,
				// moves the quest to the complete list, saves, and re-arms the follow-up offer by
				// clearing bInitChkQuest.
				if(GUI.Button(new Rect(Screen.width/2 - 27.37f, Screen.height/2 + 85.48f, 127 , 50), "",  OkBtn)  == true )
				{
					bQuestCompensation = false;
					bQuestCompleteChk = false;
					playerinvens.QuestCompensationNoDisplay =false;

					if(thisQuestComleteObj !=  null)
					{
						Destroy(thisQuestComleteObj);
					}

					NextQuest = true;

					// Zeroing the counters and flags lets a later quest of the same type start
					// from 0 instead of completing at once.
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
						QuestPlayer.Questinfo.bQuestResultSell = false;
						QuestPlayer.Questinfo.QuestSellId = 0;
						QuestPlayer.Questinfo.QuestSellType = 0;
					}
					if(CompleteFlag == 13)
					{
						QuestPlayer.Questinfo.bQuestSkillLearn = false;
						QuestPlayer.Questinfo.bQuestResultSkillLearn = false;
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

					// Receives the reward type and id captured at detection time, or the preview
					// values if the info window overwrote them in between.
					InvenSaveItem(CompensationItemType,CompensationItemID);
	
					QuestPlayer.GameMoney= QuestPlayer.GameMoney + CompensationMoney;
					HealthPlayer.MyExp = HealthPlayer.MyExp + CompensationExp;
					// 퀘스트 보상받음 체크.
					// 진행중인 퀘스트테이블에서 삭제 완료된 퀘스트테이블에 추가.
					QuestPlayer.Questinfo.QuestProgressCount -= 1;
					// Zeroing the slot leaves a gap that the accept code refills before it
					// appends.
					QuestPlayer.Questinfo.QuestProgressListID[CompleteListID] = 0;
					
					// Appends at QuestCompleteCount, so the complete list stays packed in claim
					// order.
					QuestPlayer.Questinfo.QuestCompleteListID[QuestPlayer.Questinfo.QuestCompleteCount] = CompleteID; 
					QuestPlayer.Questinfo.QuestCompleteCount++;
					
					SaveLoadFile.Save(SelectCharicID);
					
					// 이벤트 실행
					bQuestEvent = true;
					// Pairs with bQuestEvent so other code can react to the quest just claimed;
					// CompleteID is cleared after this copy.
					EventID = CompleteID;

					CompleteID = 0;
					
					// 초기화
					CompleteFlag = 0;
					bQuestMarkComplete = true;
					bInitChkQuest = false;

					if(CameraTYPE_NPC.GetComponent<Camera>().enabled ==true)
					{
						CameraTYPE_NPC.GetComponent<Camera>().enabled = false;
						OrgCamera.GetComponent<Camera>().enabled = true;
					}
				}
			}

			// 주변에 퀘스트가 넘아오지 않았을때 처리---대사 처리.
			if(bQuestCompensation == false)
			{
				// Default line (talk entry 17), shown only when there is no reward, completion,
				// offer or intro; its OK button closes the session.
				if(bQuestCompleteChk == false)
				{
					if(bChk == false)
					{
						if(SelectQuestID == 0)
						{
							if(bTalk == true && NextQuest == false)
							{
								GUI.DrawTexture(new Rect(0, 61.88f+Screen.height/2 , 800 , 183), BackTextureQuest);
								GUI.Label (new Rect(74.68f, 380.82f, 600, 240), XmlTalk.GetInfo(17).Talk01); 					
								
								if (GUI.Button(new Rect(Screen.width/2 - 400 + 700, 159+Screen.height/2, 64, 64), "", OkNpcBtn)  == true )
								{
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
			}

		}

	// 보상 아이템 인벤으로
	void InvenSaveItem(int Type, int ID)
	{
		///무기.
		if(Type == 10)
		{
			// Slot arrays use 0 for an empty slot. Weapons and jackets take the first empty slot,
			// and weapon stats are copied from WeaponItemInfo[ID-1]; when every slot is full, the
			// item is not added.
			int ArraySize = QuestPlayer.ItemSlotIndex.GetLength(0); 
			for(int i = 0; i < ArraySize; i ++)
			{
				if(QuestPlayer.ItemSlotIndex[i] == 0)
				{
					QuestPlayer.ItemSlotIndex[i] = ID;
					// 정보 바로 저장해줌.
					QuestPlayer.PlayerWeaponItemInfo[i].BulletCount = QuestPlayer.WeaponItemInfo[ID-1].BulletCount;
					QuestPlayer.PlayerWeaponItemInfo[i].BulletDist = QuestPlayer.WeaponItemInfo[ID-1].BulletDist;
					QuestPlayer.PlayerWeaponItemInfo[i].BulletLifeTime = QuestPlayer.WeaponItemInfo[ID-1].BulletLifeTime;
					QuestPlayer.PlayerWeaponItemInfo[i].BulletSpeed = QuestPlayer.WeaponItemInfo[ID-1].BulletSpeed;
					QuestPlayer.PlayerWeaponItemInfo[i].CombinLev = QuestPlayer.WeaponItemInfo[ID-1].CombinLev;
					QuestPlayer.PlayerWeaponItemInfo[i].Damage = QuestPlayer.WeaponItemInfo[ID-1].Damage;
					QuestPlayer.PlayerWeaponItemInfo[i].IconIndex =  QuestPlayer.WeaponItemInfo[ID-1].IconIndex;
					QuestPlayer.PlayerWeaponItemInfo[i].Level = QuestPlayer.WeaponItemInfo[ID-1].Level;
					QuestPlayer.PlayerWeaponItemInfo[i].Money = QuestPlayer.WeaponItemInfo[ID-1].Money;
					QuestPlayer.PlayerWeaponItemInfo[i].ReLoad = QuestPlayer.WeaponItemInfo[ID-1].ReLoad;
					QuestPlayer.PlayerWeaponItemInfo[i].Name = QuestPlayer.WeaponItemInfo[ID-1].Name;
					break;
				}
			}	
		}

		// Jackets store only the id; there is no per-slot stats table.
		if(Type == 11)
		{
			int ArraySize = QuestPlayer.JacketSlotIndex.GetLength(0); 
			for(int i = 0; i < ArraySize; i ++)
			{
				if(QuestPlayer.JacketSlotIndex[i] == 0)
				{
					QuestPlayer.JacketSlotIndex[i] = ID;
					break;
				}
			}
		}

		if(Type == 1)
		{
			// Use items stack: the scan records the first empty slot and stops at an existing
			// stack of the same id. For example, with slots [3,0,5], ID 5 raises the size at slot
			// 2, while ID 4 goes to slot 1 with size 1.
			int ArraySize = QuestPlayer.UseItemSlotIndex.GetLength(0); 
			int ArrayUseItemIndex = -1;
			bool bFind= false;
			int FindIndex = 0 ;

			Debug.Log("InvenSaveItem SizeUseItem=" +ArraySize);

			for(int i = 0; i < ArraySize; i ++)
			{
				if(QuestPlayer.UseItemSlotIndex[i] == 0 && ArrayUseItemIndex == -1)
				{
					ArrayUseItemIndex = i;
				}
				if(QuestPlayer.UseItemSlotIndex[i] == ID)
				{
					bFind = true;
					FindIndex = i;
					break;
				}
			}
			
			// There is no existing stack and no empty slot, so the item and the Hp/Mp counters
			// below are left unchanged.
			if(bFind == false && ArrayUseItemIndex == -1)
			{
				return;
			}
			if(bFind == false)
			{
				 FindIndex = ArrayUseItemIndex;
				 QuestPlayer.UseItemSlotIndex[FindIndex] = ID;
				 QuestPlayer.UseItemSlotSize[FindIndex] = 1;
			}
			else
			{
				QuestPlayer.UseItemSlotSize[FindIndex]++; 
			}
			// 소모품은 갯수처리중요.
			int ItemType =QuestPlayer.UseIteminfo[ID-1].Type;
			// Use item Type 1 also raises HpCount and Type 2 raises MpCount, keeping these totals
			// in step with the slots.
			if(ItemType == 1)
			{
				QuestPlayer.HpCount += 1;
			}
			if(ItemType == 2)
			{
				QuestPlayer.MpCount += 1;
			}
		}
	}
}
