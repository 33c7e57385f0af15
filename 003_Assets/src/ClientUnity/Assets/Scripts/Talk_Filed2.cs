/*
 * Runs one quest-giving NPC whose id is held in NpcID. The trigger callbacks open a dialogue when
 * the player walks in, hold the player in place while it lasts, and check delivery quests that end
 * at this NPC. FixedUpdate switches to the NPC camera, scans the player's progress list for a
 * quest from this NPC whose condition is now met, and decides whether the quest in QuestNextID can
 * be offered. OnGUI turns that shared state into the talk pages, the offer window and the reward
 * window. Accepting or confirming a reward writes to QuestPlayer.Questinfo, the inventory, money
 * and experience, then saves through SaveLoadFile.
 */
using UnityEngine;
using System.Xml;

/// <summary>
/// 퀘스트를 주는 캐릭에 대한 Script
/// </summary>
/// 

public class Talk_Filed2 : MonoBehaviour
{
    /// <summary>
    /// Guards OnTriggerEnter so its setup runs once per visit. OnTriggerExit clears it, and so do
    /// the No and Close buttons of the offer window.
    /// </summary>
    bool Chktests;
    

     public Texture BackTextureClearQuest;//퀘스트 완료 보상시 말하는 Texture;

     public Texture BackSteamTalkFace;//퀘스트 완료시 말하는 Texture;

     public GameObject CameraTYPE_NPC;//Npc대화시 보여주는 카메라;
     public GameObject OrgCamera;//플레이어의 기본 카메라

    

     public float TexPosX;
     public float TexPosY;

     public GUIStyle OkBtn;//보상주는 창에서 확인 버튼에 대한 스타일
     public GUIStyle NoBtn;
     public GUIStyle OkNpcBtn;//npc 대화창에서 사용되는 확인버튼
     public AudioClip BtnSound;//버튼 클릭시 나는 소리

     public Texture TexItemMoney;//Money Texture;

     public Texture TexItemExp;

     public GUISkin FontSkin;//wordTalk시 사용
     public GameSaveLoad SaveLoadFile;

    
     /// <summary>
     /// FixedUpdate reads this to switch to the NPC camera, OnTriggerStay reads it to pin the
     /// player, and OnGUI reads it to decide whether any talk window is drawn. Many paths set it
     /// back to false, including drawing the reward window.
     /// </summary>
     public bool bTalk = false;//Npc의 대화창이 열려있는지 체크;

     public GameObject QuestObject;//퀘스트를 받을수 있는 조건이 되었을때 NPC의 Npc말풍선 딸려다니게 하기위해서
     public GameObject QuestComleteObject;//NPC의 퀘스트 완료 말풍선 딸려다니게 하기위해서
     public GameObject QuestPosition;
     /// <summary>
     /// Spawned at QuestPosition when FixedUpdate prepares an offer. It is destroyed 0.1 seconds
     /// after the Challenge button is pressed.
     /// </summary>
     private GameObject thisQuestObj;//qUESTOBJECT의 실체
     /// <summary>
     /// Assigned whenever FixedUpdate detects a finished quest (except delivery) and when a
     /// delivery quest is accepted, where it is placed at the target NPC. Confirming the reward
     /// destroys it if it is still set.
     /// </summary>
     private GameObject thisQuestComleteObj;//QUESTCOMPLETEOBJECT의 실체 

     /// <summary>
     /// Recomputed by the offer check in FixedUpdate. It is true when QuestNextID is already in the
     /// progress list, and then it hides both the offer window and the default talk in OnGUI.
     /// </summary>
     private bool bChk;//퀘스트를 이미 받았는지 체크
     /// <summary>
     /// Once an offer has been prepared this is true, which stops the QuestNextID check in
     /// FixedUpdate from running again. Confirming a reward sets it back to false.
     /// </summary>
     private bool bInitChkQuest;//퀘스트의 완료를 판단하는 함수에서 조건이 하나라도 참이면 퀘스트 완료시키지 않는다.
    
     /// <summary>
     /// FixedUpdate skips the progress entry equal to this id, so a quest already detected as
     /// finished is not picked up again on every physics step. It returns to 0 when the reward is
     /// confirmed.
     /// </summary>
     private int CompleteID;//완료된 퀘스트 id;
     /// <summary>
     /// Holds the Flag01 type of the finished quest. The reward OK button uses it to choose which
     /// Questinfo counters to reset. It is set to 0 after confirmation.
     /// </summary>
     private int CompleteFlag;//완료된 퀘스트의 조건 

     public Texture BackTextureQuest;

     public XmlFileReadWirte QuestData;//퀘스트 xml에 대한 읽기 쓰기 구조체;
     public playerInventoryList QuestPlayer;//플레이어의 인벤토리 정보
     public InventoryWin playerinvens;
    

     /// <summary>
     /// The four Compensation fields are written when a completion is detected and again on every
     /// OnGUI call that draws the offer window. They always show whichever source wrote to them
     /// last.
     /// </summary>
     private int CompensationItemType;//완료보상 아이템 타입
     private int CompensationItemID;//완료보상 아이템에 ID
     private int CompensationMoney;//완료보상으로 지급되는 돈
     private int CompensationExp;//완료보상으로 지급되는 경험치;

     /// <summary>
     /// The quest currently offered by this NPC, with 0 meaning no offer. It is set by the offer
     /// check and cleared when the quest is accepted.
     /// </summary>
     private int SelectQuestID;//퀘스트리스트창에서 선택된 리스트에 id

     /// <summary>
     /// A completion is pending. Set together with CompleteID in FixedUpdate and in
     /// DeliverQuestComplete, and cleared by the reward OK button or by NoDeliverQuestComplete.
     /// </summary>
     public bool bQuestCompleteChk;//퀘스트 완료할수 있는지 체크하는 함수
     /// <summary>
     /// When true, the reward window is drawn. The normal order is: completion detected, then the
     /// OK button on talk entry 15 sets this, then the reward OK clears both this and
     /// bQuestCompleteChk. DeliverQuestComplete sets both at once and skips the talk page.
     /// </summary>
     public bool bQuestCompensation;//보상에 대한 그림 활성화 시키기 위해서

     /// <summary>
     /// The quest entry shown in the offer window. When the player accepts, its Flag01 picks the
     /// quest type and its Flag02–Flag04 are copied into Questinfo.
     /// </summary>
     private WordEntity SelectWordEntity;

     /// <summary>
     /// The index into QuestProgressListID of the finished quest. The reward window reads that slot
     /// to show the quest text, and confirming the reward sets the slot to 0.
     /// </summary>
     private int CompleteListID;

     /// <summary>
     /// Confirming a reward sets this to true and sets EventID to the finished quest id. This class
     /// never clears either of them.
     /// </summary>
     public bool bQuestEvent;//때어놓는 이벤트 하기위해서 존재하는 변수 
     public int EventID;

     /// <summary>
     /// The quest id this NPC should try to offer; 0 turns the offer check off. It is set to 0 when
     /// an offer is prepared and again on accept.
     /// </summary>
     public int QuestNextID;//다음 퀘스트 id;

     public bool bQuestResiveEvent;//때어놓는 이벤트 하기위해서 존재하는 변수 

     public Texture BgQuestAccepted;
     public Texture BgQuestComplete;

     /// <summary>
     /// The accepted and completed banners share DisplayTime. It goes up once per OnGUI call, not
     /// per second. Starting from 0 with DisplayTimeMax 100, the banner is drawn on 101 calls and
     /// the 102nd call hides it and resets the count.
     /// </summary>
     private bool bQuestMarkAccept;//퀘스트 받았을때
     private bool bQuestMarkComplete;//퀘스트 완료시

     public Texture[] NumberIcon;//숫자 이미지 저장되어 있는 곳

     private int DisplayTime = 0;//보여지는 시간
     private int DisplayTimeMax = 100;//최대 보여지는 시간

     /// <summary>
     /// True while the intro pages are shown before the offer window. Set when an offer is prepared
     /// and cleared when the pages run out.
     /// </summary>
     private bool bTalkProcess;//퀘스트 받을 때 대화화면 제일 처음에 나오는 처리

