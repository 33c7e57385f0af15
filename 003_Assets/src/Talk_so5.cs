/*
 * Runs one NPC's quest cycle: offering a quest, tracking whether an accepted quest is done, and
 * paying its reward. The trigger callbacks set bTalk while the player stands near the NPC.
 * FixedUpdate then swaps to the NPC camera, scans the player's in-progress quest list for a
 * finished quest owned by this NPC, and checks whether QuestNextID can be offered. OnGUI draws the
 * talk panel, the quest intro pages, the offer window and the reward box. Accepting writes the
 * quest's conditions into QuestPlayer.Questinfo and saves. Claiming a reward clears those
 * conditions, grants item, money and exp, moves the id to the completed list and saves again.
 */
using System;
using UnityEngine;

public class Talk_so5 : MonoBehaviour {
  
  /// <summary>
  /// Latch so that OnTriggerEnter's setup runs once per visit. It is cleared on trigger exit and
  /// when the offer window is dismissed.
  /// </summary>
  private bool Chktests;

  /// <summary>
  /// Identifies this NPC. Delivery targets and the NPCID of QuestNextID are compared against it,
  /// and OnTriggerExit uses it to undo a delivery mark.
  /// </summary>
  private int NpcID = 8;

  public Texture BackTextureClearQuest;
  public Texture BackSteamTalkFace;

  public GameObject CameraTYPE_NPC;
  public GameObject OrgCamera;

  public float TexPosX;
  public float TexPosY;

  public GUIStyle OkBtn;

  public GUIStyle NoBtn;

  public GUIStyle OkNpcBtn;

  public AudioClip BtnSound;

  public Texture TexItemMoney;
  public Texture TexItemExp;

  public GUISkin FontSkin;

  public GameSaveLoad SaveLoadFile;

  /// <summary>
  /// Master switch for the dialogue. While it is true, FixedUpdate switches to the NPC camera and
  /// OnGUI draws the talk and offer panels. Closing any panel sets it back to false.
  /// </summary>
  public bool bTalk;
  public GameObject QuestObject;
  public GameObject QuestComleteObject;
  public GameObject QuestPosition;

  /// <summary>
  /// Marker spawned when a quest is offered. The Challenge button destroys it.
  /// </summary>
  private GameObject thisQuestObj;
  /// <summary>
  /// Marker spawned when a quest is detected as completable, or at the delivery target on accepting
  /// a kind 11 quest. It is destroyed when the reward is claimed. A new detection overwrites the
  /// reference.
  /// </summary>
  private GameObject thisQuestComleteObj;

  /// <summary>
  /// Set when QuestNextID is already in the progress list. It suppresses both the offer window and
  /// the fallback "nothing to offer" panel.
  /// </summary>
  private bool bChk;
  /// <summary>
  /// Makes the offer check in FixedUpdate succeed at most once. Only the reward OK button clears
  /// it, so the next QuestNextID waits until a reward is claimed.
  /// </summary>
  private bool bInitChkQuest; 

  /// <summary>
  /// Id of the quest currently being completed. FixedUpdate skips this id, so one finished quest is
  /// not re-detected on every physics step, which would spawn a new marker each time. It is reset
  /// to 0 after the reward is paid.
  /// </summary>
  private int CompleteID;
  /// <summary>
  /// Quest kind (the quest's Flag01) of the quest being completed. The reward OK button uses it to
  /// pick which condition fields in Questinfo to reset.
  /// </summary>
  private int CompleteFlag;

  public Texture BackTextureQuest;
 
  public XmlFileReadWirte QuestData;
  public playerInventoryList QuestPlayer;
  public InventoryWin playerinvens;

  /// <summary>
  /// These four reward fields are shared. The offer window fills them from the offered quest, while
  /// FixedUpdate and DeliverQuestComplete fill them from the completed quest. The reward box
  /// displays and grants whatever they last held.
  /// </summary>
  private int CompensationItemType;
  private int CompensationItemID;
  private int CompensationMoney;
  private int CompensationExp;

  /// <summary>
  /// Counts OnGUI calls, not frames, and both banners share it. A banner is drawn while the count
  /// is 0 through 100, which is 101 calls, and the next call hides it and resets the count.
  /// </summary>
  private int DisplayTime;
  private int DisplayTimeMax = 100;
  /// <summary>
  /// Quest being offered. A nonzero value opens the offer window once the intro pages finish, and
  /// it stays set after a decline so the offer comes back on the next talk. It is cleared only by
  /// accepting.
  /// </summary>
  private int SelectQuestID;

  /// <summary>
  /// Set when a completable quest is found. While set, the normal offer and fallback panels are
  /// replaced by the completion line.
  /// </summary>
  public bool bQuestCompleteChk;
  /// <summary>
  /// Opens the reward box. OnGUI keeps forcing bTalk to false while it is set.
  /// </summary>
  public bool bQuestCompensation;

  private WordEntity SelectWordEntity;

  /// <summary>
  /// Index in QuestProgressListID of the quest being completed. The reward box reads the
  /// description from this slot, and the OK button zeroes the slot.
  /// </summary>
  private int CompleteListID;
  
  public bool bQuestEvent;

  /// <summary>
  /// After a reward is claimed, bQuestEvent is raised and EventID holds the completed quest id, for
  /// other components to read.
  /// </summary>
  public int EventID;
  /// <summary>
  /// Quest id this NPC should offer next. It is public so others can set it. It is cleared once the
  /// offer is made or accepted.
  /// </summary>
  public int QuestNextID;
  public bool bQuestResiveEvent;

  public Texture BgQuestAccepted;
  public Texture BgQuestComplete;
  public Texture[] NumberIcon;

  /// <summary>
  /// Flags for the "accepted" and "complete" banners in OnGUI. They are timed by DisplayTime.
  /// </summary>
  private bool bQuestMarkAccept;
  private bool bQuestMarkComplete;

  /// <summary>
  /// True while the multi-page quest intro is shown. The offer window waits until it drops to
  /// false.
  /// </summary>
  private bool bTalkProcess;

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
  /// World positions indexed by NPC id. A delivery quest's target NPC (Flag02) picks the entry
  /// where the highlight effect is placed.
  /// </summary>
  public Vector3[] QuestNpcPos;
  public GameObject QuestSelectNpcEff;
  private GameObject InstanceQuestSelectNpcEff;
  /// <summary>
  /// Quest id of the accepted delivery quest. It is set on accept and read by DeliverQuestComplete.
  /// </summary>
  public int DeliverQuestID;

  /// <summary>
  /// Lets OnTriggerStay reopen the talk while the player stays inside the trigger. The intro pages
  /// and a claimed reward set it to true, and the fallback panel sets it to false.
  /// </summary>
  public bool NextQuest;

  /// <summary>
  /// Current intro page. Page 0 shows a generic line, and pages 1 to 4 show the quest's own lines.
  /// </summary>
  public int CurQuestTalkPage;

  /// <summary>
  /// Preview images picked by quest kind. The first array is used when playerinvens.Languages is 0,
  /// the _En array otherwise.
  /// </summary>
  public Texture[] BgQuestinfoShotTex;
  public Texture[] BgQuestinfoShotTex_En;