     public Texture BgQuest;//퀘스트창을 출력시키기위해서
     public Texture BgChildNextQuest;
     public Texture BgDengeonPreviewWin;
     public Texture BgNextQuestinfo;

     public GUIStyle BtnChallenge;
     public GUIStyle BtnQuestNo;
     public GUIStyle BtnWndClose;

     public Texture BgBoxCompensation;
     public Texture BgBoxCompensationText;

     /// <summary>
     /// Indexed by the delivery target NPC id taken from Flag02. Index 0 is never used for
     /// placement, because 0 means there is no target.
     /// </summary>
     public Vector3[] QuestNpcPos;
     public GameObject QuestSelectNpcEff;
     private GameObject InstanceQuestSelectNpcEff;
     /// <summary>
     /// Set to the id of an accepted delivery quest. DeliverQuestComplete looks up its rewards and
     /// its progress slot by this id.
     /// </summary>
     public int DeliverQuestID;

     /// <summary>
     /// True while the intro pages are active and right after a reward is confirmed. OnTriggerStay
     /// then reopens the dialogue without a new enter event. It also blocks the default talk entry
     /// 25 in OnGUI.
     /// </summary>
     public bool NextQuest = false;

     /// <summary>
     /// Page 0 shows talk entry 19, and pages 1 to 4 show the quest's own talk lines. It goes back
     /// to 0 when it reaches the quest's _QuestTalkSize.
     /// </summary>
     public int CurQuestTalkPage = 0;//현재 대화 페이지
     //[-----------------퀘스트 인벤토리에서 컴플릿-------------------------------]
     public Talk_Filed1 NPC09;

     //[=================================퀘스트 팝업=========================================]
     public Texture[] BgQuestinfoShotTex;//퀘스트 조건 타입에 따라 다르게 보여지는 그림 
     /// <summary>
     /// Besides MyLevel, this class also uses its NoAttack flag while talking and adds reward
     /// experience to MyExp.
     /// </summary>
     public Health HealthPlayer;//flag5에 대한 비교 플레이어의 자신의 레벨
     public XmlTalkReadWirte XmlTalk;
     /// <summary>
     /// Compared with quest NPCID in the offer check and with the delivery source and target ids.
     /// It is also written as SrcDeliverNpcID when a delivery quest is accepted here.
     /// </summary>
     private int NpcID = 10;
     public int SelectCharicID;//저장할때 현재 선택한 캐릭터의 Xml 파일 이름에 추가되기 위해서
     /// <summary>
     /// Captured when the player enters and written back on every OnTriggerStay while bTalk is
     /// true, so the player cannot move during the dialogue.
     /// </summary>
     public Vector3 DeadPlayerTransPos;
     public Quaternion DeadPlayerTransRot;
     public GameObject PlayerTrans;
     // Use this for initialization
     void Awake()
     {
    
     }
     void start()
     {
         Chktests = false;
         bTalk = false;       
     }
    //범위에 들어왔을 때 호출
     void OnTriggerEnter(Collider other)
     {//Npc는 대화시작! 
         // Only the Player tag starts a dialogue. Chktests keeps repeated enter events from
         // capturing the pose again.
         if (other.gameObject.tag == "Player" && !Chktests)
         {
             Chktests = true;
             bTalk = true;
             playerinvens.bTalkNpc = true;
             // Blocks player attacks while talking. OnTriggerExit lifts the block.
             HealthPlayer.NoAttack = true;

             // Saves the pose that OnTriggerStay keeps reapplying during the talk.
             DeadPlayerTransPos = PlayerTrans.transform.position;
             DeadPlayerTransRot = PlayerTrans.transform.rotation;

             // Arrival check for a delivery: the player carries a delivery whose target is this
             // NPC and it has not been marked yet. The result flag is set, the source NPC is
             // notified when it is NPC 9, and bTalk is cleared so no dialogue opens here.
             if ((QuestPlayer.Questinfo.bQuestDeliver) && (!QuestPlayer.Questinfo.bQuestResultDeliver) && QuestPlayer.Questinfo.DecDeliverNpcID == NpcID)
             {
                 QuestPlayer.Questinfo.bQuestResultDeliver = true;
                 // Only a delivery that started at NPC 9 is forwarded to it. For any other source
                 // id only the result flag changes.
                 if (QuestPlayer.Questinfo.SrcDeliverNpcID == 9)
                 {
                     NPC09.DeliverQuestComplete();
                 }
                 bTalk = false;
             }
         }
     }
     void OnTriggerStay(Collider other)
     {//Npc는 대화시작! 
         if (other.gameObject.tag == "Player")
         {
             // Rewriting position and rotation each physics step pins the player to the pose
             // captured on enter for as long as the dialogue stays open.
             if (bTalk)
             {
                 PlayerTrans.transform.position = DeadPlayerTransPos;
                 PlayerTrans.transform.rotation = DeadPlayerTransRot;
             }
             // Reopens the dialogue while the player is still inside, for example right after a
             // reward is confirmed, when NextQuest is true and bTalk has been cleared.
             if (!bTalk && NextQuest)
             {
                 Chktests = true;
                 bTalk = true;
                 playerinvens.bTalkNpc = true;
             }
         }
     }
     
    //범위에서 벗어날때 호출 
     void OnTriggerExit(Collider other)
     {
         if (other.gameObject.tag == "Player")
         {
             // Leaving ends the dialogue and lifts the talk and no-attack flags, so the next enter
             // starts fresh.
             bTalk = false;
             Chktests = false;
             playerinvens.bTalkNpc = false;
             HealthPlayer.NoAttack = false;
             // Undoes a delivery arrival. If the player leaves this NPC after the result was set,
             // it goes back to false and NPC 9 is told. A delivery therefore only counts while the
             // player stays inside.
             if ((QuestPlayer.Questinfo.bQuestDeliver) && (QuestPlayer.Questinfo.bQuestResultDeliver) && QuestPlayer.Questinfo.DecDeliverNpcID == NpcID)
             {
                 QuestPlayer.Questinfo.bQuestResultDeliver = false;
                 if (QuestPlayer.Questinfo.SrcDeliverNpcID == 9)
                 {
                     NPC09.NoDeliverQuestComplete();
                 }
                 bTalk = false;
             }
         }
         // This camera restore sits outside the Player tag check, so it runs on any exit event
         // while the NPC camera is on.
         if (CameraTYPE_NPC.GetComponent<Camera>().enabled == true)
         {
             CameraTYPE_NPC.GetComponent<Camera>().enabled = false;
             OrgCamera.GetComponent<Camera>().enabled = true;
         }
        
     }
     
    
     /// <summary>
     /// Clears the pending reward only when the delivery result flag is already false, which
     /// OnTriggerExit of the target NPC does before it calls into the source.
     /// </summary>
     public void NoDeliverQuestComplete()
     {//퀘스트 배달이 잘못될 경우
         if (!QuestPlayer.Questinfo.bQuestResultDeliver)
         {
             bQuestCompleteChk = false;
             bQuestCompensation = false;
         }
     }
     /// <summary>
     /// 퀘스트 배달 완료
     /// </summary>
     public void DeliverQuestComplete()
     {

         // Runs only while the delivery result flag is set. It prepares the reward directly,
         // without waiting for FixedUpdate.
         if (QuestPlayer.Questinfo.bQuestResultDeliver)
         {
             // Finds the progress slot that holds DeliverQuestID. If the id is not found,
             // ClearListID stays 0 and slot 0 is the one later shown and cleared.
             int countClear = QuestPlayer.Questinfo.QuestProgressListID.Length;
             int ClearListID = 0;
             for (int count = 0; count < countClear; count++)
             {
                 if (DeliverQuestID == QuestPlayer.Questinfo.QuestProgressListID[count])
                 {
                     ClearListID = count;
                     break;
                 }
             }     
             
            
            

             // The reward fields come from the quest entry, in the same way FixedUpdate fills
             // them.
             WordEntity findData = QuestData.GetInfo(DeliverQuestID);
             CompensationItemType = findData._itemID;
             CompensationItemID = findData._CompensationItemID;
             CompensationMoney = findData._Compensation;
             CompensationExp = findData._Exp;

             CompleteListID = ClearListID;
             // Type 11 tells the reward OK button to remove the delivery effects and clear the
             // delivery fields.
             CompleteFlag = 11;
             // Setting both flags together goes straight to the reward window and skips the
             // talk-15 confirmation page.
             bQuestCompleteChk = true;
             bQuestCompensation = true;
             CompleteID = DeliverQuestID;
             bTalk = false;

         }
     }
    /*
     * 퀘스트등록
     * 
     * */
     void FixedUpdate()
     {//퀘스트 팝업 처리 부문
         // Checking that the original camera is still on limits the camera swap and the NPC camera
         // animation to the first step of each dialogue.
         if (bTalk && OrgCamera.GetComponent<Camera>().enabled)
         {//Npc camera 이벤트 처리 부분 
             OrgCamera.GetComponent<Camera>().enabled = false;
             CameraTYPE_NPC.GetComponent<Camera>().enabled = true;
             CameraTYPE_NPC.animation.Play("NpcCAMJerade");
         }
        

         //완료하지 않았는지 체크
         //받은상태인지 체크
         //인벤토리에 있는지 체크!!!
         int countClear = QuestPlayer.Questinfo.QuestProgressListID.Length;
         for (int count = 0; count < countClear; count++)
         {
             int TempSoue = QuestPlayer.Questinfo.QuestProgressListID[count];
             // A value of 0 marks an empty progress slot.
             if (TempSoue == 0) continue;
             WordEntity findData = QuestData.GetInfo(TempSoue);
             // Compares with the literal 10, the same value NpcID holds, so only quests given by
             // this NPC are checked here.
             if (findData.NPCID == 10)//Npc가 여기서 준 Quest인지 확인
             {
                 // The quest already detected is skipped until its reward is confirmed and
                 // CompleteID returns to 0.
                 if (CompleteID != TempSoue)
                 {
                     // Each kill-type branch needs its active flag plus a counter of at least
                     // Flag02. For example, Flag02 = 5 with a count of 5 completes, and a count of
                     // 4 does not. Break stops the scan at the first quest that qualifies.
                     if (findData.Flag01 == 1)
                     {//주민 구출 임무 완료 
                         if (QuestPlayer.Questinfo.bQuestHelMobKillCount)//몹을 죽였는지 안죽였는지!!!!
                         {
                             if (findData.Flag02 <= QuestPlayer.Questinfo.QuestHelMobKillCount)
                             {
                                 CompensationItemType = findData._itemID;
                                 CompensationItemID = findData._CompensationItemID;
                                 CompensationMoney = findData._Compensation;
                                 CompensationExp = findData._Exp;
                                 CompleteListID = count;
                                 CompleteFlag = 1;
                                 thisQuestComleteObj = Instantiate(QuestComleteObject, QuestPosition.transform.position, QuestPosition.transform.rotation) as GameObject;
                                 bQuestCompleteChk = true;
                                 CompleteID = TempSoue;
                                 Debug.Log("Coloetesa");
                                 break;
                             }
                         }
                     }
                     // Type 2 uses the ore counter, with the same Flag02 threshold rule as type 1.
                     if (findData.Flag01 == 2)
                     {//광석 채집
                         if (QuestPlayer.Questinfo.bQuestOreMobKillCount)//몹을 죽였는지 안죽였는지!!!!
                         {
                             if (findData.Flag02 <= QuestPlayer.Questinfo.QuestOreMobKillCount)
                             {
                                 CompensationItemType = findData._itemID;
                                 CompensationItemID = findData._CompensationItemID;
                                 CompensationMoney = findData._Compensation;
                                 CompensationExp = findData._Exp;
                                 CompleteListID = count;
                                 CompleteFlag = 2;
                                 thisQuestComleteObj = Instantiate(QuestComleteObject, QuestPosition.transform.position, QuestPosition.transform.rotation) as GameObject;
                                 bQuestCompleteChk = true;
                                 CompleteID = TempSoue;
                                 Debug.Log("Coloet111esa");
                                 break;
                             }
                         }
                     }

                     // Type 3 uses the boss counter, with the same threshold rule.
                     if (findData.Flag01 == 3)
                     {//보스 몬스터 조건 조사
                         if (QuestPlayer.Questinfo.bQuestBossHelMobKillCount)//몹을 죽였는지 안죽였는지!!!!
                         {
                             if (findData.Flag02 <= QuestPlayer.Questinfo.QuestBossHelMobKillCount)
                             {
                                 CompensationItemType = findData._itemID;
                                 CompensationItemID = findData._CompensationItemID;
                                 CompensationMoney = findData._Compensation;
                                 CompensationExp = findData._Exp;
                                 CompleteListID = count;
                                 CompleteFlag = 3;
                                 thisQuestComleteObj = Instantiate(QuestComleteObject, QuestPosition.transform.position, QuestPosition.transform.rotation) as GameObject;
                                 bQuestCompleteChk = true;
                                 CompleteID = TempSoue;
                                 Debug.Log("Coloet111esa");
                                 break;
                             }
                         }
                     }
                     // Types 6, 7, 8 and 9 each use their own counter and active flag, with the
                     // same Flag02 threshold.
                     if (findData.Flag01 == 6)
                     {//몬스터 조건 조사
                         if (QuestPlayer.Questinfo.bQuestBetMobKillCount)//몹을 죽였는지 안죽였는지!!!!
                         {
                             if (findData.Flag02 <= QuestPlayer.Questinfo.QuestBetMobKillCount)
                             {
                                 CompensationItemType = findData._itemID;
                                 CompensationItemID = findData._CompensationItemID;
                                 CompensationMoney = findData._Compensation;
                                 CompensationExp = findData._Exp;
                                 CompleteListID = count;
                                 CompleteFlag = 6;
                                 thisQuestComleteObj = Instantiate(QuestComleteObject, QuestPosition.transform.position, QuestPosition.transform.rotation) as GameObject;
                                 bQuestCompleteChk = true;
                                 CompleteID = TempSoue;
                                 break;
                             }
                         }
                     }
                     if (findData.Flag01 == 7)
                     {//몬스터 조건 조사
                         if (QuestPlayer.Questinfo.bQuestbotdariMobKillCount)//몹을 죽였는지 안죽였는지!!!!
                         {
                             if (findData.Flag02 <= QuestPlayer.Questinfo.QuestbotdariMobKillCount)
                             {
                                 CompensationItemType = findData._itemID;
                                 CompensationItemID = findData._CompensationItemID;
                                 CompensationMoney = findData._Compensation;
                                 CompensationExp = findData._Exp;
                                 CompleteListID = count;
                                 CompleteFlag = 7;
                                 thisQuestComleteObj = Instantiate(QuestComleteObject, QuestPosition.transform.position, QuestPosition.transform.rotation) as GameObject;
                                 bQuestCompleteChk = true;
                                 CompleteID = TempSoue;
                                 break;
                             }
                         }
                     }
                     if (findData.Flag01 == 8)
                     {//몬스터 조건 조사
                         if (QuestPlayer.Questinfo.bQuestmoiMobKillCount)//몹을 죽였는지 안죽였는지!!!!
                         {
                             if (findData.Flag02 <= QuestPlayer.Questinfo.QuestmoiMobKillCount)
                             {
                                 CompensationItemType = findData._itemID;
                                 CompensationItemID = findData._CompensationItemID;
                                 CompensationMoney = findData._Compensation;
                                 CompensationExp = findData._Exp;
                                 CompleteListID = count;
                                 CompleteFlag = 8;
                                 thisQuestComleteObj = Instantiate(QuestComleteObject, QuestPosition.transform.position, QuestPosition.transform.rotation) as GameObject;
                                 bQuestCompleteChk = true;
                                 CompleteID = TempSoue;
                                 break;
                             }
                         }
                     }
                     if (findData.Flag01 == 9)
                     {//몬스터 조건 조사
                         if (QuestPlayer.Questinfo.bQuestKelterMobKillCount)//몹을 죽였는지 안죽였는지!!!!
                         {
                             if (findData.Flag02 <= QuestPlayer.Questinfo.QuestKelterMobKillCount)
                             {
                                 CompensationItemType = findData._itemID;
                                 CompensationItemID = findData._CompensationItemID;
                                 CompensationMoney = findData._Compensation;
                                 CompensationExp = findData._Exp;
                                 CompleteListID = count;
                                 CompleteFlag = 9;
                                 thisQuestComleteObj = Instantiate(QuestComleteObject, QuestPosition.transform.position, QuestPosition.transform.rotation) as GameObject;
                                 bQuestCompleteChk = true;
                                 CompleteID = TempSoue;
                                 break;
                             }
                         }
                     }
                     // Types 10, 11, 12, 13 and 5 use no counter. They need an active flag and a
                     // result flag that is set somewhere else, such as an upgrade, sale, skill
                     // learned or stage cleared.
                     if (findData.Flag01 == 10)
                     {//아이템 강화 완료
                         if (QuestPlayer.Questinfo.bQuestCombinLv)
                         {
                             if (QuestPlayer.Questinfo.bQuestResultCombinLv)
                             {
                                 CompensationItemType = findData._itemID;
                                 CompensationItemID = findData._CompensationItemID;
                                 CompensationMoney = findData._Compensation;
                                 CompensationExp = findData._Exp;
                                 CompleteListID = count;
                                 CompleteFlag = 10;
                                 thisQuestComleteObj = Instantiate(QuestComleteObject, QuestPosition.transform.position, QuestPosition.transform.rotation) as GameObject;
                                 bQuestCompleteChk = true;
                                 CompleteID = TempSoue;
                                 Debug.Log("Coloet111esa");
                                 break;
                             }
                         }
                     }
                     // Type 11 does not spawn a completion marker here. Its marker was placed at
                     // the target NPC when the quest was accepted.
                     if (findData.Flag01 == 11)
                     {//퀘스트 배달완료
                         if (QuestPlayer.Questinfo.bQuestDeliver)
                         {
                             if (QuestPlayer.Questinfo.bQuestResultDeliver)
                             {
                                 CompensationItemType = findData._itemID;
                                 CompensationItemID = findData._CompensationItemID;
                                 CompensationMoney = findData._Compensation;
                                 CompensationExp = findData._Exp;
                                 CompleteListID = count;
                                 CompleteFlag = 11;
                                 bQuestCompleteChk = true;
                                 CompleteID = TempSoue;
                                 break;
                             }
                         }
                     }
                     if (findData.Flag01 == 12)
                     {//아이템 판매 완료
                         if (QuestPlayer.Questinfo.bQuestSell)
                         {
                             if (QuestPlayer.Questinfo.bQuestResultSell)
                             {
                                 CompensationItemType = findData._itemID;
                                 CompensationItemID = findData._CompensationItemID;
                                 CompensationMoney = findData._Compensation;
                                 CompensationExp = findData._Exp;
                                 CompleteListID = count;
                                 CompleteFlag = 12;
                                 thisQuestComleteObj = Instantiate(QuestComleteObject, QuestPosition.transform.position, QuestPosition.transform.rotation) as GameObject;
                                 bQuestCompleteChk = true;
                                 CompleteID = TempSoue;
                                 Debug.Log("Coloet111esa");
                                 break;
                             }
                         }
                     }
                     if (findData.Flag01 == 13)
                     {//스킬 학습시 판정
                         if (QuestPlayer.Questinfo.bQuestSkillLearn)
                         {
                             if (QuestPlayer.Questinfo.bQuestResultSkillLearn)
                             {
                                 CompensationItemType = findData._itemID;
                                 CompensationItemID = findData._CompensationItemID;
                                 CompensationMoney = findData._Compensation;
                                 CompensationExp = findData._Exp;
                                 CompleteListID = count;
                                 CompleteFlag = 13;
                                 thisQuestComleteObj = Instantiate(QuestComleteObject, QuestPosition.transform.position, QuestPosition.transform.rotation) as GameObject;
                                 bQuestCompleteChk = true;
                                 CompleteID = TempSoue;
                                 break;
                             }
                         }
                     }
                     // Stage-clear type 5 is checked after the other types, but the order of the
                     // checks has no effect because each quest entry has only one Flag01.
                     if (findData.Flag01 == 5)
                     {
                         if (QuestPlayer.Questinfo.bStageClear)
                         {
                             if (QuestPlayer.Questinfo.bResultStageClear)
                             {
                                 CompensationItemType = findData._itemID;
                                 CompensationItemID = findData._CompensationItemID;
                                 CompensationMoney = findData._Compensation;
                                 CompensationExp = findData._Exp;
                                 CompleteListID = count;
                                 CompleteFlag = 5;
                                 thisQuestComleteObj = Instantiate(QuestComleteObject, QuestPosition.transform.position, QuestPosition.transform.rotation) as GameObject;
                                 bQuestCompleteChk = true;
                                 CompleteID = TempSoue;
                                 break;
                             }
                         }
                     }
                     // Item collection, type 14, compares Flag04 with the count, not Flag02 as the
                     // other counted types do.
                     if (findData.Flag01 == 14)
                     {
                         if (QuestPlayer.Questinfo.bQuestItemCollection)
                         {
                             Debug.Log("bQuestItemCollection-FindData.Flag04" + findData.Flag04 + "oo" + QuestPlayer.Questinfo.QuestItemCollectionCount);
                             if (findData.Flag04 <= QuestPlayer.Questinfo.QuestItemCollectionCount)
                             {
                                 CompensationItemType = findData._itemID;
                                 CompensationItemID = findData._CompensationItemID;
                                 CompensationMoney = findData._Compensation;
                                 CompensationExp = findData._Exp;
                                 CompleteListID = count;
                                 CompleteFlag = 14;
                                 thisQuestComleteObj = Instantiate(QuestComleteObject, QuestPosition.transform.position, QuestPosition.transform.rotation) as GameObject;
                                 bQuestCompleteChk = true;
                                 CompleteID = TempSoue;
                                 break;
                             }
                         }
                     }
                 }
             }
         }
         /*
          * 1.주민 구출임무 완료 조건 Flag01=1 Flag02= 적 수, Flag03=변경할 스테이지, Flag04 = 이동시킬 던전
          * 
          * 2. 광석 채집 조건  Flag01 = 2,Flag02=광석수,Flag03=변경할 스테이지, Flag04 = 이동시킬 던전
          * 
          * 3.보스몬스터 처치 조건 Flag01 = 3. Flag2=조건적 수, Flag03= 변경해야될 스테이지, Flag04= 이동시킬 던전 
          * **/

         if (QuestNextID != 0 && !bInitChkQuest)
         {//다음 퀘스트 가능한지 및 배치된 Npc가 맞는지 판단
             // The offer check runs only when a next quest is set and no offer has been prepared
             // yet.
             int countClear2 = QuestPlayer.Questinfo.QuestProgressListID.Length;
             bChk = false;
             Debug.Log("QuestProgressCount" + countClear2);
             WordEntity findData2 = QuestData.GetInfo(QuestNextID);
             // Flag05 is the minimum player level. With Flag05 = 3, a level 3 player passes and a
             // level 2 player does not.
             float flag05TargetLv = findData2.Flag05;
             if (flag05TargetLv <= HealthPlayer.MyLevel)
             {//flag5에 대한 비교
                 // The quest must belong to this NPC. Otherwise QuestNextID stays set and the
                 // check repeats on every step.
                 if (NpcID == findData2.NPCID)
                 {//배치된 NPc 체크
                     //이미 받은 퀘스트인지 판단 
                     for (int count = 0; count < countClear2; count++)
                     {
                         // The loop has no break, so bChk ends true if the id appears in any slot.
                         if (QuestNextID == QuestPlayer.Questinfo.QuestProgressListID[count])
                         {
                             Debug.Log("bChk = true");
                             bChk = true;
                         }
                     }
                     //퀘스트 받기!!!!
                     if (!bChk)
                     {
                         // Preparing the offer sets QuestNextID to 0 and sets bInitChkQuest, so
                         // the check does not repeat. The quest bubble is spawned and the intro
                         // pages start.
                         bInitChkQuest = true;
                         SelectQuestID = QuestNextID;
                         thisQuestObj = Instantiate(QuestObject, QuestPosition.transform.position, QuestPosition.transform.rotation) as GameObject;
                         QuestNextID = 0;
                         bTalkProcess = true;
                     }
                 }
             }
         }
     }