  public Health HealthPlayer;
  public XmlTalkReadWirte XmlTalk;

  /// <summary>
  /// Character slot passed to SaveLoadFile.Save after accepting and after claiming a reward.
  /// </summary>
  public int SelectCharicID;

  void Awake() {

  }

  void start(){
    Chktests = false;
    bTalk = false;
  }  
  


  /// <summary>
  /// Only the first Player entry per visit opens the talk, and it always starts at intro page 0. If
  /// a delivery quest targets this NPC and has not been marked delivered, the entry marks it
  /// delivered and keeps the panel closed. The reward is then raised by FixedUpdate's kind 11
  /// branch or by DeliverQuestComplete.
  /// </summary>
  void OnTriggerEnter(Collider other) {

    if (other.gameObject.tag == "Player") {
      if(!Chktests) {
        Chktests = true;
        bTalk = true;
        playerinvens.bTalkNpc = true;
        CurQuestTalkPage = 0;
        if(QuestPlayer.Questinfo.bQuestDeliver && !QuestPlayer.Questinfo.bQuestResultDeliver && QuestPlayer.Questinfo.DecDeliverNpcID == NpcID) {
          QuestPlayer.Questinfo.bQuestResultDeliver = true;
          bTalk = false;
        }
      }
    }
  
  }

  /// <summary>
  /// While the player stays inside with the talk closed, NextQuest reopens it. This lets the next
  /// quest's dialogue follow a claimed reward without leaving the trigger.
  /// </summary>
  void OnTriggerStay(Collider other) {

    if (other.gameObject.tag == "Player") {
      if(!bTalk) {
        if(NextQuest) {
          Chktests = true;
          bTalk = true;
          playerinvens.bTalkNpc = true;

        }
      }
    }
  
  }
  /// <summary>
  /// Leaving resets the talk latches. It also undoes this NPC's delivery mark, so
  /// bQuestResultDeliver is only true while the player stands at the target NPC.
  /// </summary>
  void OnTriggerExit(Collider other) {
  
    if (other.gameObject.tag == "Player") {
      bTalk = false;
      Chktests = false;
      playerinvens.bTalkNpc = false;
      if (QuestPlayer.Questinfo.bQuestDeliver && QuestPlayer.Questinfo.bQuestResultDeliver && QuestPlayer.Questinfo.DecDeliverNpcID == NpcID) {
        QuestPlayer.Questinfo.bQuestResultDeliver = false;
        bTalk = false;
      }
    }    
    // This camera restore sits outside the tag check, so it runs when any collider leaves the
    // trigger.
    if (CameraTYPE_NPC.GetComponent<Camera>().enabled == true) {
        CameraTYPE_NPC.GetComponent<Camera>().enabled = false;
        OrgCamera.GetComponent<Camera>().enabled = true;
    }
    
  }
  /// <summary>
  /// Cancels a pending completion and reward box when the delivery is not currently marked done.
  /// </summary>
  public void NoDeliverQuestComplete() {
    if (!QuestPlayer.Questinfo.bQuestResultDeliver) {
      bQuestCompleteChk = false;
      bQuestCompensation = false;
    }
  }
  /// <summary>
  /// Pays out the accepted delivery quest directly, opening the reward box without the completion
  /// line or marker. It runs only while the delivery is marked done.
  /// </summary>
  public void DeliverQuestComplete() {
  if (QuestPlayer.Questinfo.bQuestResultDeliver) {
      // Finds the slot holding DeliverQuestID. For example, with the list [5, 12, 0] and id 12,
      // ChkSlot becomes 1. If the id is absent, ChkSlot stays 0.
      int size = QuestPlayer.Questinfo.QuestProgressListID.GetLength(0);
      int ChkSlot = 0;
      for (int i = 0; i < size; i++)
      {
         if (DeliverQuestID == QuestPlayer.Questinfo.QuestProgressListID[i])
         {
            ChkSlot = i;
            break;
         }
      }

      WordEntity FindData = QuestData.GetInfo(DeliverQuestID);

      CompensationItemType = FindData._itemID;
      CompensationItemID = FindData._CompensationItemID;
      CompensationMoney = FindData._Compensation;
      CompensationExp = FindData._Exp;
      CompleteListID = ChkSlot;
      // Kind 11 makes the reward OK button clear the delivery fields and destroy the target-NPC
      // effect.
      CompleteFlag = 11;
      bQuestCompleteChk = true;
      bQuestCompensation = true;
      CompleteID = DeliverQuestID;
      bTalk = false;
  } }