     void OnGUI()
     {//퀘스트 인식을 위한 처리 GUI Npc 정보는 함수로 처리
         //QuestAccepted  BgQuestComplete  

         if (bQuestMarkComplete)//퀘스트 완료했을 때 처리 부문
         {
             // The completed banner is handled first. If both banners are active they share
             // DisplayTime and each one advances it.
             if (DisplayTime > DisplayTimeMax)
             {
                 bQuestMarkComplete = false;
                 DisplayTime = 0;
             }
             else
             {
                 DisplayTime++;
                 GUI.DrawTexture(new Rect(Screen.width / 2 - 70.1f, Screen.height / 2 - 57.94f, 148f, 63f), BgQuestComplete);
             }
         }

         // The accepted banner is set by the Challenge button and follows the same counting rule.
         if (bQuestMarkAccept)//퀘스트 받을 때 처리 부문 
         {
             if (DisplayTime > DisplayTimeMax)
             {
                 bQuestMarkAccept = false;
                 DisplayTime = 0;
             }
             else
             {
                 DisplayTime++;
                 GUI.DrawTexture(new Rect(Screen.width / 2 - 70.1f, Screen.height / 2 - 57.94f, 148f, 63f), BgQuestAccepted);
             }
         }
         if (bTalk)
         {
             // All talk windows in this block use FontSkin.
             GUI.skin = FontSkin;

             // A pending completion takes priority over offers. Until OK is pressed, talk entry 15
             // is shown, and the press opens the reward window.
             if (bQuestCompleteChk)
             {//Talk02.png
                 if (!bQuestCompensation)
                 {//보상을 받아야 할 때
                     GUI.DrawTexture(new Rect(0, (float)(Screen.height / 2 + 62), 800f, 183f), BackSteamTalkFace);
                     GUI.Label(new Rect((float)240.57, (float)378.3, 600f, 240f),XmlTalk.GetInfo(15).Talk01);
                     //확인버튼
                     if (GUI.Button(new Rect(Screen.width  / 2 + 300, Screen.height  / 2 + 159, 64f , 64f), string.Empty, OkNpcBtn))
                     {
                         bQuestCompensation = true;
                     }
                 }
             }
             else
             {
                 // The intro pages come before the offer window. Each OK press loads the quest
                 // entry and moves to the next page.
                 if (bTalkProcess)//처음 대화 
                 {
                     GUI.DrawTexture(new Rect(0, (float)(Screen.height / 2 + 62), 800f, 183f), BackSteamTalkFace);
                     if (CurQuestTalkPage == 0)
                     {
                         GUI.Label(new Rect((float)85, (float)378.3, 600f, 240f), XmlTalk.GetInfo(19).Talk01);
                     }
                     //확인버튼
                     if (GUI.Button(new Rect(Screen.width / 2 + 300, Screen.height / 2 + 159, 64f, 64f), string.Empty, OkNpcBtn))
                     {
                         QuestData.SetInfo(SelectQuestID);
                         CurQuestTalkPage++;
                     }
                     // The quest pages are read only once _currentWord is set. Page 0 shows talk
                     // entry 19 instead of a quest line.
                     if (QuestData._currentWord != null)
                     {
                         Debug.Log("TalkCount" + CurQuestTalkPage + "  TalkSize" + QuestData._currentWord._QuestTalkSize);
                         // The pages end when the page count reaches _QuestTalkSize. With a size
                         // of 3, pages 1 and 2 show Talk01 and Talk02, and the press to page 3
                         // ends the intro and resets the page to 0. A size above 5 leaves pages
                         // beyond 4 blank.
                         if (QuestData._currentWord._QuestTalkSize > CurQuestTalkPage)
                         {
                             if (CurQuestTalkPage == 1)
                             {
                                 GUI.Label(new Rect((float)85, (float)378.3, 600f, 240f),QuestData._currentWord._QuestTalk01);
                             }
                             if (CurQuestTalkPage == 2)
                             {
                                 GUI.Label(new Rect((float)85, (float)378.3, 600f, 240f), QuestData._currentWord._QuestTalk02);
                             }

                             if (CurQuestTalkPage == 3)
                             {
                                 GUI.Label(new Rect((float)85, (float)378.3, 600f, 240f), QuestData._currentWord._QuestTalk03);
                             }

                             if (CurQuestTalkPage == 4)
                             {
                                 GUI.Label(new Rect((float)85, (float)378.3, 600f, 240f), QuestData._currentWord._QuestTalk04);
                             }
                         }
                         else
                         {
                             bTalkProcess = false;
                             CurQuestTalkPage = 0;
                            
                         }
                     }
                     // Keeps NextQuest true during the intro, so OnTriggerStay can reopen the talk
                     // and the default talk stays hidden.
                     NextQuest = true;
                 }
                 else
                 {
                     NextQuest = false;
                 }
                 // The offer window appears only after the intro, while an offer is pending and
                 // the quest is not already in progress.
                 if (!bChk && SelectQuestID != 0 && !bTalkProcess)//퀘스트 받을 때 처리 부문 
                 {//Npc창 색칠하기 
                     //Quest창 존재
                     GUI.DrawTexture(new Rect(0f, 0f, 800f, 480f), BgQuest);
                     //Quest 자식창 
                     GUI.DrawTexture(new Rect(285f, 80.67f, 512f, 256f), BgChildNextQuest);
                     GUI.DrawTexture(new Rect(-31.48f, 80.96f, 512f, 256f), BgDengeonPreviewWin);
                     GUI.DrawTexture(new Rect(Screen.width / 2 - 285.23f, Screen.height / 2 - 89.32f, 215f, 165f), BgNextQuestinfo);
                     //데이터 얻기!!!!!
                     QuestData.SetInfo(SelectQuestID);
                     //퀘스트 타이틀
                     GUI.color = Color.yellow;
                     GUI.Label(new Rect(Screen.width / 2 - 220.72f, Screen.height / 2 - 136.61f, 100f, 100f), QuestData._currentWord._QuestName);
                     GUI.color = Color.white;
                     //퀘스트 내용
                     GUI.Label(new Rect(Screen.width / 2 + 26.14f, Screen.height / 2 - 102.35f, 250f, 100f), QuestData._currentWord.QuestInfo);

                     //퀘스트 완료보상! 에 대한 설명
                     CompensationItemID = QuestData._currentWord._CompensationItemID;
                     CompensationItemType = QuestData._currentWord.itemID;
                     CompensationMoney = QuestData._currentWord._Compensation;
                     CompensationExp = QuestData._currentWord._Exp;
                     SelectWordEntity = QuestData._currentWord;

                     //퀘스트 상단에 있는 설명 그림
                     if (SelectWordEntity.Flag01 == 11)
                     {
                         int DeliverNpcID = SelectWordEntity.Flag02;

                         GUI.DrawTexture(new Rect(Screen.width / 2 - 285.23f, Screen.height / 2 - 89.32f, 215f, 165f), BgQuestinfoShotTex[DeliverNpcID]);
                     }
                     else if (SelectWordEntity.Flag01 == 12)
                     {
                         GUI.DrawTexture(new Rect(Screen.width / 2 - 285.23f, Screen.height / 2 - 89.32f, 215f, 165f), BgQuestinfoShotTex[0]);
                     }
                     else if(SelectWordEntity.Flag01 == 13)
                     {
                         GUI.DrawTexture(new Rect(Screen.width / 2 - 285.23f, Screen.height / 2 - 89.32f, 215f, 165f), BgQuestinfoShotTex[5]);
                     }
                     else if(SelectWordEntity.Flag01 == 1)
                     {
                         GUI.DrawTexture(new Rect(Screen.width / 2 - 285.23f, Screen.height / 2 - 89.32f, 215f, 165f), BgQuestinfoShotTex[6]);
                     }
                     else if (SelectWordEntity.Flag01 == 2)
                     {
                         GUI.DrawTexture(new Rect(Screen.width / 2 - 285.23f, Screen.height / 2 - 89.32f, 215f, 165f), BgQuestinfoShotTex[7]);
                     }
                     else
                     {
                         GUI.DrawTexture(new Rect(Screen.width / 2 - 285.23f, Screen.height / 2 - 89.32f, 215f, 165f), BgQuestinfoShotTex[3]);
                     }

                     //장비아이템인지 체크
                     if (CompensationItemType == 10)
                     {
                         GUI.DrawTexture(new Rect(Screen.width / 2 + 24.42f, Screen.height / 2 + 8.67f, 64f, 64f), playerinvens.ItemInvenIconSlot[QuestPlayer.WeaponItemInfo[CompensationItemID - 1].IconIndex]);
                     }
                     //habitleItemIcon
                     if (CompensationItemType == 11)
                     {
                         GUI.DrawTexture(new Rect(Screen.width / 2 + 24.42f, Screen.height / 2 + 8.67f, 64f, 64f), playerinvens.ItemInvenJacketIconSlot[QuestPlayer.SteamTongItem1[CompensationItemID - 1].Iconid]);
                     }
                     //UseItemIcon 체크
                     if (CompensationItemType == 1)
                     {
                         GUI.DrawTexture(new Rect(Screen.width / 2 + 24.42f, Screen.height / 2 + 8.67f, 64f, 64f), playerinvens.ItemInvenUseItemIconSlot[QuestPlayer.UseIteminfo[CompensationItemID - 1].Iconid]);
                     }
                     //돈 이미지 
                     GUI.DrawTexture(new Rect(Screen.width / 2 + 126.4f, Screen.height / 2 + 19.36f, 32f, 32f), TexItemMoney);
                     GUI.color = Color.yellow;
                     GUI.Label(new Rect(Screen.width / 2 + 129.83f, Screen.height / 2 + 52.75f, 150f, 30f), string.Empty + CompensationMoney);
                     GUI.color = Color.white;

                     GUI.Label(new Rect(Screen.width / 2 + 216.65f, Screen.height / 2 + 28.72f, 150f, 30f), "Exp");

                     GUI.Label(new Rect(Screen.width / 2 + 220.65f, Screen.height / 2 + 53.95f, 150f, 30f), string.Empty + CompensationExp);
                     //필요한 버튼!
                     //NO  확인     안해
                     if (GUI.Button(new Rect((float)(Screen.width / 2 - 20), Screen.height / 2 + 118.05f, 128f, 64f), string.Empty, BtnQuestNo))
                     {//확인버튼 NPC 대화 종료버튼
                         bTalk = false;
                         Chktests = false;

                         if (CameraTYPE_NPC.GetComponent<Camera>().enabled == true)
                         {
                             CameraTYPE_NPC.GetComponent<Camera>().enabled = false;
                             OrgCamera.GetComponent<Camera>().enabled = true;
                         }
                     }
                     if (GUI.Button(new Rect(Screen.width / 2 + 280, Screen.height / 2 + 116 + 29.63f, 32f, 32f), string.Empty, BtnWndClose))
                     {//확인버튼 NPC 대화 종료버튼
                         bTalk = false;
                         Chktests = false;
                         if (CameraTYPE_NPC.GetComponent<Camera>().enabled == true)
                         {
                             CameraTYPE_NPC.GetComponent<Camera>().enabled = false;
                             OrgCamera.GetComponent<Camera>().enabled = true;
                         }
                     }


                     // Accepting writes the quest's tracking data into Questinfo, adds the quest
                     // to the progress list, shows the accepted banner and saves.
                     if (GUI.Button(new Rect(Screen.width / 2 - 152.96f, Screen.height / 2 + 118.05f, 128f, 64f), string.Empty, BtnChallenge))//퀘스트 받기
                     {
                         Destroy(thisQuestObj, 0.1f);
                         QuestNextID = 0;
                         //확인버튼 퀘스트 받을 때 버튼처리
                         if (GetComponent<AudioSource>()!=null && BtnSound!=null)
                         {
                             GetComponent<AudioSource>().clip = BtnSound;
                             GetComponent<AudioSource>().volume = 0.6f;
                             GetComponent<AudioSource>().Play();
                         }
                         
                         

                         //받은 퀘스트 처리 방식
                         if (SelectWordEntity.Flag01 == 1)
                         {//주민구출! 
                             QuestPlayer.Questinfo.bQuestHelMobKillCount = true;
                             QuestPlayer.Questinfo.QuestHelMobKillStage = SelectWordEntity.Flag03;
                             QuestPlayer.Questinfo.QuestHelMobKillDengeon = SelectWordEntity.Flag04;
                             
                         }

                         if(SelectWordEntity.Flag01 ==2 )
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
                        // Stage clear stores the stage id, level and rebirth values from Flag02,
                        // Flag03 and Flag04, and sets the result flag to false until the stage is
                        // cleared.
                        if(SelectWordEntity.Flag01 == 5)
                        {
                            QuestPlayer.Questinfo.bStageClear = true;
                            QuestPlayer.Questinfo.bResultStageClear = false;
                            QuestPlayer.Questinfo.StageClearID = SelectWordEntity.Flag02;
                            QuestPlayer.Questinfo.StageClearLv = SelectWordEntity.Flag03;
                            QuestPlayer.Questinfo.StageClearRebirth = SelectWordEntity.Flag04;
                            Debug.Log("Questinfo" + QuestPlayer.Questinfo.StageClearID + QuestPlayer.Questinfo.StageClearLv);
                        }
                        if (SelectWordEntity.Flag01 == 6)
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
                        // Upgrade quests store the item type and item from Flag02 and Flag03. The
                        // result flag is set elsewhere.
                        if (SelectWordEntity.Flag01 == 10)
                        {
                            QuestPlayer.Questinfo.bQuestCombinLv = true;
                            QuestPlayer.Questinfo.QuestCombinLvType = SelectWordEntity.Flag02;
                            QuestPlayer.Questinfo.QuestCombinLvItem = SelectWordEntity.Flag03;
                        }
                        // A delivery stores this NPC as the source and Flag02 as the target.
                        // OnTriggerEnter on the target compares against these ids.
                        if (SelectWordEntity.Flag01 == 11)
                        {//퀘스트 배달 완료
                            QuestPlayer.Questinfo.bQuestDeliver = true;
                            DeliverQuestID = SelectQuestID;

                            QuestPlayer.Questinfo.DecDeliverNpcID = SelectWordEntity.Flag02;
                            QuestPlayer.Questinfo.SrcDeliverNpcID = NpcID;

                            // This local variable shadows the field of the same name, so the
                            // field's progress index is not touched here.
                            int CompleteListID = SelectWordEntity.Flag02;
                            if (CompleteListID != 0)
                            {
                                Vector3 PosDir = QuestNpcPos[CompleteListID];
                                PosDir.y = PosDir.y + 1.8f;

                                // Both the selection effect and the completion marker are placed
                                // at the target NPC's position from QuestNpcPos.
                                InstanceQuestSelectNpcEff = Instantiate(QuestSelectNpcEff, QuestNpcPos[CompleteListID], QuestSelectNpcEff.transform.rotation) as GameObject;

                                
                
                                thisQuestComleteObj = Instantiate(QuestComleteObject, QuestNpcPos[CompleteListID], QuestPosition.transform.rotation) as GameObject;
                            }
                        }
                        if (SelectWordEntity.Flag01 == 12)
                        {//아이템 판매 완료
                            QuestPlayer.Questinfo.bQuestSell = true;
                            QuestPlayer.Questinfo.QuestSellId = SelectWordEntity.Flag02;
                            QuestPlayer.Questinfo.QuestSellType = SelectWordEntity.Flag03;
                        }

                        if (SelectWordEntity.Flag01 == 13)
                        {//스킬 습득시 판단
                            QuestPlayer.Questinfo.bQuestSkillLearn = true;

                        }

                        // The quest goes into the first empty slot among the first
                        // QuestProgressCount entries, or is added at index QuestProgressCount. For
                        // example, with a count of 2 and a list starting [5,0], slot 1 gets the
                        // quest and the count becomes 3.
                        if (QuestPlayer.Questinfo.QuestProgressCount == 0)
                        {
                            QuestPlayer.Questinfo.QuestProgressListID[0] = SelectQuestID;
                            QuestPlayer.Questinfo.QuestProgressCount += 1;
                        }
                        else
                        {
                            int countq = QuestPlayer.Questinfo.QuestProgressCount;
                            bool chk = false;
                            for (int count = 0; count < countq; count++)
                            {
                                if (QuestPlayer.Questinfo.QuestProgressListID[count] == 0)
                                {
                                    QuestPlayer.Questinfo.QuestProgressListID[count] = SelectQuestID;
                                    chk = true;
                                    QuestPlayer.Questinfo.QuestProgressCount++;
                                    break;
                                }
                            }
                            if (!chk)
                            {
                                QuestPlayer.Questinfo.QuestProgressListID[QuestPlayer.Questinfo.QuestProgressCount] = SelectQuestID;
                                QuestPlayer.Questinfo.QuestProgressCount += 1;
                            }
                        }
                         // The save happens after the progress list is updated, so the new quest
                         // is stored. The camera is then restored.
                         bQuestMarkAccept = true;
                         //자동 세이브 하기
                         SaveLoadFile.Save(SelectCharicID);
                         if (CameraTYPE_NPC.GetComponent<Camera>().enabled == true)
                         {
                             CameraTYPE_NPC.GetComponent<Camera>().enabled = false;
                             OrgCamera.GetComponent<Camera>().enabled = true;
                         }
                         // Clearing SelectQuestID and bTalk closes the offer window for good.
                         SelectQuestID = 0;
                         bTalk = false;
                     }
                 }
             }
         }
         // The reward window forces bTalk to false on every call and tells the inventory, through
         // QuestCompensationNoDisplay, that a reward is on screen.
         if (bQuestCompensation)
         {
             bTalk = false;
             playerinvens.QuestCompensationNoDisplay = true;
             GUI.skin = FontSkin;
             GUI.DrawTexture(new Rect(Screen.width / 2 - 226.76f, Screen.height / 2 - 264.9f, 512f, 512f), BgBoxCompensation);
             GUI.DrawTexture(new Rect((float)(Screen.width / 2 - 225), (float)(Screen.height / 2 - 160), 512f, 256f), BgBoxCompensationText);
             // The quest text is looked up by the progress slot in CompleteListID, not by
             // CompleteID.
             int CompleteListIDTemp = QuestPlayer.Questinfo.QuestProgressListID[CompleteListID];
             WordEntity QuestEntity = QuestData.GetInfo(CompleteListIDTemp);
             GUI.Label(new Rect(Screen.width / 2 - 100.5f, Screen.height / 2 - 82.65f, 260f, 410f), QuestEntity.QuestInfo);
             GUI.color = Color.yellow;
             GUI.Label(new Rect((Screen.width / 2) + 60f + 18.2f, (float)(Screen.height / 2 + 26), 500f, 140f), string.Empty + CompensationMoney);
             GUI.color = Color.white;
             GUI.Label(new Rect(Screen.width / 2 + 6.2f, (float)(Screen.height / 2), 150f, 30f), "Exp    :         " + CompensationExp);

             //장비 아이템인지 확인
             if (CompensationItemType == 10)
             {
                 GUI.DrawTexture(new Rect(Screen.width / 2 - 85.96f, Screen.height / 2 - 10.15f, 64f, 64f), playerinvens.ItemInvenIconSlot[QuestPlayer.WeaponItemInfo[CompensationItemID - 1].IconIndex]);
             }
             //habilItem 
             if (CompensationItemType == 11)
             {
                 GUI.DrawTexture(new Rect(Screen.width / 2 - 85.96f, Screen.height / 2 - 10.15f, 64f, 64f), playerinvens.ItemInvenJacketIconSlot[QuestPlayer.SteamTongItem1[CompensationItemID - 1].Iconid]);
             }
             //UseItem확인
             if (CompensationItemType == 1)
             {
                 GUI.DrawTexture(new Rect(Screen.width / 2 - 85.96f, Screen.height / 2 - 10.15f, 64f, 64f), playerinvens.ItemInvenUseItemIconSlot[QuestPlayer.UseIteminfo[CompensationItemID - 1].Iconid]);
             }
             //확인버튼
             if (GUI.Button(new Rect(Screen.width / 2 - 27.37f, Screen.height / 2 + 85.48f, 127f, 50f), string.Empty, OkBtn))
             {
                 bQuestCompensation = false;
                 bQuestCompleteChk = false;
                 playerinvens.QuestCompensationNoDisplay = false;
                 if (thisQuestComleteObj != null)
                 {
                     Destroy(thisQuestComleteObj);
                 }
                 NextQuest = true;
                 // Only the counters of the finished quest's type are reset, as chosen by
                 // CompleteFlag, so trackers of other active quests keep their values.
                 if (CompleteFlag == 1)
                 {//주민 구축함수 확인
                     QuestPlayer.Questinfo.bQuestHelMobKillCount = false;
                     QuestPlayer.Questinfo.QuestHelMobKillCount = 0;
                 }
                 if (CompleteFlag == 2)
                 {//부품전쟁 확인
                     QuestPlayer.Questinfo.bQuestOreMobKillCount = false;
                     QuestPlayer.Questinfo.QuestOreMobKillCount = 0;
                 }
                 if (CompleteFlag == 3)
                 {//반드카임 임무전쟁 확인
                     QuestPlayer.Questinfo.bQuestBossHelMobKillCount = false;
                     QuestPlayer.Questinfo.QuestBossHelMobKillCount = 0;
                 }

                 if (CompleteFlag == 5)
                 {//스테이지 클리어 보상
                     QuestPlayer.Questinfo.bStageClear = false;
                     QuestPlayer.Questinfo.bResultStageClear = false;
                     QuestPlayer.Questinfo.StageClearID = 0;
                     QuestPlayer.Questinfo.StageClearLv = 0;
                     QuestPlayer.Questinfo.StageClearRebirth = 0;
                 }

                 if (CompleteFlag == 6)
                 {
                     QuestPlayer.Questinfo.bQuestBetMobKillCount = false;
                     QuestPlayer.Questinfo.QuestBetMobKillCount = 0;

                 }
                 if (CompleteFlag == 7)
                 {
                     QuestPlayer.Questinfo.bQuestbotdariMobKillCount = false;
                     QuestPlayer.Questinfo.QuestbotdariMobKillCount = 0;

                 }

                 if (CompleteFlag == 8)
                 {
                     QuestPlayer.Questinfo.bQuestmoiMobKillCount = false;
                     QuestPlayer.Questinfo.QuestmoiMobKillCount = 0;
                 }

                 if (CompleteFlag == 9)
                 {
                     QuestPlayer.Questinfo.bQuestKelterMobKillCount = false;
                     QuestPlayer.Questinfo.QuestKelterMobKillCount = 0;
                 }

                 if (CompleteFlag == 10)
                 {//무기 강화완료
                     QuestPlayer.Questinfo.bQuestCombinLv = false;
                     QuestPlayer.Questinfo.bQuestResultCombinLv = false;
                     QuestPlayer.Questinfo.QuestCombinLvType = 0;
                     QuestPlayer.Questinfo.QuestCombinLvItem = 0;
                 }

                 // A delivery also removes the target selection effect and clears every delivery
                 // field, including the source and target ids.
                 if (CompleteFlag == 11)
                 {//퀘스트 배달 완료
                     if (InstanceQuestSelectNpcEff != null)
                     {
                         Destroy(InstanceQuestSelectNpcEff);
                     }
                     if (thisQuestComleteObj != null)
                     {
                         Destroy(thisQuestComleteObj);
                     }
                     QuestPlayer.Questinfo.bQuestDeliver = false;
                     QuestPlayer.Questinfo.DecDeliverNpcID = 0;
                     QuestPlayer.Questinfo.SrcDeliverNpcID = 0;
                     QuestPlayer.Questinfo.bQuestResultDeliver = false;
                 }
                 if (CompleteFlag == 12)
                 {//아이템 판매 완료
                     QuestPlayer.Questinfo.bQuestSell = false;
                     QuestPlayer.Questinfo.bQuestResultSell = false;
                     QuestPlayer.Questinfo.QuestSellId = 0;
                     QuestPlayer.Questinfo.QuestSellType = 0;
                 }

                 if (CompleteFlag == 13)
                 {//스킬 학습 완료
                     QuestPlayer.Questinfo.bQuestSkillLearn = false;
                     QuestPlayer.Questinfo.bQuestResultSkillLearn = false;
                 }
                 
                 ///보상후 더이상 필요없는 내부정보 초기화 처리!!!!
                 
                 //보상 받은 아이템 인벤토리에 저장하기 
                 //아이템 인벤토리 정보 저장!!!
                 InvenSaveItem(CompensationItemType, CompensationItemID);
                 //인벤토리에 추가하기
                 //돈 액수 늘려주기
                 QuestPlayer.GameMoney = QuestPlayer.GameMoney + CompensationMoney;
                 //경험치 늘려주기
                 HealthPlayer.MyExp = HealthPlayer.MyExp + CompensationExp;
                 //퀘스트 완료하기 
                 QuestPlayer.Questinfo.QuestProgressCount--;
                 QuestPlayer.Questinfo.QuestProgressListID[CompleteListID] = 0;
                 QuestPlayer.Questinfo.QuestCompleteListID[QuestPlayer.Questinfo.QuestCompleteCount] = CompleteID;
                 QuestPlayer.Questinfo.QuestCompleteCount++;
                    
                 //실제 정보 저장하기
                 //LOAD SAVE
                 SaveLoadFile.Save(SelectCharicID);
                 //이벤트 초기화
                 bQuestEvent = true;
                 // EventID keeps the finished quest id before CompleteID is cleared, which lets
                 // FixedUpdate detect completions again.
                 EventID = CompleteID;
                 CompleteID = 0;
                 //Talk 그림 초기화
                 CompleteFlag = 0;
                 bQuestMarkComplete = true;
                 // Setting this to false allows the QuestNextID offer check to run again.
                 bInitChkQuest = false;
                 
                 //Npc 카메라 이벤트 처리 부분 
                 if (CameraTYPE_NPC.GetComponent<Camera>().enabled == true)
                 {
                     CameraTYPE_NPC.GetComponent<Camera>().enabled = false;
                     OrgCamera.GetComponent<Camera>().enabled = true;
                 }
             }
         }

         // The default talk entry 25 is shown only when nothing is pending: no reward, no
         // completion, no offer and no intro. Its OK button closes the talk.
         if (!bQuestCompensation && !bQuestCompleteChk && !bChk && SelectQuestID == 0 && bTalk && !NextQuest)
         {
             GUI.DrawTexture(new Rect(0, (Screen.height / 2) + 61.88f, 800f, 183f), BackTextureQuest);
             GUI.Label(new Rect(74.68f, 380.82f , 600f, 240f), XmlTalk.GetInfo(25).Talk01);
             if (GUI.Button(new Rect((Screen.width / 2) + 300, (Screen.height / 2) + 159, 64f, 64f), string.Empty, OkNpcBtn))
             {
                 bTalk = false;
                 if (CameraTYPE_NPC.GetComponent<Camera>().enabled == true)
                 {
                     CameraTYPE_NPC.GetComponent<Camera>().enabled = false;
                     OrgCamera.GetComponent<Camera>().enabled = true;
                 }
             }
             NextQuest = false;
         }
     }

     /// <summary>
     /// Adds one reward item to the player's inventory by type. Types other than 10, 11 and 1 add
     /// nothing.
     /// </summary>
     private void InvenSaveItem(int Type,int ID)
     {//퀘스트 처리를 위한 함수
         // A weapon goes into the first empty weapon slot and its stats are copied from catalog
         // entry ID - 1. If no slot is empty, nothing is added.
         if (Type == 10)
         {
             int LenghtTest = QuestPlayer.ItemSlotIndex.GetLength(0);
             for (int count = 0; count < LenghtTest; count++)
             {
                 if (QuestPlayer.ItemSlotIndex[count] == 0)
                 {
                     QuestPlayer.ItemSlotIndex[count] = ID;
                     QuestPlayer.PlayerWeaponItemInfo[count].BulletCount = QuestPlayer.WeaponItemInfo[ID - 1].BulletCount;
                     QuestPlayer.PlayerWeaponItemInfo[count].BulletDist = QuestPlayer.WeaponItemInfo[ID - 1].BulletDist;
                     QuestPlayer.PlayerWeaponItemInfo[count].BulletLifeTime = QuestPlayer.WeaponItemInfo[ID - 1].BulletLifeTime;
                     QuestPlayer.PlayerWeaponItemInfo[count].BulletSpeed = QuestPlayer.WeaponItemInfo[ID - 1].BulletSpeed;
                     QuestPlayer.PlayerWeaponItemInfo[count].CombinLev = QuestPlayer.WeaponItemInfo[ID - 1].CombinLev;
                     QuestPlayer.PlayerWeaponItemInfo[count].Damage = QuestPlayer.WeaponItemInfo[ID - 1].Damage;
                     QuestPlayer.PlayerWeaponItemInfo[count].IconIndex = QuestPlayer.WeaponItemInfo[ID - 1].IconIndex;
                     QuestPlayer.PlayerWeaponItemInfo[count].Level = QuestPlayer.WeaponItemInfo[ID - 1].Level;
                     QuestPlayer.PlayerWeaponItemInfo[count].Money = QuestPlayer.WeaponItemInfo[ID - 1].Money;
                     QuestPlayer.PlayerWeaponItemInfo[count].ReLoad = QuestPlayer.WeaponItemInfo[ID - 1].ReLoad;
                     QuestPlayer.PlayerWeaponItemInfo[count].Name = QuestPlayer.WeaponItemInfo[ID - 1].Name;
                     break;
                 }
             }
         }
         // A jacket only records its id in the first empty jacket slot. If the slots are full,
         // nothing is added.
         if (Type == 11)
         {
             int LenghtJacket = QuestPlayer.JacketSlotIndex.GetLength(0);
             for (int count = 0; count < LenghtJacket; count++)
             {
                 if (QuestPlayer.JacketSlotIndex[count] == 0)
                 {
                     QuestPlayer.JacketSlotIndex[count] = ID;
                     break;
                 }
             }
         }
         // A use item stacks onto a slot that already holds the same id, and otherwise goes into
         // the first empty slot.
         if (Type == 1)
         {//소모성 아이템 획득시 원래 있는 거에다가 겹치던지 아님 새로 추가 !
             int Length;
             int tempCount = -1;
             bool bReStampSet = false;
             int TargetInterface = 0;
             Length = QuestPlayer.UseItemSlotIndex.GetLength(0);
             Debug.Log("InvenSaveItem SizeUseItem=" + Length);
             // The scan stops at a matching slot and remembers the first empty slot seen before
             // it. For slots [0,4,3], id 3 stacks onto slot 2, while id 9 goes into slot 0 with a
             // stack size of 1.
             for (int i = 0; i < Length; i++)
             {
                 if (QuestPlayer.UseItemSlotIndex[i] == 0)
                 {
                     if (tempCount == -1)
                     {
                         tempCount = i;
                     }
                 }
                 if (QuestPlayer.UseItemSlotIndex[i] == ID)
                 {
                     bReStampSet = true;
                     TargetInterface = i;
                     break;
                 }
             }

             //빈 슬롯이 없으면 추가하지 않음
             if (!bReStampSet && tempCount == -1)
             {
                 return;
             }

             //새로 추가 
             if (!bReStampSet)
             {
                 TargetInterface = tempCount;
                 QuestPlayer.UseItemSlotIndex[TargetInterface] = ID;
                 QuestPlayer.UseItemSlotSize[TargetInterface] = 1;
             }
             else
             {//수량 1 증가
                 QuestPlayer.UseItemSlotSize[TargetInterface] = QuestPlayer.UseItemSlotSize[TargetInterface] + 1;
             }

             //FindData.Type 1은 HP profotion, 2는 MP 
             //아이템 요소 추가
             int FindDataItemIndex = QuestPlayer.UseIteminfo[ID - 1].Type;
             if (FindDataItemIndex == 1)
             {
                 QuestPlayer.HpCount++;
             }
             if (FindDataItemIndex == 2)
             {
                 QuestPlayer.MpCount++;
             }
         }
     }
    
}