  void FixedUpdate(){
      // Requiring the original camera to be enabled makes the swap and the "NpcCAMTomas" animation
      // happen once per talk, not on every step.
      if(bTalk && OrgCamera.GetComponent<Camera>().enabled == true) {
          OrgCamera.GetComponent<Camera>().enabled = false;
          CameraTYPE_NPC.GetComponent<Camera>().enabled = true;
          CameraTYPE_NPC.animation.Play("NpcCAMTomas");
      }

      // Scans every slot of the progress list on each physics step. A 0 marks an empty slot, left
      // by a completed quest or never filled.
      int size = QuestPlayer.Questinfo.QuestProgressListID.GetLength(0);
      for (int i = 0; i < size; i++)
      {
         int chkQuestID = QuestPlayer.Questinfo.QuestProgressListID[i];
         if (chkQuestID == 0) continue;
         WordEntity FindData = QuestData.GetInfo(chkQuestID);
         
        // Only quests whose NPCID is the literal 8 are completed here, which equals NpcID's
        // initial value. Excluding CompleteID stops the same quest from being re-detected each
        // step.
        if (FindData.NPCID == 8 && CompleteID != chkQuestID) {
           // Flag01 is the quest kind. For the kill kinds 1, 2, 3, 6, 7, 8 and 9, Flag02 is the
           // required count. For example, Flag02 of 10 completes once the matching counter reaches
           // 10. Every matching branch breaks, so the reward fields describe exactly one quest.
           if(FindData.Flag01 == 1){
              if (QuestPlayer.Questinfo.bQuestHelMobKillCount) {
                if (FindData.Flag02 <= QuestPlayer.Questinfo.QuestHelMobKillCount) {
                  CompensationItemType = FindData._itemID;
                  CompensationItemID = FindData._CompensationItemID;
                  CompensationMoney = FindData._Compensation;
                  CompensationExp = FindData._Exp;
                  CompleteListID = i;
                  CompleteFlag = 1;

                  thisQuestComleteObj = Instantiate(QuestComleteObject, QuestPosition.transform.position, QuestPosition.transform.rotation) as GameObject;

                  bQuestCompleteChk = true;
                  CompleteID = chkQuestID;
                  Debug.Log("Coloetesa");
                  break;
                  
                }
              }
           }
           if (FindData.Flag01 == 2) {
              if(QuestPlayer.Questinfo.bQuestOreMobKillCount){
                if (FindData.Flag02 <= QuestPlayer.Questinfo.QuestOreMobKillCount) {
                  CompensationItemType = FindData._itemID;
                  CompensationItemID = FindData._CompensationItemID;
                  CompensationMoney = FindData._Compensation;
                  CompensationExp = FindData._Exp;
                  CompleteListID = i;
                  CompleteFlag = 2;

                  thisQuestComleteObj = Instantiate(QuestComleteObject, QuestPosition.transform.position, QuestPosition.transform.rotation) as GameObject;
                  
                  bQuestCompleteChk = true;
                  CompleteID = chkQuestID;
                  Debug.Log("Coloet111esa");
                  break;
                }
              }
           }
           if (FindData.Flag01 == 3) {
              if(QuestPlayer.Questinfo.bQuestBossHelMobKillCount){
                if (FindData.Flag02 <= QuestPlayer.Questinfo.QuestBossHelMobKillCount) {
                  CompensationItemType = FindData._itemID;
                  CompensationItemID = FindData._CompensationItemID;
                  CompensationMoney = FindData._Compensation;
                  CompensationExp = FindData._Exp;
                  CompleteListID = i;
                  CompleteFlag = 3;

                  thisQuestComleteObj = Instantiate(QuestComleteObject, QuestPosition.transform.position, QuestPosition.transform.rotation) as GameObject;
                  
                  bQuestCompleteChk = true;
                  CompleteID = chkQuestID;
                  Debug.Log("Coloet111esa");
                  break;
                }
              }
           }
           
           if (FindData.Flag01 == 6) {
              if(QuestPlayer.Questinfo.bQuestBetMobKillCount){
                if (FindData.Flag02 <= QuestPlayer.Questinfo.QuestBetMobKillCount) {
                  
                  CompensationItemType = FindData._itemID;
                  CompensationItemID = FindData._CompensationItemID;
                  CompensationMoney = FindData._Compensation;
                  CompensationExp = FindData._Exp;
                  CompleteListID = i;
                  CompleteFlag = 6;

                  thisQuestComleteObj = Instantiate(QuestComleteObject, QuestPosition.transform.position, QuestPosition.transform.rotation) as GameObject;
                  bQuestCompleteChk = true;
                  CompleteID = chkQuestID;
                  break;
                }
              }
           }
           if (FindData.Flag01 == 7) {
              if(QuestPlayer.Questinfo.bQuestbotdariMobKillCount){
                if (FindData.Flag02 <= QuestPlayer.Questinfo.QuestbotdariMobKillCount) {
                  
                  CompensationItemType = FindData._itemID;
                  CompensationItemID = FindData._CompensationItemID;
                  CompensationMoney = FindData._Compensation;
                  CompensationExp = FindData._Exp;
                  CompleteListID = i;
                  CompleteFlag = 7;

                  thisQuestComleteObj = Instantiate(QuestComleteObject, QuestPosition.transform.position, QuestPosition.transform.rotation) as GameObject;
                  
                  bQuestCompleteChk = true;
                  CompleteID = chkQuestID;
                  break;
                }
              }
           }
           if (FindData.Flag01 == 8) {
              if(QuestPlayer.Questinfo.bQuestmoiMobKillCount){
                if (FindData.Flag02 <= QuestPlayer.Questinfo.QuestmoiMobKillCount) {
                  
                  CompensationItemType = FindData._itemID;
                  CompensationItemID = FindData._CompensationItemID;
                  CompensationMoney = FindData._Compensation;
                  CompensationExp = FindData._Exp;
                  CompleteListID = i;
                  CompleteFlag = 8;

                  thisQuestComleteObj = Instantiate(QuestComleteObject, QuestPosition.transform.position, QuestPosition.transform.rotation) as GameObject;
                  
                  bQuestCompleteChk = true;
                  CompleteID = chkQuestID;
                  break;
                }
              }
           }
           if (FindData.Flag01 == 9) {
              if(QuestPlayer.Questinfo.bQuestKelterMobKillCount){
                if (FindData.Flag02 <= QuestPlayer.Questinfo.QuestKelterMobKillCount) {
                  
                  CompensationItemType = FindData._itemID;
                  CompensationItemID = FindData._CompensationItemID;
                  CompensationMoney = FindData._Compensation;
                  CompensationExp = FindData._Exp;
                  CompleteListID = i;
                  CompleteFlag = 9;

                  thisQuestComleteObj = Instantiate(QuestComleteObject, QuestPosition.transform.position, QuestPosition.transform.rotation) as GameObject;
                  
                  bQuestCompleteChk = true;
                  CompleteID = chkQuestID;
                  break;
                }
              }
           }
           // Kinds 10, 11, 12, 13, 5 and 15 have no count. Each needs its active flag and a result
           // flag that other code sets when the goal is met.
           if (FindData.Flag01 == 10) {
              if(QuestPlayer.Questinfo.bQuestCombinLv) {
                if (QuestPlayer.Questinfo.bQuestResultCombinLv) {
                  
                  CompensationItemType = FindData._itemID;
                  CompensationItemID = FindData._CompensationItemID;
                  CompensationMoney = FindData._Compensation;
                  CompensationExp = FindData._Exp;
                  CompleteListID = i;
                  CompleteFlag = 10;

                  thisQuestComleteObj = Instantiate(QuestComleteObject, QuestPosition.transform.position, QuestPosition.transform.rotation) as GameObject;
                  bQuestCompleteChk = true;
                  CompleteID = chkQuestID;
                  Debug.Log("Coloet111esa");
                  break;
                }
              }
           }
           // No marker is spawned for kind 11. Accepting it already placed one above the target
           // NPC in thisQuestComleteObj.
           if (FindData.Flag01 == 11) {
              if(QuestPlayer.Questinfo.bQuestDeliver) {
                if (QuestPlayer.Questinfo.bQuestResultDeliver) {
                  
                  CompensationItemType = FindData._itemID;
                  CompensationItemID = FindData._CompensationItemID;
                  CompensationMoney = FindData._Compensation;
                  CompensationExp = FindData._Exp;
                  CompleteListID = i;
                  CompleteFlag = 11;

                  bQuestCompleteChk = true;
                  CompleteID = chkQuestID;

                  break;
                }
              }
           }
           if (FindData.Flag01 == 12) {
              if(QuestPlayer.Questinfo.bQuestSell) {
                if (QuestPlayer.Questinfo.bQuestResultSell) {
                  
                  CompensationItemType = FindData._itemID;
                  CompensationItemID = FindData._CompensationItemID;
                  CompensationMoney = FindData._Compensation;
                  CompensationExp = FindData._Exp;
                  CompleteListID = i;
                  CompleteFlag = 12;

                  thisQuestComleteObj = Instantiate(QuestComleteObject, QuestPosition.transform.position, QuestPosition.transform.rotation) as GameObject;
                  bQuestCompleteChk = true;
                  CompleteID = chkQuestID;
                  break;
                }
              }
           }
           if (FindData.Flag01 == 13) {
              if(QuestPlayer.Questinfo.bQuestSkillLearn) {
                if (QuestPlayer.Questinfo.bQuestResultSkillLearn) {
                  
                  CompensationItemType = FindData._itemID;
                  CompensationItemID = FindData._CompensationItemID;
                  CompensationMoney = FindData._Compensation;
                  CompensationExp = FindData._Exp;
                  CompleteListID = i;
                  CompleteFlag = 13;

                  thisQuestComleteObj = Instantiate(QuestComleteObject, QuestPosition.transform.position, QuestPosition.transform.rotation) as GameObject;
                  bQuestCompleteChk = true;
                  CompleteID = chkQuestID;
                  break;
                }
              }
           }
           if (FindData.Flag01 == 5) {
              if (QuestPlayer.Questinfo.bStageClear) {
                if (QuestPlayer.Questinfo.bResultStageClear) {
                  
                  CompensationItemType = FindData._itemID;
                  CompensationItemID = FindData._CompensationItemID;
                  CompensationMoney = FindData._Compensation;
                  CompensationExp = FindData._Exp;
                  CompleteListID = i;
                  CompleteFlag = 5;

                  thisQuestComleteObj = Instantiate(QuestComleteObject, QuestPosition.transform.position, QuestPosition.transform.rotation) as GameObject;
                  
                  bQuestCompleteChk = true;
                  CompleteID = chkQuestID;
                  break;
                }
              }
           }
           // Kind 14 compares Flag04, not Flag02, with the collected item count.
           if (FindData.Flag01 == 14) {
              if(QuestPlayer.Questinfo.bQuestItemCollection) {
                Debug.Log("bQuestItemCollection-FindData.Flag04"+ FindData.Flag04 + "oo" + QuestPlayer.Questinfo.QuestItemCollectionCount);
                if (FindData.Flag04 <= QuestPlayer.Questinfo.QuestItemCollectionCount) {
                  
                  CompensationItemType = FindData._itemID;
                  CompensationItemID = FindData._CompensationItemID;
                  CompensationMoney = FindData._Compensation;
                  CompensationExp = FindData._Exp;
                  CompleteListID = i;
                  CompleteFlag = 14;

                  thisQuestComleteObj = Instantiate(QuestComleteObject, QuestPosition.transform.position, QuestPosition.transform.rotation) as GameObject;
                  
                  bQuestCompleteChk = true;
                  CompleteID = chkQuestID;
                  break;
                }
              }
           }
           if (FindData.Flag01 == 15) {
              if(QuestPlayer.Questinfo.bQuestCombinCryStalLv) {
                if (QuestPlayer.Questinfo.bQuestResultCrytalCombinLv) {
                  
                  CompensationItemType = FindData._itemID;
                  CompensationItemID = FindData._CompensationItemID;
                  CompensationMoney = FindData._Compensation;
                  CompensationExp = FindData._Exp;
                  CompleteListID = i;
                  CompleteFlag = 15;

                  thisQuestComleteObj = Instantiate(QuestComleteObject, QuestPosition.transform.position, QuestPosition.transform.rotation) as GameObject;
                  bQuestCompleteChk = true;
                  CompleteID = chkQuestID;
                  Debug.Log("Coloet111esa");
                  break;
                }
              }
           }
        }
      }

      // Offer check. It runs every step until an offer is made, because bInitChkQuest stays false
      // until then.
      if (QuestNextID != 0) {
        if (!bInitChkQuest) {
          
          int progressCount = QuestPlayer.Questinfo.QuestProgressListID.GetLength(0);
          bChk = false;
          Debug.Log("QuestProgressCount" + progressCount);

          WordEntity FindData = QuestData.GetInfo(QuestNextID);

          // Flag05 is the minimum player level. For example, Flag05 of 5 against MyLevel 4 means
          // no offer yet, and the check simply repeats on later steps.
          float minLevelCondition = FindData.Flag05;

          if (minLevelCondition <= HealthPlayer.MyLevel) {
        
    
            if (NpcID == FindData.NPCID) {
              // Checks every slot without breaking. Any slot holding QuestNextID sets bChk, which
              // blocks the offer.
              for (int i = 0; i < progressCount; i++) {
                if (QuestNextID == QuestPlayer.Questinfo.QuestProgressListID[i]) {
                  Debug.Log("bChk = true");
                  bChk = true;
                }
              }
              // Spawns the offer marker, hands the id to SelectQuestID and starts the intro pages.
              // Clearing QuestNextID and latching bInitChkQuest keep this from running again.
              if (!bChk) {
                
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
  }

  void OnGUI() {

    // Both banners count with the same DisplayTime. If both are raised together, each call
    // advances the shared count twice.
    if (bQuestMarkComplete) {
      if (DisplayTime > DisplayTimeMax) {
        bQuestMarkComplete = false;
        DisplayTime = 0;
      } else {
        DisplayTime++;
        
        GUI.DrawTexture(new Rect(Screen.width / 2-70.1f, Screen.height / 2-57.940f, 148f, 63f), BgQuestComplete);
      }
    }
    if (bQuestMarkAccept) {
      if (DisplayTime > DisplayTimeMax) {
        bQuestMarkAccept = false;
        DisplayTime = 0;
      } else {
        DisplayTime++;
        GUI.DrawTexture(new Rect(Screen.width / 2 - 70.1f, Screen.height / 2 - 57.940f, 148f, 63f), BgQuestAccepted);
      }
    }
    if (bTalk) {

      GUI.skin = FontSkin;
      if (bQuestCompleteChk) {
        if (!bQuestCompensation) {
          GUI.DrawTexture(new Rect(0f, Screen.height / 2 + 62, 800f, 183f), BackSteamTalkFace);

          GUI.Label(new Rect(240.57f, 378.30f, 600f, 240f), XmlTalk.GetInfo(15).Talk01);
          
          if (GUI.Button(new Rect(Screen.width / 2 + 300, Screen.height / 2 + 159f, 64f, 64f), string.Empty, OkNpcBtn)) {
            bQuestCompensation = true;
          }
        }
      } else {
        if (bTalkProcess) {
          GUI.DrawTexture(new Rect(0f, Screen.height / 2 + 62, 800f, 183f), BackSteamTalkFace);
          if (CurQuestTalkPage == 0) {
            GUI.Label(new Rect(85f, 378.30f, 600f, 240f), XmlTalk.GetInfo(16).Talk01);
          }
          if (GUI.Button(new Rect(Screen.width / 2 + 300, Screen.height / 2 + 159f, 64f, 64f), string.Empty, OkNpcBtn)) {
            QuestData.SetInfo(SelectQuestID);
            CurQuestTalkPage++;
          }
          if (QuestData._currentWord != null) {
            Debug.Log("TalkCount"+CurQuestTalkPage +"  TalkSize"+ QuestData._currentWord._QuestTalkSize);
            // _QuestTalkSize counts page 0 too. For example, a size of 3 shows pages 1 and 2.
            // Pressing OK on page 2 gives page 3, the test 3 > 3 fails, and the intro ends with
            // the page reset.
            if (QuestData._currentWord._QuestTalkSize > CurQuestTalkPage) {
              if (CurQuestTalkPage == 1) {
                GUI.Label(new Rect(85f, 378.30f, 600f, 240f), QuestData._currentWord._QuestTalk01);
              }
              if (CurQuestTalkPage == 2) {
                GUI.Label(new Rect(85f, 378.30f, 600f, 240f), QuestData._currentWord._QuestTalk02);
              }
              if (CurQuestTalkPage == 3) {
                GUI.Label(new Rect(85f, 378.30f, 600f, 240f), QuestData._currentWord._QuestTalk03);
              }
              if (CurQuestTalkPage == 4) {
                GUI.Label(new Rect(85f, 378.30f, 600f, 240f), QuestData._currentWord._QuestTalk04);
              }

            } else {
              bTalkProcess = false;
              CurQuestTalkPage = 0;
            }
          }
          NextQuest = true;
        } else {
          NextQuest = false;
        }
        // Offer window. It appears once the intro has ended, while the quest is not already in
        // progress and an id is selected.
        if (!bChk && SelectQuestID != 0 && !bTalkProcess) {

          GUI.DrawTexture(new Rect(0f, 0f, 800f, 480f), BgQuest);
          GUI.DrawTexture(new Rect(285f, 80.67f, 512f, 256f), BgChildNextQuest);
          GUI.DrawTexture(new Rect(-31.48f, 80.96f, 512f, 256f), BgDengeonPreviewWin);
          // SetInfo is called on every OnGUI pass, so _currentWord always describes SelectQuestID
          // here.
          QuestData.SetInfo(SelectQuestID);

          GUI.color = Color.yellow;
          GUI.Label(new Rect(Screen.width / 2 - 220.720f, Screen.height / 2 - 136.61f, 100f, 100f), QuestData._currentWord._QuestName);
          GUI.color = Color.white;
          GUI.Label(new Rect(Screen.width / 2 + 26.140f, Screen.height / 2 - 102.35f, 250f, 100f), QuestData._currentWord.QuestInfo);
          // Overwrites the shared reward fields with the offered quest's reward.
          CompensationItemID = QuestData._currentWord._CompensationItemID;
          CompensationItemType = QuestData._currentWord.itemID;
          CompensationMoney = QuestData._currentWord._Compensation;
          CompensationExp = QuestData._currentWord._Exp;

          SelectWordEntity = QuestData._currentWord;

          if (playerinvens.Languages == 0) {
            // Kind 11 uses its target NPC id (Flag02) as the image index. The other kinds use
            // fixed indexes, with index 1 as the default.
            if (SelectWordEntity.Flag01 == 11) {
              int QuestShotID = SelectWordEntity.Flag02;
              GUI.DrawTexture(new Rect(Screen.width / 2 - 285.23f, Screen.height / 2 - 89.32f, 215f, 165f), BgQuestinfoShotTex[QuestShotID]);
            } else if (SelectWordEntity.Flag01 == 12) {
              GUI.DrawTexture(new Rect(Screen.width / 2 - 285.23f, Screen.height / 2 - 89.32f, 215f, 165f), BgQuestinfoShotTex[0]);
            } else if (SelectWordEntity.Flag01 == 13) {
              GUI.DrawTexture(new Rect(Screen.width / 2 - 285.23f, Screen.height / 2 - 89.32f, 215f, 165f), BgQuestinfoShotTex[5]);
            } else if (SelectWordEntity.Flag01 == 1) {
              GUI.DrawTexture(new Rect(Screen.width / 2 - 285.23f, Screen.height / 2 - 89.32f, 215f, 165f), BgQuestinfoShotTex[6]);
            } else if (SelectWordEntity.Flag01 == 2) {
              GUI.DrawTexture(new Rect(Screen.width / 2 - 285.23f, Screen.height / 2 - 89.32f, 215f, 165f), BgQuestinfoShotTex[7]);
            } else {
              GUI.DrawTexture(new Rect(Screen.width / 2 - 285.23f, Screen.height / 2 - 89.32f, 215f, 165f), BgQuestinfoShotTex[1]);
            }
          } else {
            if (SelectWordEntity.Flag01 == 11) {
              int QuestShotID = SelectWordEntity.Flag02;
              GUI.DrawTexture(new Rect(Screen.width / 2 - 285.23f, Screen.height / 2 - 89.32f, 215f, 165f), BgQuestinfoShotTex_En[QuestShotID]);
            } else if (SelectWordEntity.Flag01 == 12) {
              GUI.DrawTexture(new Rect(Screen.width / 2 - 285.23f, Screen.height / 2 - 89.32f, 215f, 165f), BgQuestinfoShotTex_En[0]);
            } else if (SelectWordEntity.Flag01 == 13) {
              GUI.DrawTexture(new Rect(Screen.width / 2 - 285.23f, Screen.height / 2 - 89.32f, 215f, 165f), BgQuestinfoShotTex_En[5]);
            } else if (SelectWordEntity.Flag01 == 1) {
              GUI.DrawTexture(new Rect(Screen.width / 2 - 285.23f, Screen.height / 2 - 89.32f, 215f, 165f), BgQuestinfoShotTex_En[6]);
            } else if (SelectWordEntity.Flag01 == 2) {
              GUI.DrawTexture(new Rect(Screen.width / 2 - 285.23f, Screen.height / 2 - 89.32f, 215f, 165f), BgQuestinfoShotTex_En[7]);
            } else {
              GUI.DrawTexture(new Rect(Screen.width / 2 - 285.23f, Screen.height / 2 - 89.32f, 215f, 165f), BgQuestinfoShotTex_En[1]);
            }
          }
          // Item type 10 draws from WeaponItemInfo, 11 from SteamTongItem1 and 1 from UseIteminfo.
          // Reward item ids are 1-based, so id 1 reads element 0.
          if (CompensationItemType == 10) {
            GUI.DrawTexture(new Rect(Screen.width / 2 + 24.42f, Screen.height / 2 + 8.67f, 64f, 64f), playerinvens.ItemInvenIconSlot[QuestPlayer.WeaponItemInfo[CompensationItemID - 1].IconIndex]);
          }
          if (CompensationItemType == 11) {
            GUI.DrawTexture(new Rect(Screen.width / 2 + 24.42f, Screen.height / 2 + 8.67f, 64f, 64f), playerinvens.ItemInvenJacketIconSlot[QuestPlayer.SteamTongItem1[CompensationItemID - 1].Iconid]);
          }
          if (CompensationItemType == 1) {
            GUI.DrawTexture(new Rect(Screen.width / 2 + 24.42f, Screen.height / 2 + 8.67f, 64f, 64f), playerinvens.ItemInvenUseItemIconSlot[QuestPlayer.UseIteminfo[CompensationItemID - 1].Iconid]);
          }
          GUI.DrawTexture(new Rect(Screen.width / 2 + 126.4f, Screen.height / 2 + 19.36f, 32f, 32f), TexItemMoney);

          GUI.color = Color.yellow;
          GUI.Label(new Rect(Screen.width / 2 + 129.83f, Screen.height / 2 + 52.75f, 150f, 30f), "" + CompensationMoney);
          GUI.color = Color.white;
          GUI.Label(new Rect(Screen.width / 2 + 216.65f, Screen.height / 2 + 28.72f, 150f, 30f), "Exp");
          GUI.Label(new Rect(Screen.width / 2 + 220.65f, Screen.height / 2 + 53.95f, 150f, 30f), "" + CompensationExp);
          // Declining or closing only hides the talk and restores the camera. SelectQuestID and
          // the offer marker stay, so the same offer shows again on the next visit.
          if (GUI.Button(new Rect(Screen.width / 2 - 20, Screen.height / 2 + 118.05f, 128f, 64f), string.Empty, BtnQuestNo)) {

            bTalk = false;
            Chktests = false;
            
            if(CameraTYPE_NPC.GetComponent<Camera>().enabled == true) {
                CameraTYPE_NPC.GetComponent<Camera>().enabled = false;
                OrgCamera.GetComponent<Camera>().enabled = true;
            }
          }
          if (GUI.Button(new Rect(Screen.width / 2 + 280, Screen.height / 2 + 145.63f, 32f, 32f), string.Empty, BtnWndClose)) {
            bTalk = false;
            Chktests = false;
            
            if(CameraTYPE_NPC.GetComponent<Camera>().enabled == true) {
                CameraTYPE_NPC.GetComponent<Camera>().enabled = false;
                OrgCamera.GetComponent<Camera>().enabled = true;
            }
            
          }
          // Accepting destroys the offer marker after 0.1 s and clears QuestNextID. It then copies
          // the quest's condition parameters into Questinfo by kind.
          if (GUI.Button(new Rect(Screen.width / 2 - 152.96f, Screen.height / 2 + 118.05f, 128f, 64f), string.Empty, BtnChallenge)) {
            Destroy(thisQuestObj, 0.1f);
            QuestNextID = 0;

            if ((bool)audio && (bool)BtnSound) {
              audio.clip = BtnSound;
              audio.volume = 0.6f;
              audio.Play();
            }
            
            // For the kill kinds, Flag03 is stored as the stage and Flag04 as the dungeon. The
            // kill counters are not reset here but when the reward is claimed.
            if (SelectWordEntity.Flag01 == 1) {
              QuestPlayer.Questinfo.bQuestHelMobKillCount = true;
              QuestPlayer.Questinfo.QuestHelMobKillStage = SelectWordEntity.Flag03;
              QuestPlayer.Questinfo.QuestHelMobKillDengeon = SelectWordEntity.Flag04;
            } 
            
            if (SelectWordEntity.Flag01 == 2) {
              QuestPlayer.Questinfo.bQuestOreMobKillCount = true;
              QuestPlayer.Questinfo.QuestOreMobKillStage = SelectWordEntity.Flag03;
              QuestPlayer.Questinfo.QuestOreMobKillDengeon = SelectWordEntity.Flag04;
            }
            if (SelectWordEntity.Flag01 == 3) {
              QuestPlayer.Questinfo.bQuestBossHelMobKillCount = true;
              QuestPlayer.Questinfo.QuestHelBossMobKillStage = SelectWordEntity.Flag03;
              QuestPlayer.Questinfo.QuestHelBossMobKillDengeon = SelectWordEntity.Flag04;
            }
            // A stage-clear quest starts with its result flag false. Flag02, Flag03 and Flag04
            // become the stage id, level and rebirth values it waits for.
            if (SelectWordEntity.Flag01 == 5) {
              QuestPlayer.Questinfo.bStageClear = true;
              QuestPlayer.Questinfo.bResultStageClear = false;
              QuestPlayer.Questinfo.StageClearID = SelectWordEntity.Flag02;
              QuestPlayer.Questinfo.StageClearLv = SelectWordEntity.Flag03;
              QuestPlayer.Questinfo.StageClearRebirth = SelectWordEntity.Flag04;
              Debug.Log("Questinfo"+QuestPlayer.Questinfo.StageClearID + QuestPlayer.Questinfo.StageClearLv);
            }
            if (SelectWordEntity.Flag01 == 6) {
              QuestPlayer.Questinfo.bQuestBetMobKillCount = true;
              QuestPlayer.Questinfo.QuestBetMobKillStage = SelectWordEntity.Flag03;
              QuestPlayer.Questinfo.QuestBetMobKillDengeon = SelectWordEntity.Flag04;
            }
            if (SelectWordEntity.Flag01 == 7) {
              QuestPlayer.Questinfo.bQuestbotdariMobKillCount = true;
              QuestPlayer.Questinfo.QuestBotdariMobKillStage = SelectWordEntity.Flag03;
              QuestPlayer.Questinfo.QuestBotdariMobKillDengeon = SelectWordEntity.Flag04;
            }
            if (SelectWordEntity.Flag01 == 8) {
              QuestPlayer.Questinfo.bQuestmoiMobKillCount = true;
              QuestPlayer.Questinfo.QuestMoiMobKillStage = SelectWordEntity.Flag03;
              QuestPlayer.Questinfo.QuestMoiMobKillDengeon = SelectWordEntity.Flag04;
            }
            if (SelectWordEntity.Flag01 == 9) {
              QuestPlayer.Questinfo.bQuestKelterMobKillCount = true;
              QuestPlayer.Questinfo.QuestKelterMobKillStage = SelectWordEntity.Flag03;
              QuestPlayer.Questinfo.QuestKelterMobKillDengeon = SelectWordEntity.Flag04;
            }

            int deliverNPCID = 0;
            if (SelectWordEntity.Flag01 == 10) {
              QuestPlayer.Questinfo.bQuestCombinLv = true;
              QuestPlayer.Questinfo.QuestCombinLvType = SelectWordEntity.Flag02;
              QuestPlayer.Questinfo.QuestCombinLvItem = SelectWordEntity.Flag03;
            }
            // Delivery: Flag02 is the target NPC id, and this NPC is recorded as the source. The
            // effect is placed at QuestNpcPos[target] and the marker 1.8 units above it. A target
            // of 0 skips both.
            if (SelectWordEntity.Flag01 == 11) {
              QuestPlayer.Questinfo.bQuestDeliver = true;
              DeliverQuestID = SelectQuestID;
              QuestPlayer.Questinfo.DecDeliverNpcID = SelectWordEntity.Flag02;
              QuestPlayer.Questinfo.SrcDeliverNpcID = NpcID;
              deliverNPCID = SelectWordEntity.Flag02;
              if (deliverNPCID != 0) {
                Vector3 thisDeliverEffectPos = (Vector3)QuestNpcPos[deliverNPCID];
                thisDeliverEffectPos.y += 1.80f;
                InstanceQuestSelectNpcEff = Instantiate(QuestSelectNpcEff, QuestNpcPos[deliverNPCID], QuestSelectNpcEff.transform.rotation) as GameObject;
                thisQuestComleteObj = Instantiate(QuestComleteObject, thisDeliverEffectPos, QuestPosition.transform.rotation) as GameObject;
              }
            }
            if (SelectWordEntity.Flag01 == 12) {
              QuestPlayer.Questinfo.bQuestSell = true;
              QuestPlayer.Questinfo.QuestSellId = SelectWordEntity.Flag02;
              QuestPlayer.Questinfo.QuestSellType = SelectWordEntity.Flag03;
            }
            if (SelectWordEntity.Flag01 == 13) {
              QuestPlayer.Questinfo.bQuestSkillLearn = true;
            }
            if (SelectWordEntity.Flag01 == 14) {
              Debug.Log("bQuestItemCollection");
              QuestPlayer.Questinfo.bQuestItemCollection = true;
              QuestPlayer.Questinfo.QuestDropMob = SelectWordEntity.Flag02;
              QuestPlayer.Questinfo.QuestItemCollectionID = SelectWordEntity.Flag03;
            }
            if (SelectWordEntity.Flag01 == 15) {
              QuestPlayer.Questinfo.bQuestCombinCryStalLv = true;
              QuestPlayer.Questinfo.QuestCombinCryStalLvType = SelectWordEntity.Flag02;
              QuestPlayer.Questinfo.QuestCombinCryStalLvItem = SelectWordEntity.Flag03;
            }
            // Places the quest in the progress list. An empty list uses slot 0. Otherwise, the
            // first Count slots are searched for a hole left by a completed quest, and if none is
            // found the quest is appended at index Count. For example, [7, 0, 9] with Count 2
            // reuses slot 1.
            if (QuestPlayer.Questinfo.QuestProgressCount == 0) {
              QuestPlayer.Questinfo.QuestProgressListID[0] = SelectQuestID;
              QuestPlayer.Questinfo.QuestProgressCount += 1;
            } else {
              int QuestSlotSize = QuestPlayer.Questinfo.QuestProgressCount;
              bool SlotChk = false;
              for (int i = 0; i < QuestSlotSize; i++) {
                if (QuestPlayer.Questinfo.QuestProgressListID[i] == 0) {
                  QuestPlayer.Questinfo.QuestProgressListID[i] = SelectQuestID;
                  SlotChk = true;
                  QuestPlayer.Questinfo.QuestProgressCount++;
                  break;
                }
              }
              if (!SlotChk) {
                QuestPlayer.Questinfo.QuestProgressListID[QuestPlayer.Questinfo.QuestProgressCount] = SelectQuestID;
                QuestPlayer.Questinfo.QuestProgressCount += 1;
              }
            }
            bQuestMarkAccept = true;

            // Saving happens after the conditions and the slot are written, so the save contains
            // the accepted quest.
            SaveLoadFile.Save(SelectCharicID);
            
            if(CameraTYPE_NPC.GetComponent<Camera>().enabled == true) {
                CameraTYPE_NPC.GetComponent<Camera>().enabled = false;
                OrgCamera.GetComponent<Camera>().enabled = true;
            }
            
            // Clearing SelectQuestID closes the offer window.
            SelectQuestID = 0;
            bTalk = false;
          }
        }
      }
    }

    // Reward box. It is drawn on every pass while the flag is set, and it keeps the talk closed
    // and tells the inventory to hide its own display.
    if (bQuestCompensation) {
      
      bTalk = false;

      playerinvens.QuestCompensationNoDisplay = true;

      GUI.skin = FontSkin;
      GUI.DrawTexture(new Rect(Screen.width / 2 - 226.76f, Screen.height / 2 - 264.90f, 512f, 512f), BgBoxCompensation);
      GUI.DrawTexture(new Rect(Screen.width / 2 - 225, Screen.height / 2 - 160, 512f, 256f), BgBoxCompensationText);

      // Reads the description from the quest in slot CompleteListID. This slot must still hold the
      // completing quest, which is why it is zeroed only after the payout.
      int thisQuestCompleteID = QuestPlayer.Questinfo.QuestProgressListID[CompleteListID];

      WordEntity FindData = QuestData.GetInfo(thisQuestCompleteID);
      GUI.Label(new Rect(Screen.width / 2 - 100.5f, Screen.height / 2 - 82.650f, 260f, 410f), FindData.QuestInfo);

      GUI.color = Color.yellow;
      GUI.Label(new Rect(Screen.width / 2 + 78.2f, Screen.height / 2 + 26, 500f, 140f), "" + CompensationMoney);
      GUI.color = Color.white;
      GUI.Label(new Rect(Screen.width / 2 + 6.2f, Screen.height / 2, 150f, 30f), "Exp    :         " + CompensationExp);

      if (CompensationItemType == 10) {
        GUI.DrawTexture(new Rect(Screen.width / 2 - 85.96f, Screen.height / 2 - 10.150f, 64f, 64f), playerinvens.ItemInvenIconSlot[QuestPlayer.WeaponItemInfo[CompensationItemID - 1].IconIndex]);
      }
      if (CompensationItemType == 11) {
        GUI.DrawTexture(new Rect(Screen.width / 2 - 85.96f, Screen.height / 2 - 10.150f, 64f, 64f), playerinvens.ItemInvenJacketIconSlot[QuestPlayer.SteamTongItem1[CompensationItemID - 1].Iconid]);
      }
      if (CompensationItemType == 1) {
        GUI.DrawTexture(new Rect(Screen.width / 2 - 85.96f, Screen.height / 2 - 10.150f, 64f, 64f), playerinvens.ItemInvenUseItemIconSlot[QuestPlayer.UseIteminfo[CompensationItemID - 1].Iconid]);
      }
      
      
      if (GUI.Button(new Rect(Screen.width / 2 -27.37f, Screen.height / 2 + 85.48f, 127f, 50f), string.Empty, OkBtn)) {
        bQuestCompensation = false;
        bQuestCompleteChk = false;
        playerinvens.QuestCompensationNoDisplay = false;
        if (thisQuestComleteObj != null) {
          Destroy(thisQuestComleteObj);
        }

        // Raising NextQuest lets OnTriggerStay reopen the talk for a follow-up quest. CompleteFlag
        // then selects which kind's condition fields to reset, so the next quest of that kind
        // starts from zero.
        NextQuest = true;
        if (CompleteFlag == 1) {
          QuestPlayer.Questinfo.bQuestHelMobKillCount = false;
          QuestPlayer.Questinfo.QuestHelMobKillCount = 0;
        }
        if (CompleteFlag == 2) {
          QuestPlayer.Questinfo.bQuestOreMobKillCount = false;
          QuestPlayer.Questinfo.QuestOreMobKillCount = 0;
        }
        if (CompleteFlag == 3) {
          QuestPlayer.Questinfo.bQuestBossHelMobKillCount = false;
          QuestPlayer.Questinfo.QuestBossHelMobKillCount = 0;
        }
        if (CompleteFlag == 5) {
          QuestPlayer.Questinfo.bStageClear = false;
          QuestPlayer.Questinfo.bResultStageClear = false;
          QuestPlayer.Questinfo.StageClearID = 0;
          QuestPlayer.Questinfo.StageClearLv = 0;
          QuestPlayer.Questinfo.StageClearRebirth = 0;
        }
        if (CompleteFlag == 6) {
          QuestPlayer.Questinfo.bQuestBetMobKillCount = false;
          QuestPlayer.Questinfo.QuestBetMobKillCount = 0;
        }
        if (CompleteFlag == 7) {
          QuestPlayer.Questinfo.bQuestbotdariMobKillCount = false;
          QuestPlayer.Questinfo.QuestbotdariMobKillCount = 0;
        }
        if (CompleteFlag == 8) {
          QuestPlayer.Questinfo.bQuestmoiMobKillCount = false;
          QuestPlayer.Questinfo.QuestmoiMobKillCount = 0;
        }
        if (CompleteFlag == 9) {
          QuestPlayer.Questinfo.bQuestKelterMobKillCount = false;
          QuestPlayer.Questinfo.QuestKelterMobKillCount = 0;
        }
        if (CompleteFlag == 10) {
          QuestPlayer.Questinfo.bQuestCombinLv = false;
          QuestPlayer.Questinfo.bQuestResultCombinLv = false;
          QuestPlayer.Questinfo.QuestCombinLvType = 0;
          QuestPlayer.Questinfo.QuestCombinLvItem = 0;
        }          
        // Delivery cleanup also removes the target-NPC effect and clears both NPC ids and the
        // delivered mark.
        if (CompleteFlag == 11) {

          if (InstanceQuestSelectNpcEff != null) {
              Destroy(InstanceQuestSelectNpcEff);
          }
          if (thisQuestComleteObj != null) {
            Destroy(thisQuestComleteObj);
          }

          QuestPlayer.Questinfo.bQuestDeliver = false;
          QuestPlayer.Questinfo.DecDeliverNpcID = 0;
          QuestPlayer.Questinfo.SrcDeliverNpcID = 0;
          QuestPlayer.Questinfo.bQuestResultDeliver = false;
        }
        
        if (CompleteFlag == 12) {
          QuestPlayer.Questinfo.bQuestSell = false;
          QuestPlayer.Questinfo.bQuestResultSell = false;
          QuestPlayer.Questinfo.QuestSellId = 0;
          QuestPlayer.Questinfo.QuestSellType = 0;
        }
        if (CompleteFlag == 13) {
          QuestPlayer.Questinfo.bQuestSkillLearn = false;
          QuestPlayer.Questinfo.bQuestResultSkillLearn = false;
        }
        if (CompleteFlag == 14) {
          Debug.Log("bQuestItemCollection-CompleteFlag");
          QuestPlayer.Questinfo.bQuestItemCollection = false;
          QuestPlayer.Questinfo.QuestDropMob = 0;
          QuestPlayer.Questinfo.QuestItemCollectionID = 0;
          QuestPlayer.Questinfo.QuestItemCollectionCount = 0;
        }
        if (CompleteFlag == 15) {
          QuestPlayer.Questinfo.bQuestCombinCryStalLv = false;
          QuestPlayer.Questinfo.bQuestResultCrytalCombinLv = false;
          QuestPlayer.Questinfo.QuestCombinCryStalLvType = 0;
          QuestPlayer.Questinfo.QuestCombinCryStalLvItem = 0;
        }
        // Pays out: item, money and exp. The slot is then zeroed and the count lowered, leaving a
        // hole that accepting can reuse, and the id is appended to the completed list at index
        // QuestCompleteCount.
        InvenSaveItem(CompensationItemType, CompensationItemID);
        QuestPlayer.GameMoney = QuestPlayer.GameMoney + CompensationMoney;
        HealthPlayer.MyExp = HealthPlayer.MyExp + CompensationExp;
        QuestPlayer.Questinfo.QuestProgressCount--;
        QuestPlayer.Questinfo.QuestProgressListID[CompleteListID] = 0;
        QuestPlayer.Questinfo.QuestCompleteListID[QuestPlayer.Questinfo.QuestCompleteCount] = CompleteID;
        QuestPlayer.Questinfo.QuestCompleteCount++;

        // Saving comes after all progress and reward changes.
        SaveLoadFile.Save(SelectCharicID);

        bQuestEvent = true;
        EventID = CompleteID;
        
        CompleteID = 0;
        CompleteFlag = 0;
        bQuestMarkComplete =true;
        // Clearing bInitChkQuest re-enables the offer check, so a QuestNextID set by others can be
        // offered next.
        bInitChkQuest = false;

        if(CameraTYPE_NPC.GetComponent<Camera>().enabled == true) {
          CameraTYPE_NPC.GetComponent<Camera>().enabled = false;
          OrgCamera.GetComponent<Camera>().enabled = true;
        }
      }
    }
    if (!bQuestCompensation) {
      if (!bQuestCompleteChk) {
        if (!bChk) {
          if (SelectQuestID == 0) {
            if (bTalk) {
              if (!NextQuest) {
                GUI.DrawTexture(new Rect(0f, Screen.height / 2 + 61.88f, 800f, 183f), BackTextureQuest);
                GUI.Label(new Rect(74.68f, 380.82f, 600f, 240f), XmlTalk.GetInfo(17).Talk01);

                if (GUI.Button(new Rect(Screen.width / 2 + 300, Screen.height / 2 + 159f, 64f, 64f), string.Empty, OkNpcBtn)) {
                  bTalk = false;
                  
                  if(CameraTYPE_NPC.GetComponent<Camera>().enabled == true) {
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
  }

  /// <summary>
  /// Adds one reward item to the player's inventory by type. Type 10 and 11 items go into the first
  /// slot holding 0, and if no such slot exists nothing is added. IDs are 1-based indexes into the
  /// item tables.
  /// </summary>
  void InvenSaveItem(int Type, int ID) {
    if (Type == 10) {
      int size = QuestPlayer.ItemSlotIndex.GetLength(0);
      for (int i = 0; i < size; i++) {
        // The weapon's template stats are copied field by field from WeaponItemInfo[ID - 1] into
        // the player's record for the same slot.
        if (QuestPlayer.ItemSlotIndex[i] == 0) {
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
    if (Type == 11) {
      int size = QuestPlayer.JacketSlotIndex.GetLength(0);
      for (int i = 0; i < size; i++) {
        if (QuestPlayer.JacketSlotIndex[i] == 0) {
          QuestPlayer.JacketSlotIndex[i] = ID;
          break;
        }
      }
    }
    // Use items stack. A slot already holding ID gains one, otherwise the first empty slot gets
    // the item with size 1. For example, [3, 0, 5] with ID 5 stacks on slot 2, and with ID 4 it
    // fills slot 1. With no match and no empty slot, nothing is added.
    if (Type == 1) {
      int size;
      int EmptySlotID = -1;
      bool ChkSameType = false;
      int thisSameTypeSlot = 0;
      size = QuestPlayer.UseItemSlotIndex.GetLength(0);
      Debug.Log("InvenSaveItem SizeUseItem="+size);
      for (int i = 0; i < size; i++) {
        if (QuestPlayer.UseItemSlotIndex[i] == 0 && EmptySlotID == -1) {
          EmptySlotID = i;
        }
        if (QuestPlayer.UseItemSlotIndex[i] == ID) {
          ChkSameType = true;
          thisSameTypeSlot = i;
          break;
        }
      }
      if (!ChkSameType) {
        if (EmptySlotID == -1) {
          return;
        }
        thisSameTypeSlot = EmptySlotID;
        QuestPlayer.UseItemSlotIndex[thisSameTypeSlot] = ID;
        QuestPlayer.UseItemSlotSize[thisSameTypeSlot] = 1;
      } else {
        QuestPlayer.UseItemSlotSize[thisSameTypeSlot]++;
      }
      
      // The item's Type decides which counter grows: 1 increments HpCount and 2 increments
      // MpCount. Other types change neither.
      int thisItemType = QuestPlayer.UseIteminfo[ID - 1].Type;
      if (thisItemType == 1) {
        QuestPlayer.HpCount++;
      }
      if (thisItemType == 2) {
        QuestPlayer.MpCount++;
      }
    }
  }
}
