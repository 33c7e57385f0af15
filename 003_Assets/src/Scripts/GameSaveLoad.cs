/*
 * Keeps a player's progress in one of three XML save slots under Unity's persistent data folder.
 * Save copies level, name, experience, money, inventory slot indexes, equipment, skill levels,
 * equipped skills and quest state from the health, inventory and inventory-window components into
 * one UserSaveData record. It serializes that record to an XML string held in _data and writes the
 * string to the slot file; initSave does the same with a mostly zeroed record. Load runs the path
 * backwards: it reads the slot file into _data, deserializes it into a new UserSaveData and copies
 * its fields back onto the components.
 */
using UnityEngine;
using System.Runtime.Serialization.Formatters.Binary;
using System.IO;
using System.Xml;
using System.Xml.Serialization;

/// <summary>
/// Unity component driven by slot ids. Ids 1, 2 and 3 select the files WriteLines1.xml to
/// WriteLines3.xml. Save and Load also treat 0 as slot 1. The three public references below are
/// read by Save and written by Load, so they must all be assigned before either runs.
/// </summary>
public class GameSaveLoad : MonoBehaviour {
	/// <summary>
	/// Source and target for rebirth count, skill points, both money values, start town position,
	/// the item and equipment slot arrays, skill tree levels and the Questinfo quest record.
	/// </summary>
	public playerInventoryList PlayerInven;
	/// <summary>
	/// Supplies and receives the three equipped-skill indexes and their positions; Load also
	/// rebuilds its SkillEqCount from the loaded indexes.
	/// </summary>
	public InventoryWin invens;
	/// <summary>
	/// Supplies and receives level, character name and experience.
	/// </summary>
	public Health healthObj;

	/// <summary>
	/// Record that all three public methods read or write. It is created in Start and replaced by
	/// the deserialized object on each Load, so later saves fill that loaded instance.
	/// </summary>
	UserSaveData myData;  //  읽어온것 인괘로 선언할경우 null 로 뜸
	/// <summary>
	/// XML text of the last serialized or loaded record. CreateXML1-3 write it to disk and
	/// LoadXML1-3 overwrite it, so it is the only hand-off between serialization and file I/O.
	/// </summary>
	string _data;
    
	/// <summary>
	/// Creating the record here means initSave and Save throw NullReferenceException if they are
	/// called before this component's Start has run. Load is not affected, because it assigns
	/// myData from the file before reading from it.
	/// </summary>
	void Start(){
		myData = new UserSaveData();
	}

	/// <summary>
	/// Empty per-frame hook; saving and loading happen only through the public methods.
	/// </summary>
	void Update(){
		
	}

	/// <summary>
	/// Writes a blank save into slot id. It clears the quest flags, counters and id lists, the item
	/// slot arrays, skill levels and equipped skills in myData, and fills the equipment slots with
	/// 100. It then serializes and writes the record the same way Save does. Fields outside these
	/// groups, such as MyLevel, Name, Exp, Rebirth, SkillPoint, money and CurStartTownPos, are not
	/// touched and keep whatever myData already held. Unlike Save, id 0 writes no file here.
	/// </summary>
	public void initSave(int id){
		// Quest kill flags are reset to false; the matching counters and the stage and dungeon
		// fields are zeroed further down.
		myData.bQuestHelMobKillCount = false;
		myData.bQuestOreMobKillCount = false;
		myData.bQuestBossHelMobKillCount = false;
		myData.bQuestBetMobKillCount = false;
		myData.bQuestbotdariMobKillCount = false;
		myData.bQuestmoiMobKillCount = false;
		myData.bQuestKelterMobKillCount = false;

		// Each quest kind is reset as its active flag, its result flag and its parameters, the
		// same sets that Save stores and Load restores.
		myData.bQuestCombinLv = false;
		myData.bQuestResultCombinLv = false;
		myData.QuestCombinLvType = 0;
		myData.QuestCombinLvItem = 0;
		myData.bQuestCombinCryStalLv = false;
		myData.bQuestResultCrytalCombinLv = false;
		myData.QuestCombinCryStalLvType = 0;
		myData.QuestCombinCryStalLvItem = 0;
		
		myData.bQuestDeliver = false;
		myData.bQuestResultDeliver = false;
		myData.DecDeliverNpcID = 0;
		myData.SrcDeliverNpcID = 0;
		
		myData.bQuestSell = false;
		myData.bQuestResultSell = false;
		myData.QuestSellId = 0;
		myData.QuestSellType = 0;
		
		myData.bQuestSkillLearn = false;
		myData.bQuestResultSkillLearn = false;
		
		myData.bStageClear = false;
		myData.bResultStageClear = false;
		myData.StageClearID = 0;
		myData.StageClearLv = 0;
		myData.StageClearRebirth = 0;
		
		myData.bQuestItemCollection = false;
		myData.QuestDropMob = 0;
		myData.QuestItemCollectionID = 0;
		myData.QuestItemCollectionCount = 0;
		
		// Kill counters are zeroed, including the boss counter, which has no matching flag in the
		// list above.
		myData.QuestBossMobKillCount = 0;
		myData.QuestHelMobKillCount = 0;
		myData.QuestOreMobKillCount = 0;
		myData.QuestBossHelMobKillCount = 0;
		myData.QuestBetMobKillCount = 0;
		myData.QuestbotdariMobKillCount = 0;
		myData.QuestmoiMobKillCount = 0;
		myData.QuestKelterMobKillCount = 0;
		
		myData.QuestHelMobKillStage = 0;
		myData.QuestHelMobKillDengeon = 0;
		
		myData.QuestOreMobKillStage = 0;
		myData.QuestOreMobKillDengeon = 0;
		
		myData.QuestHelBossMobKillStage = 0;
		myData.QuestHelBossMobKillDengeon = 0;
		
		myData.QuestBetMobKillStage = 0;
		myData.QuestBetMobKillDengeon = 0;
		
		myData.QuestBotdariMobKillStage = 0;
		myData.QuestBotdariMobKillDengeon = 0;
		
		myData.QuestKelterMobKillStage = 0;
		myData.QuestKelterMobKillDengeon = 0;
		
		myData.QuestMoiMobKillStage = 0;
		myData.QuestMoiMobKillDengeon = 0;
		
		// All five slot arrays share the bound of 18 here and in Save and Load. Each array in
		// UserSaveData must hold at least 18 entries, or an IndexOutOfRangeException stops the
		// reset before anything is written.
		for(int i=0; i< 18; i++)
		{
			myData.ItemSlotIndex[i] = 0;
			myData.JacketSlotIndex[i]    = 0;
			myData.UseItemSlotIndex[i]   = 0;
			myData.ItemSlotLvIndex[i]    = 0;
			myData.UseItemSlotSize[i] = 0;
		}

		//장비슬롯리스트 인덱스
		for(int i=0; i< 7; i++)
		{
			// Each of the 7 equipment slots is set to 100 rather than 0, so a fresh slot carries
			// 100 into PlayerInven.EqItemIdList on its next Load.
			myData.EqItemIdList[i] = 100 ;
		}

		for(int i=0; i< 11; i++)
		{
			// 11 skill tree levels, matching the 11 SkillTreeList entries that Save reads and Load
			// writes.
			myData.SkillTreeLv[i] = 0 ;
		}

		for(int i=0; i< 3; i++)
		{
			// StillEqList holds the three equipped skill indexes; zeros here make Load count
			// SkillEqCount as 0.
			myData.StillEqList[i] = 0 ;
		}

		for(int i=0; i< 3; i++)
		{
			// Each of the three stored positions gets an x and y of 0, so Load hands (0, 0) back
			// to the inventory window.
			myData.SkillEqPosList[i].x = 0;
			myData.SkillEqPosList[i].y = 0;
		}
		
		// The progress count and all 30 progress ids are zeroed, so QuestID must have at least 30
		// entries.
		myData.QuestProgressCount = 0;
		myData.QuestID[0] = 0;
		myData.QuestID[1] = 0;
		myData.QuestID[2] = 0;
		myData.QuestID[3] = 0;
		myData.QuestID[4] = 0;
		myData.QuestID[5] = 0;
		myData.QuestID[6] = 0;
		myData.QuestID[7] = 0;
		myData.QuestID[8] = 0;
		myData.QuestID[9] = 0;
		myData.QuestID[10] = 0;
		myData.QuestID[11] = 0;
		myData.QuestID[12] = 0;
		myData.QuestID[13] = 0;
		myData.QuestID[14] = 0;
		myData.QuestID[15] = 0;
		myData.QuestID[16] = 0;
		myData.QuestID[17] = 0;
		myData.QuestID[18] = 0;
		myData.QuestID[19] = 0;
		myData.QuestID[20] = 0;
		myData.QuestID[21] = 0;
		myData.QuestID[22] = 0;
		myData.QuestID[23] = 0;
		myData.QuestID[24] = 0;
		myData.QuestID[25] = 0;
		myData.QuestID[26] = 0;
		myData.QuestID[27] = 0;
		myData.QuestID[28] = 0;
		myData.QuestID[29] = 0;
		
		
		// The completed count and all 70 completed ids are zeroed, so QuestCompleteID must have at
		// least 70 entries.
		myData.QuestCompleteCount = 0;
		myData.QuestCompleteID[0] = 0;
		myData.QuestCompleteID[1] = 0;
		myData.QuestCompleteID[2] = 0;
		myData.QuestCompleteID[3] = 0;
		myData.QuestCompleteID[4] = 0;
		myData.QuestCompleteID[5] = 0;
		myData.QuestCompleteID[6] = 0;
		myData.QuestCompleteID[7] = 0;
		myData.QuestCompleteID[8] = 0;
		myData.QuestCompleteID[9] = 0;
		myData.QuestCompleteID[10] = 0;
		myData.QuestCompleteID[11] = 0;
		myData.QuestCompleteID[12] = 0;
		myData.QuestCompleteID[13] = 0;
		myData.QuestCompleteID[14] = 0;
		myData.QuestCompleteID[15] = 0;
		myData.QuestCompleteID[16] = 0;
		myData.QuestCompleteID[17] = 0;
		myData.QuestCompleteID[18] = 0;
		myData.QuestCompleteID[19] = 0;
		myData.QuestCompleteID[20] = 0;
		myData.QuestCompleteID[21] = 0;
		myData.QuestCompleteID[22] = 0;
		myData.QuestCompleteID[23] = 0;
		myData.QuestCompleteID[24] = 0;
		myData.QuestCompleteID[25] = 0;
		myData.QuestCompleteID[26] = 0;
		myData.QuestCompleteID[27] = 0;
		myData.QuestCompleteID[28] = 0;
		myData.QuestCompleteID[29] = 0;
		myData.QuestCompleteID[30] = 0;
		myData.QuestCompleteID[31] = 0;
		myData.QuestCompleteID[32] = 0;
		myData.QuestCompleteID[33] = 0;
		myData.QuestCompleteID[34] = 0;
		myData.QuestCompleteID[35] = 0;
		myData.QuestCompleteID[36] = 0;
		myData.QuestCompleteID[37] = 0;
		myData.QuestCompleteID[38] = 0;
		myData.QuestCompleteID[39] = 0;
		myData.QuestCompleteID[40] = 0;
		myData.QuestCompleteID[41] = 0;
		myData.QuestCompleteID[42] = 0;
		myData.QuestCompleteID[43] = 0;
		myData.QuestCompleteID[44] = 0;
		myData.QuestCompleteID[45] = 0;
		myData.QuestCompleteID[46] = 0;
		myData.QuestCompleteID[47] = 0;
		myData.QuestCompleteID[48] = 0;
		myData.QuestCompleteID[49] = 0;
		myData.QuestCompleteID[50] = 0;
		myData.QuestCompleteID[51] = 0;
		myData.QuestCompleteID[52] = 0;
		myData.QuestCompleteID[53] = 0;
		myData.QuestCompleteID[54] = 0;
		myData.QuestCompleteID[55] = 0;
		myData.QuestCompleteID[56] = 0;
		myData.QuestCompleteID[57] = 0;
		myData.QuestCompleteID[58] = 0;
		myData.QuestCompleteID[59] = 0;
		myData.QuestCompleteID[60] = 0;
		myData.QuestCompleteID[61] = 0;
		myData.QuestCompleteID[62] = 0;
		myData.QuestCompleteID[63] = 0;
		myData.QuestCompleteID[64] = 0;
		myData.QuestCompleteID[65] = 0;
		myData.QuestCompleteID[66] = 0;
		myData.QuestCompleteID[67] = 0;
		myData.QuestCompleteID[68] = 0;
		myData.QuestCompleteID[69] = 0;

		// The zeroed record becomes XML in _data before the slot is chosen, so _data changes even
		// when id matches no slot.
		_data = SerializeObject (myData);

		// Only 1, 2 and 3 reach a file. There is no branch for 0 here, unlike Save and Load, so
		// initSave(0) updates only _data.
		if( id ==1)
		{
			CreateXML1 ();
		}else if( id ==2)
		{
			CreateXML2 ();
		}else if( id ==3)
		{
			CreateXML3 ();
		}
	}
	
	/// <summary>
	/// Captures the live game state into myData and writes it to slot id. Id 0 is treated as slot
	/// 1. Any other value outside 1-3 leaves every file untouched but still replaces _data. The
	/// array loops assume that the source arrays are at least as long as the bounds used here.
	/// </summary>
	public void Save (int id ) { 
		//assign your game variables into the variables in the class.
		
		myData.MyLevel = healthObj.MyLevel;
		// The name comes from CharicterName on the health component, and Load writes it back to
		// the same member.
		myData.Name = healthObj.CharicterName;
		myData.Rebirth = PlayerInven.Rebirth;
		myData.Exp = healthObj.MyExp;
		myData.SkillPoint = PlayerInven.SkillPoint;
		myData.GameMoney = PlayerInven.GameMoney;
		myData.CashMoney = PlayerInven.CashMoney;
		myData.CurStartTownPos = PlayerInven.CurStartTownPos;

		//아이템 인덱스
		for(int i=0; i< 18; i++)
		{
			// Same bound of 18 as in initSave and Load; the source and destination arrays must
			// both have at least 18 entries.
			myData.ItemSlotIndex[i] 	= PlayerInven.ItemSlotIndex[i];
			myData.JacketSlotIndex[i] 	= PlayerInven.JacketSlotIndex[i];
			myData.UseItemSlotIndex[i]	= PlayerInven.UseItemSlotIndex[i];
			myData.ItemSlotLvIndex[i] 	= PlayerInven.ItemSlotLvIndex[i];
			myData.UseItemSlotSize[i] 	= PlayerInven.UseItemSlotSize[i];
		}

		//장비슬롯리스트 인덱스
		for(int i=0; i< 7; i++)
		{
			// The seven equipment ids are copied one by one; initSave writes 100 into each of
			// these slots.
			myData.EqItemIdList[i] 	= PlayerInven.EqItemIdList[i] ;
		}

		for(int i=0; i< 11; i++)
		{
			// Only the Lv of each SkillTreeList entry is kept. Load restores just Lv onto the
			// entries that already exist, so no other state on those entries survives a save and
			// load.
			myData.SkillTreeLv[i]=PlayerInven.SkillTreeList[i].Lv;
		}

		for(int i=0; i< 3; i++)
		{
			// Three equipped-skill indexes. A zero entry is what Load treats as empty when it
			// recounts SkillEqCount.
			myData.StillEqList[i] = invens.SaveSkillEqIndexArray[i]  ;
		}

		for(int i=0; i< 3; i++)
		{
			// Positions are assigned as whole elements from the inventory window's array.
			myData.SkillEqPosList[i] = invens.SaveSkillEqPosArray[i]  ;
		}

		//퀘스트 관련 정보 ------------------------------------------
		myData.bQuestHelMobKillCount = PlayerInven.Questinfo.bQuestHelMobKillCount;
		// Quest state mirrors Questinfo field by field. Load copies the same fields back in the
		// same grouping, so a field added here needs a matching line in Load and a reset in
		// initSave to round-trip.
		myData.bQuestOreMobKillCount = PlayerInven.Questinfo.bQuestOreMobKillCount;
		myData.bQuestBossHelMobKillCount = PlayerInven.Questinfo.bQuestBossHelMobKillCount;
		myData.bQuestBetMobKillCount = PlayerInven.Questinfo.bQuestBetMobKillCount;
		myData.bQuestbotdariMobKillCount = PlayerInven.Questinfo.bQuestbotdariMobKillCount;
		myData.bQuestmoiMobKillCount = PlayerInven.Questinfo.bQuestmoiMobKillCount;
		myData.bQuestKelterMobKillCount = PlayerInven.Questinfo.bQuestKelterMobKillCount;
		
		
		// Counters are saved even when the matching flag is false, so Load restores them exactly
		// as they were.
		myData.QuestBossMobKillCount = PlayerInven.Questinfo.QuestBossMobKillCount;
		myData.QuestHelMobKillCount = PlayerInven.Questinfo.QuestHelMobKillCount;
		myData.QuestOreMobKillCount =  PlayerInven.Questinfo.QuestOreMobKillCount;
		myData.QuestBossHelMobKillCount = PlayerInven.Questinfo.QuestBossHelMobKillCount;
		myData.QuestBetMobKillCount = PlayerInven.Questinfo.QuestBetMobKillCount;
		myData.QuestbotdariMobKillCount = PlayerInven.Questinfo.QuestbotdariMobKillCount;
		myData.QuestmoiMobKillCount = PlayerInven.Questinfo.QuestmoiMobKillCount;
		myData.QuestKelterMobKillCount = PlayerInven.Questinfo.QuestKelterMobKillCount;
		
		
		myData.QuestHelMobKillStage = PlayerInven.Questinfo.QuestHelMobKillStage;
		myData.QuestHelMobKillDengeon = PlayerInven.Questinfo.QuestHelMobKillDengeon;
		
		myData.QuestOreMobKillStage = PlayerInven.Questinfo.QuestOreMobKillStage;
		myData.QuestOreMobKillDengeon = PlayerInven.Questinfo.QuestOreMobKillDengeon;
		
		myData.QuestHelBossMobKillStage = PlayerInven.Questinfo.QuestHelBossMobKillStage;
		myData.QuestHelBossMobKillDengeon = PlayerInven.Questinfo.QuestHelBossMobKillDengeon;
		
		myData.QuestBetMobKillStage = PlayerInven.Questinfo.QuestBetMobKillStage;
		myData.QuestBetMobKillDengeon = PlayerInven.Questinfo.QuestBetMobKillDengeon;
		
		myData.QuestBotdariMobKillStage = PlayerInven.Questinfo.QuestBotdariMobKillStage;
		myData.QuestBotdariMobKillDengeon = PlayerInven.Questinfo.QuestBotdariMobKillDengeon;
		
		myData.QuestKelterMobKillStage = PlayerInven.Questinfo.QuestKelterMobKillStage;
		myData.QuestKelterMobKillDengeon = PlayerInven.Questinfo.QuestKelterMobKillDengeon;
		
		myData.QuestMoiMobKillStage = PlayerInven.Questinfo.QuestMoiMobKillStage;
		myData.QuestMoiMobKillDengeon = PlayerInven.Questinfo.QuestMoiMobKillDengeon;
		
		
		myData.bQuestCombinLv = PlayerInven.Questinfo.bQuestCombinLv;
		myData.bQuestResultCombinLv = PlayerInven.Questinfo.bQuestResultCombinLv;
		myData.QuestCombinLvType = PlayerInven.Questinfo.QuestCombinLvType;
		myData.QuestCombinLvItem = PlayerInven.Questinfo.QuestCombinLvItem;
		
		myData.bQuestCombinCryStalLv = PlayerInven.Questinfo.bQuestCombinCryStalLv;
		myData.bQuestResultCrytalCombinLv = PlayerInven.Questinfo.bQuestResultCrytalCombinLv;
		myData.QuestCombinCryStalLvType = PlayerInven.Questinfo.QuestCombinCryStalLvType;
		myData.QuestCombinCryStalLvItem = PlayerInven.Questinfo.QuestCombinCryStalLvItem;
		
		myData.bQuestDeliver = PlayerInven.Questinfo.bQuestDeliver;
		myData.bQuestResultDeliver = PlayerInven.Questinfo.bQuestResultDeliver;
		myData.DecDeliverNpcID = PlayerInven.Questinfo.DecDeliverNpcID;
		myData.SrcDeliverNpcID = PlayerInven.Questinfo.SrcDeliverNpcID;
		
		myData.bQuestSell = PlayerInven.Questinfo.bQuestSell;
		myData.bQuestResultSell = PlayerInven.Questinfo.bQuestResultSell;
		myData.QuestSellId = PlayerInven.Questinfo.QuestSellId;
		myData.QuestSellType = PlayerInven.Questinfo.QuestSellType;
		
		myData.bQuestSkillLearn = PlayerInven.Questinfo.bQuestSkillLearn;
		myData.bQuestResultSkillLearn = PlayerInven.Questinfo.bQuestResultSkillLearn;
		
		// The five stage-clear fields are saved together and restored together in Load.
		myData.bStageClear = PlayerInven.Questinfo.bStageClear;
		myData.bResultStageClear = PlayerInven.Questinfo.bResultStageClear;
		myData.StageClearID = PlayerInven.Questinfo.StageClearID;
		myData.StageClearLv = PlayerInven.Questinfo.StageClearLv;
		myData.StageClearRebirth = PlayerInven.Questinfo.StageClearRebirth;
		
		myData.bQuestItemCollection =  PlayerInven.Questinfo.bQuestItemCollection;
		myData.QuestDropMob = PlayerInven.Questinfo.QuestDropMob;
		myData.QuestItemCollectionID = PlayerInven.Questinfo.QuestItemCollectionID;
		myData.QuestItemCollectionCount = PlayerInven.Questinfo.QuestItemCollectionCount; 
				
		
		// The progress count is saved separately from the fixed list of 30 ids. All 30 ids are
		// copied whatever the count, so unused trailing entries are saved too.
		myData.QuestProgressCount = PlayerInven.Questinfo.QuestProgressCount;
		myData.QuestID[ 0] = PlayerInven.Questinfo.QuestProgressListID[0];
		myData.QuestID[ 1] = PlayerInven.Questinfo.QuestProgressListID[1];
		myData.QuestID[ 2] = PlayerInven.Questinfo.QuestProgressListID[2];
		myData.QuestID[ 3] = PlayerInven.Questinfo.QuestProgressListID[3];
		myData.QuestID[ 4] = PlayerInven.Questinfo.QuestProgressListID[4];
		myData.QuestID[ 5] = PlayerInven.Questinfo.QuestProgressListID[5];
		myData.QuestID[ 6] = PlayerInven.Questinfo.QuestProgressListID[6];
		myData.QuestID[ 7] = PlayerInven.Questinfo.QuestProgressListID[7];
		myData.QuestID[ 8] = PlayerInven.Questinfo.QuestProgressListID[8];
		myData.QuestID[ 9] = PlayerInven.Questinfo.QuestProgressListID[9];
		myData.QuestID[ 10] = PlayerInven.Questinfo.QuestProgressListID[10];
		myData.QuestID[ 11] = PlayerInven.Questinfo.QuestProgressListID[11];
		myData.QuestID[ 12] = PlayerInven.Questinfo.QuestProgressListID[12];
		myData.QuestID[ 13] = PlayerInven.Questinfo.QuestProgressListID[13];
		myData.QuestID[ 14] = PlayerInven.Questinfo.QuestProgressListID[14];
		myData.QuestID[ 15] = PlayerInven.Questinfo.QuestProgressListID[15];
		myData.QuestID[ 16] = PlayerInven.Questinfo.QuestProgressListID[16];
		myData.QuestID[ 17] = PlayerInven.Questinfo.QuestProgressListID[17];
		myData.QuestID[ 18] = PlayerInven.Questinfo.QuestProgressListID[18];
		myData.QuestID[ 19] = PlayerInven.Questinfo.QuestProgressListID[19];
		myData.QuestID[ 20] = PlayerInven.Questinfo.QuestProgressListID[20];
		myData.QuestID[ 21] = PlayerInven.Questinfo.QuestProgressListID[21];
		myData.QuestID[ 22] = PlayerInven.Questinfo.QuestProgressListID[22];
		myData.QuestID[ 23] = PlayerInven.Questinfo.QuestProgressListID[23];
		myData.QuestID[ 24] = PlayerInven.Questinfo.QuestProgressListID[24];
		myData.QuestID[ 25] = PlayerInven.Questinfo.QuestProgressListID[25];
		myData.QuestID[ 26] = PlayerInven.Questinfo.QuestProgressListID[26];
		myData.QuestID[ 27] = PlayerInven.Questinfo.QuestProgressListID[27];
		myData.QuestID[ 28] = PlayerInven.Questinfo.QuestProgressListID[28];
		myData.QuestID[ 29] = PlayerInven.Questinfo.QuestProgressListID[29];
		
		
		// Same pattern for completed quests: the count, then all 70 ids regardless of that count.
		myData.QuestCompleteCount = PlayerInven.Questinfo.QuestCompleteCount;
		myData.QuestCompleteID[ 0] = PlayerInven.Questinfo.QuestCompleteListID[0];
		myData.QuestCompleteID[ 1] = PlayerInven.Questinfo.QuestCompleteListID[1];
		myData.QuestCompleteID[ 2] = PlayerInven.Questinfo.QuestCompleteListID[2];
		myData.QuestCompleteID[ 3] = PlayerInven.Questinfo.QuestCompleteListID[3];
		myData.QuestCompleteID[ 4] = PlayerInven.Questinfo.QuestCompleteListID[4];
		myData.QuestCompleteID[ 5] = PlayerInven.Questinfo.QuestCompleteListID[5];
		myData.QuestCompleteID[ 6] = PlayerInven.Questinfo.QuestCompleteListID[6];
		myData.QuestCompleteID[ 7] = PlayerInven.Questinfo.QuestCompleteListID[7];
		myData.QuestCompleteID[ 8] = PlayerInven.Questinfo.QuestCompleteListID[8];
		myData.QuestCompleteID[ 9] = PlayerInven.Questinfo.QuestCompleteListID[9];
		myData.QuestCompleteID[ 10] = PlayerInven.Questinfo.QuestCompleteListID[10];
		myData.QuestCompleteID[ 11] = PlayerInven.Questinfo.QuestCompleteListID[11];
		myData.QuestCompleteID[ 12] = PlayerInven.Questinfo.QuestCompleteListID[12];
		myData.QuestCompleteID[ 13] = PlayerInven.Questinfo.QuestCompleteListID[13];
		myData.QuestCompleteID[ 14] = PlayerInven.Questinfo.QuestCompleteListID[14];
		myData.QuestCompleteID[ 15] = PlayerInven.Questinfo.QuestCompleteListID[15];
		myData.QuestCompleteID[ 16] = PlayerInven.Questinfo.QuestCompleteListID[16];
		myData.QuestCompleteID[ 17] = PlayerInven.Questinfo.QuestCompleteListID[17];
		myData.QuestCompleteID[ 18] = PlayerInven.Questinfo.QuestCompleteListID[18];
		myData.QuestCompleteID[ 19] = PlayerInven.Questinfo.QuestCompleteListID[19];
		myData.QuestCompleteID[ 20] = PlayerInven.Questinfo.QuestCompleteListID[20];
		myData.QuestCompleteID[ 21] = PlayerInven.Questinfo.QuestCompleteListID[21];
		myData.QuestCompleteID[ 22] = PlayerInven.Questinfo.QuestCompleteListID[22];
		myData.QuestCompleteID[ 23] = PlayerInven.Questinfo.QuestCompleteListID[23];
		myData.QuestCompleteID[ 24] = PlayerInven.Questinfo.QuestCompleteListID[24];
		myData.QuestCompleteID[ 25] = PlayerInven.Questinfo.QuestCompleteListID[25];
		myData.QuestCompleteID[ 26] = PlayerInven.Questinfo.QuestCompleteListID[26];
		myData.QuestCompleteID[ 27] = PlayerInven.Questinfo.QuestCompleteListID[27];
		myData.QuestCompleteID[ 28] = PlayerInven.Questinfo.QuestCompleteListID[28];
		myData.QuestCompleteID[ 29] = PlayerInven.Questinfo.QuestCompleteListID[29];
		myData.QuestCompleteID[ 30] = PlayerInven.Questinfo.QuestCompleteListID[30];
		myData.QuestCompleteID[ 31] = PlayerInven.Questinfo.QuestCompleteListID[31];
		myData.QuestCompleteID[ 32] = PlayerInven.Questinfo.QuestCompleteListID[32];
		myData.QuestCompleteID[ 33] = PlayerInven.Questinfo.QuestCompleteListID[33];
		myData.QuestCompleteID[ 34] = PlayerInven.Questinfo.QuestCompleteListID[34];
		myData.QuestCompleteID[ 35] = PlayerInven.Questinfo.QuestCompleteListID[35];
		myData.QuestCompleteID[ 36] = PlayerInven.Questinfo.QuestCompleteListID[36];
		myData.QuestCompleteID[ 37] = PlayerInven.Questinfo.QuestCompleteListID[37];
		myData.QuestCompleteID[ 38] = PlayerInven.Questinfo.QuestCompleteListID[38];
		myData.QuestCompleteID[ 39] = PlayerInven.Questinfo.QuestCompleteListID[39];
		myData.QuestCompleteID[ 40] = PlayerInven.Questinfo.QuestCompleteListID[40];
		myData.QuestCompleteID[ 41] = PlayerInven.Questinfo.QuestCompleteListID[41];
		myData.QuestCompleteID[ 42] = PlayerInven.Questinfo.QuestCompleteListID[42];
		myData.QuestCompleteID[ 43] = PlayerInven.Questinfo.QuestCompleteListID[43];
		myData.QuestCompleteID[ 44] = PlayerInven.Questinfo.QuestCompleteListID[44];
		myData.QuestCompleteID[ 45] = PlayerInven.Questinfo.QuestCompleteListID[45];
		myData.QuestCompleteID[ 46] = PlayerInven.Questinfo.QuestCompleteListID[46];
		myData.QuestCompleteID[ 47] = PlayerInven.Questinfo.QuestCompleteListID[47];
		myData.QuestCompleteID[ 48] = PlayerInven.Questinfo.QuestCompleteListID[48];
		myData.QuestCompleteID[ 49] = PlayerInven.Questinfo.QuestCompleteListID[49];
		myData.QuestCompleteID[ 50] = PlayerInven.Questinfo.QuestCompleteListID[50];
		myData.QuestCompleteID[ 51] = PlayerInven.Questinfo.QuestCompleteListID[51];
		myData.QuestCompleteID[ 52] = PlayerInven.Questinfo.QuestCompleteListID[52];
		myData.QuestCompleteID[ 53] = PlayerInven.Questinfo.QuestCompleteListID[53];
		myData.QuestCompleteID[ 54] = PlayerInven.Questinfo.QuestCompleteListID[54];
		myData.QuestCompleteID[ 55] = PlayerInven.Questinfo.QuestCompleteListID[55];
		myData.QuestCompleteID[ 56] = PlayerInven.Questinfo.QuestCompleteListID[56];
		myData.QuestCompleteID[ 57] = PlayerInven.Questinfo.QuestCompleteListID[57];
		myData.QuestCompleteID[ 58] = PlayerInven.Questinfo.QuestCompleteListID[58];
		myData.QuestCompleteID[ 59] = PlayerInven.Questinfo.QuestCompleteListID[59];
		myData.QuestCompleteID[ 60] = PlayerInven.Questinfo.QuestCompleteListID[60];
		myData.QuestCompleteID[ 61] = PlayerInven.Questinfo.QuestCompleteListID[61];
		myData.QuestCompleteID[ 62] = PlayerInven.Questinfo.QuestCompleteListID[62];
		myData.QuestCompleteID[ 63] = PlayerInven.Questinfo.QuestCompleteListID[63];
		myData.QuestCompleteID[ 64] = PlayerInven.Questinfo.QuestCompleteListID[64];
		myData.QuestCompleteID[ 65] = PlayerInven.Questinfo.QuestCompleteListID[65];
		myData.QuestCompleteID[ 66] = PlayerInven.Questinfo.QuestCompleteListID[66];
		myData.QuestCompleteID[ 67] = PlayerInven.Questinfo.QuestCompleteListID[67];
		myData.QuestCompleteID[ 68] = PlayerInven.Questinfo.QuestCompleteListID[68];
		myData.QuestCompleteID[ 69] = PlayerInven.Questinfo.QuestCompleteListID[69];
		//---------------------------------
		
		_data = SerializeObject (myData);
		
		// myData has already been serialized into _data just above. This choice only picks the
		// file, with id 0 going to WriteLines1.xml just as id 1 does.
		if( id ==1)
		{
			CreateXML1 ();
		}else if( id ==2)
		{
			CreateXML2 ();
		}else if( id ==3)
		{
			CreateXML3 ();
		}else if(id == 0)
		{
			// Slot 0 shares slot 1's file, so Save(0) and Save(1) overwrite each other.
			CreateXML1 ();
		}

	}
	
	/// <summary>
	/// Restores game state from slot id: ids 1-3 read their own file and id 0 reads slot 1's file.
	/// For any other id no file is read. Instead, _data still holds the XML from this component's
	/// last save, initSave or load, and that XML is deserialized. If nothing has set _data yet, the
	/// UTF-8 conversion receives null and throws ArgumentNullException. A missing slot file makes
	/// File.OpenText throw FileNotFoundException, so no component is changed.
	/// </summary>
	public void Load ( int id) { 
		//remember that when you load in the previous savegame, the current
		//variables will be overwritten

		if( id ==1)
		{
			LoadXML1 ();
		}else if( id ==2)
		{
			LoadXML2 ();
		}else if( id ==3)
		{
			LoadXML3 ();
		}else if(id == 0)
		{
			LoadXML1 ();
		}

		// Deserialization yields a new UserSaveData that replaces myData. Malformed XML makes
		// XmlSerializer throw InvalidOperationException before any component is changed.
		myData = (UserSaveData)DeserializeObject (_data);
		
		// Values flow back to the same members that Save read from, in the same grouping.
		healthObj.MyLevel = myData.MyLevel;
		healthObj.CharicterName = myData.Name;
		PlayerInven.Rebirth = myData.Rebirth ;
		healthObj.MyExp = myData.Exp;
		PlayerInven.SkillPoint = myData.SkillPoint ;
		PlayerInven.GameMoney = myData.GameMoney ;
		PlayerInven.CashMoney = myData.CashMoney ;
		// The start town position is restored as stored. Because initSave never resets it, a blank
		// slot keeps whatever myData held when that slot was written.
		PlayerInven.CurStartTownPos = myData.CurStartTownPos ;

		//아이템 인덱스
		for(int i=0; i< 18; i++)
		{
			// The destination arrays keep their own length; only their first 18 entries are
			// overwritten.
			PlayerInven.ItemSlotIndex[i]	= myData.ItemSlotIndex[i];
			PlayerInven.JacketSlotIndex[i]	= myData.JacketSlotIndex[i];
			PlayerInven.UseItemSlotIndex[i]	= myData.UseItemSlotIndex[i];
			PlayerInven.ItemSlotLvIndex[i]	= myData.ItemSlotLvIndex[i];
			PlayerInven.UseItemSlotSize[i]	= myData.UseItemSlotSize[i];
		}

		//장비슬롯리스트 인덱스
		for(int i=0; i< 7; i++)
		{
			PlayerInven.EqItemIdList[i] = myData.EqItemIdList[i];
		}

		for(int i=0; i< 11; i++)
		{
			// Only Lv is written onto each existing SkillTreeList entry, so all 11 entries must
			// already exist.
			PlayerInven.SkillTreeList[i].Lv = myData.SkillTreeLv[i];
		}
		// SkillEqCount is rebuilt rather than saved: it counts the non-zero indexes. A StillEqList
		// of {4, 0, 9} gives 2, and all zeros give 0. The count is reset first so that repeated
		// loads do not add up.
		invens.SkillEqCount = 0;
		for(int i=0; i< 3; i++)
		{
			invens.SaveSkillEqIndexArray[i] = myData.StillEqList[i];
			// Zero marks an empty equipped-skill slot, matching the zeros written by initSave.
			if(myData.StillEqList[i] != 0)
			{
				invens.SkillEqCount += 1;
			}
		}

		for(int i=0; i< 3; i++)
		{
			// Positions are copied without affecting SkillEqCount.
			invens.SaveSkillEqPosArray[i] = myData.SkillEqPosList[i];
		}
		
		//퀘스트 관련 정보 ------------------------------------------
		PlayerInven.Questinfo.bQuestHelMobKillCount = myData.bQuestHelMobKillCount;
		// Quest fields return to Questinfo in the same order that Save read them.
		PlayerInven.Questinfo.bQuestOreMobKillCount = myData.bQuestOreMobKillCount ;
		PlayerInven.Questinfo.bQuestBossHelMobKillCount = myData.bQuestBossHelMobKillCount ;
		PlayerInven.Questinfo.bQuestBetMobKillCount = myData.bQuestBetMobKillCount ;
		PlayerInven.Questinfo.bQuestbotdariMobKillCount = myData.bQuestbotdariMobKillCount ;
		PlayerInven.Questinfo.bQuestmoiMobKillCount = myData.bQuestmoiMobKillCount;
		PlayerInven.Questinfo.bQuestKelterMobKillCount = myData.bQuestKelterMobKillCount ;
		
		
		PlayerInven.Questinfo.QuestBossMobKillCount = myData.QuestBossMobKillCount ;
		PlayerInven.Questinfo.QuestHelMobKillCount = myData.QuestHelMobKillCount ;
		PlayerInven.Questinfo.QuestOreMobKillCount = myData.QuestOreMobKillCount  ;
		PlayerInven.Questinfo.QuestBossHelMobKillCount = myData.QuestBossHelMobKillCount  ;
		PlayerInven.Questinfo.QuestBetMobKillCount = myData.QuestBetMobKillCount  ;
		PlayerInven.Questinfo.QuestbotdariMobKillCount = myData.QuestbotdariMobKillCount  ;
		PlayerInven.Questinfo.QuestmoiMobKillCount = myData.QuestmoiMobKillCount ;
		PlayerInven.Questinfo.QuestKelterMobKillCount = myData.QuestKelterMobKillCount  ;
		
		
		PlayerInven.Questinfo.QuestHelMobKillStage = myData.QuestHelMobKillStage  ;
		PlayerInven.Questinfo.QuestHelMobKillDengeon = myData.QuestHelMobKillDengeon  ;
		
		PlayerInven.Questinfo.QuestOreMobKillStage = myData.QuestOreMobKillStage  ;
		PlayerInven.Questinfo.QuestOreMobKillDengeon = myData.QuestOreMobKillDengeon  ;
		
		PlayerInven.Questinfo.QuestHelBossMobKillStage = myData.QuestHelBossMobKillStage ;
		PlayerInven.Questinfo.QuestHelBossMobKillDengeon = myData.QuestHelBossMobKillDengeon  ;
		
		PlayerInven.Questinfo.QuestBetMobKillStage = myData.QuestBetMobKillStage  ;
		PlayerInven.Questinfo.QuestBetMobKillDengeon = myData.QuestBetMobKillDengeon  ;
		
		PlayerInven.Questinfo.QuestBotdariMobKillStage = myData.QuestBotdariMobKillStage  ;
		PlayerInven.Questinfo.QuestBotdariMobKillDengeon = myData.QuestBotdariMobKillDengeon  ;
		
		PlayerInven.Questinfo.QuestKelterMobKillStage = myData.QuestKelterMobKillStage  ;
		PlayerInven.Questinfo.QuestKelterMobKillDengeon = myData.QuestKelterMobKillDengeon  ;
		
		PlayerInven.Questinfo.QuestMoiMobKillStage = myData.QuestMoiMobKillStage  ;
		PlayerInven.Questinfo.QuestMoiMobKillDengeon = myData.QuestMoiMobKillDengeon  ;
		
		
		PlayerInven.Questinfo.bQuestCombinLv = myData.bQuestCombinLv  ;
		PlayerInven.Questinfo.bQuestResultCombinLv = myData.bQuestResultCombinLv  ;
		PlayerInven.Questinfo.QuestCombinLvType = myData.QuestCombinLvType  ;
		PlayerInven.Questinfo.QuestCombinLvItem = myData.QuestCombinLvItem  ;
		
		PlayerInven.Questinfo.bQuestCombinCryStalLv = myData.bQuestCombinCryStalLv  ;
		PlayerInven.Questinfo.bQuestResultCrytalCombinLv = myData.bQuestResultCrytalCombinLv  ;
		PlayerInven.Questinfo.QuestCombinCryStalLvType = myData.QuestCombinCryStalLvType  ;
		PlayerInven.Questinfo.QuestCombinCryStalLvItem = myData.QuestCombinCryStalLvItem  ;
		
		PlayerInven.Questinfo.bQuestDeliver = myData.bQuestDeliver  ;
		PlayerInven.Questinfo.bQuestResultDeliver = myData.bQuestResultDeliver  ;
		PlayerInven.Questinfo.DecDeliverNpcID = myData.DecDeliverNpcID  ;
		PlayerInven.Questinfo.SrcDeliverNpcID = myData.SrcDeliverNpcID  ;
		
		PlayerInven.Questinfo.bQuestSell = myData.bQuestSell  ;
		PlayerInven.Questinfo.bQuestResultSell = myData.bQuestResultSell  ;
		PlayerInven.Questinfo.QuestSellId = myData.QuestSellId  ;
		PlayerInven.Questinfo.QuestSellType = myData.QuestSellType  ;
		
		PlayerInven.Questinfo.bQuestSkillLearn = myData.bQuestSkillLearn  ;
		PlayerInven.Questinfo.bQuestResultSkillLearn = myData.bQuestResultSkillLearn  ;
		
		PlayerInven.Questinfo.bStageClear = myData.bStageClear  ;
		PlayerInven.Questinfo.bResultStageClear = myData.bResultStageClear  ;
		PlayerInven.Questinfo.StageClearID = myData.StageClearID  ;
		PlayerInven.Questinfo.StageClearLv = myData.StageClearLv ;
		PlayerInven.Questinfo.StageClearRebirth = myData.StageClearRebirth ;
		
		PlayerInven.Questinfo.bQuestItemCollection = myData.bQuestItemCollection ;
		PlayerInven.Questinfo.QuestDropMob = myData.QuestDropMob  ;
		PlayerInven.Questinfo.QuestItemCollectionID = myData.QuestItemCollectionID  ;
		PlayerInven.Questinfo.QuestItemCollectionCount = myData.QuestItemCollectionCount  ; 
		
		// The count and the id list are restored independently. The count is not compared with the
		// number of non-zero ids.
		PlayerInven.Questinfo.QuestProgressCount = myData.QuestProgressCount ;
		
		PlayerInven.Questinfo.QuestProgressListID[ 0] = myData.QuestID[ 0];
		PlayerInven.Questinfo.QuestProgressListID[ 1] = myData.QuestID[ 1];
		PlayerInven.Questinfo.QuestProgressListID[ 2] = myData.QuestID[ 2];
		PlayerInven.Questinfo.QuestProgressListID[ 3] = myData.QuestID[ 3];
		PlayerInven.Questinfo.QuestProgressListID[ 4] = myData.QuestID[ 4];
		PlayerInven.Questinfo.QuestProgressListID[ 5] = myData.QuestID[ 5];
		PlayerInven.Questinfo.QuestProgressListID[ 6] = myData.QuestID[ 6];
		PlayerInven.Questinfo.QuestProgressListID[ 7] = myData.QuestID[ 7];
		PlayerInven.Questinfo.QuestProgressListID[ 8] = myData.QuestID[ 8];
		PlayerInven.Questinfo.QuestProgressListID[ 9] = myData.QuestID[ 9];
		PlayerInven.Questinfo.QuestProgressListID[10] = myData.QuestID[10];
		PlayerInven.Questinfo.QuestProgressListID[11] = myData.QuestID[11];
		PlayerInven.Questinfo.QuestProgressListID[12] = myData.QuestID[12];
		PlayerInven.Questinfo.QuestProgressListID[13] = myData.QuestID[13];
		PlayerInven.Questinfo.QuestProgressListID[14] = myData.QuestID[14];
		PlayerInven.Questinfo.QuestProgressListID[15] = myData.QuestID[15];
		PlayerInven.Questinfo.QuestProgressListID[16] = myData.QuestID[16];
		PlayerInven.Questinfo.QuestProgressListID[17] = myData.QuestID[17];
		PlayerInven.Questinfo.QuestProgressListID[18] = myData.QuestID[18];
		PlayerInven.Questinfo.QuestProgressListID[19] = myData.QuestID[19];
		PlayerInven.Questinfo.QuestProgressListID[20] = myData.QuestID[20];
		PlayerInven.Questinfo.QuestProgressListID[21] = myData.QuestID[21];
		PlayerInven.Questinfo.QuestProgressListID[22] = myData.QuestID[22];
		PlayerInven.Questinfo.QuestProgressListID[23] = myData.QuestID[23];
		PlayerInven.Questinfo.QuestProgressListID[24] = myData.QuestID[24];
		PlayerInven.Questinfo.QuestProgressListID[25] = myData.QuestID[25];
		PlayerInven.Questinfo.QuestProgressListID[26] = myData.QuestID[26];
		PlayerInven.Questinfo.QuestProgressListID[27] = myData.QuestID[27];
		PlayerInven.Questinfo.QuestProgressListID[28] = myData.QuestID[28];
		PlayerInven.Questinfo.QuestProgressListID[29] = myData.QuestID[29];
		
		// Completed quests are restored as the count first, then all 70 ids.
		PlayerInven.Questinfo.QuestCompleteCount = myData.QuestCompleteCount;
		
		PlayerInven.Questinfo.QuestCompleteListID[ 0] = myData.QuestCompleteID[0];
		PlayerInven.Questinfo.QuestCompleteListID[ 1] = myData.QuestCompleteID[1];
		PlayerInven.Questinfo.QuestCompleteListID[ 2] = myData.QuestCompleteID[2];
		PlayerInven.Questinfo.QuestCompleteListID[ 3] = myData.QuestCompleteID[3];
		PlayerInven.Questinfo.QuestCompleteListID[ 4] = myData.QuestCompleteID[4];
		PlayerInven.Questinfo.QuestCompleteListID[ 5] = myData.QuestCompleteID[5];
		PlayerInven.Questinfo.QuestCompleteListID[ 6] = myData.QuestCompleteID[6];
		PlayerInven.Questinfo.QuestCompleteListID[ 7] = myData.QuestCompleteID[7];
		PlayerInven.Questinfo.QuestCompleteListID[ 8] = myData.QuestCompleteID[8];
		PlayerInven.Questinfo.QuestCompleteListID[ 9] = myData.QuestCompleteID[9];
		PlayerInven.Questinfo.QuestCompleteListID[ 10] = myData.QuestCompleteID[10];
		PlayerInven.Questinfo.QuestCompleteListID[ 11] = myData.QuestCompleteID[11];
		PlayerInven.Questinfo.QuestCompleteListID[ 12] = myData.QuestCompleteID[12];
		PlayerInven.Questinfo.QuestCompleteListID[ 13] = myData.QuestCompleteID[13];
		PlayerInven.Questinfo.QuestCompleteListID[ 14] = myData.QuestCompleteID[14];
		PlayerInven.Questinfo.QuestCompleteListID[ 15] = myData.QuestCompleteID[15];
		PlayerInven.Questinfo.QuestCompleteListID[ 16] = myData.QuestCompleteID[16];
		PlayerInven.Questinfo.QuestCompleteListID[ 17] = myData.QuestCompleteID[17];
		PlayerInven.Questinfo.QuestCompleteListID[ 18] = myData.QuestCompleteID[18];
		PlayerInven.Questinfo.QuestCompleteListID[ 19] = myData.QuestCompleteID[19];
		PlayerInven.Questinfo.QuestCompleteListID[ 20] = myData.QuestCompleteID[20];
		PlayerInven.Questinfo.QuestCompleteListID[ 21] = myData.QuestCompleteID[21];
		PlayerInven.Questinfo.QuestCompleteListID[ 22] = myData.QuestCompleteID[22];
		PlayerInven.Questinfo.QuestCompleteListID[ 23] = myData.QuestCompleteID[23];
		PlayerInven.Questinfo.QuestCompleteListID[ 24] = myData.QuestCompleteID[24];
		PlayerInven.Questinfo.QuestCompleteListID[ 25] = myData.QuestCompleteID[25];
		PlayerInven.Questinfo.QuestCompleteListID[ 26] = myData.QuestCompleteID[26];
		PlayerInven.Questinfo.QuestCompleteListID[ 27] = myData.QuestCompleteID[27];
		PlayerInven.Questinfo.QuestCompleteListID[ 28] = myData.QuestCompleteID[28];
		PlayerInven.Questinfo.QuestCompleteListID[ 29] = myData.QuestCompleteID[29];
		PlayerInven.Questinfo.QuestCompleteListID[ 30] = myData.QuestCompleteID[30];
		PlayerInven.Questinfo.QuestCompleteListID[ 31] = myData.QuestCompleteID[31];
		PlayerInven.Questinfo.QuestCompleteListID[ 32] = myData.QuestCompleteID[32];
		PlayerInven.Questinfo.QuestCompleteListID[ 33] = myData.QuestCompleteID[33];
		PlayerInven.Questinfo.QuestCompleteListID[ 34] = myData.QuestCompleteID[34];
		PlayerInven.Questinfo.QuestCompleteListID[ 35] = myData.QuestCompleteID[35];
		PlayerInven.Questinfo.QuestCompleteListID[ 36] = myData.QuestCompleteID[36];
		PlayerInven.Questinfo.QuestCompleteListID[ 37] = myData.QuestCompleteID[37];
		PlayerInven.Questinfo.QuestCompleteListID[ 38] = myData.QuestCompleteID[38];
		PlayerInven.Questinfo.QuestCompleteListID[ 39] = myData.QuestCompleteID[39];
		PlayerInven.Questinfo.QuestCompleteListID[ 40] = myData.QuestCompleteID[40];
		PlayerInven.Questinfo.QuestCompleteListID[ 41] = myData.QuestCompleteID[41];
		PlayerInven.Questinfo.QuestCompleteListID[ 42] = myData.QuestCompleteID[42];
		PlayerInven.Questinfo.QuestCompleteListID[ 43] = myData.QuestCompleteID[43];
		PlayerInven.Questinfo.QuestCompleteListID[ 44] = myData.QuestCompleteID[44];
		PlayerInven.Questinfo.QuestCompleteListID[ 45] = myData.QuestCompleteID[45];
		PlayerInven.Questinfo.QuestCompleteListID[ 46] = myData.QuestCompleteID[46];
		PlayerInven.Questinfo.QuestCompleteListID[ 47] = myData.QuestCompleteID[47];
		PlayerInven.Questinfo.QuestCompleteListID[ 48] = myData.QuestCompleteID[48];
		PlayerInven.Questinfo.QuestCompleteListID[ 49] = myData.QuestCompleteID[49];
		PlayerInven.Questinfo.QuestCompleteListID[ 50] = myData.QuestCompleteID[50];
		PlayerInven.Questinfo.QuestCompleteListID[ 51] = myData.QuestCompleteID[51];
		PlayerInven.Questinfo.QuestCompleteListID[ 52] = myData.QuestCompleteID[52];
		PlayerInven.Questinfo.QuestCompleteListID[ 53] = myData.QuestCompleteID[53];
		PlayerInven.Questinfo.QuestCompleteListID[ 54] = myData.QuestCompleteID[54];
		PlayerInven.Questinfo.QuestCompleteListID[ 55] = myData.QuestCompleteID[55];
		PlayerInven.Questinfo.QuestCompleteListID[ 56] = myData.QuestCompleteID[56];
		PlayerInven.Questinfo.QuestCompleteListID[ 57] = myData.QuestCompleteID[57];
		PlayerInven.Questinfo.QuestCompleteListID[ 58] = myData.QuestCompleteID[58];
		PlayerInven.Questinfo.QuestCompleteListID[ 59] = myData.QuestCompleteID[59];
		PlayerInven.Questinfo.QuestCompleteListID[ 60] = myData.QuestCompleteID[60];
		PlayerInven.Questinfo.QuestCompleteListID[ 61] = myData.QuestCompleteID[61];
		PlayerInven.Questinfo.QuestCompleteListID[ 62] = myData.QuestCompleteID[62];
		PlayerInven.Questinfo.QuestCompleteListID[ 63] = myData.QuestCompleteID[63];
		PlayerInven.Questinfo.QuestCompleteListID[ 64] = myData.QuestCompleteID[64];
		PlayerInven.Questinfo.QuestCompleteListID[ 65] = myData.QuestCompleteID[65];
		PlayerInven.Questinfo.QuestCompleteListID[ 66] = myData.QuestCompleteID[66];
		PlayerInven.Questinfo.QuestCompleteListID[ 67] = myData.QuestCompleteID[67];
		PlayerInven.Questinfo.QuestCompleteListID[ 68] = myData.QuestCompleteID[68];
		PlayerInven.Questinfo.QuestCompleteListID[ 69] = myData.QuestCompleteID[69];
		//-------------------------------

		Debug.Log ("FileLoad-player");
	}
	
	/// <summary>
	/// Decodes bytes as UTF-8. It is applied to the serializer's output to produce the string kept
	/// in _data.
	/// </summary>
	private string UTF8ByteArrayToString(byte[] characters) {
		
		System.Text.UTF8Encoding encoding = new System.Text.UTF8Encoding();
		string constructedString = encoding.GetString(characters);
		return (constructedString);
	}
	
	/// <summary>
	/// Encodes the stored XML string back to UTF-8 bytes for the deserializer. A null string makes
	/// GetBytes throw ArgumentNullException.
	/// </summary>
	private byte[] StringToUTF8ByteArray(string pXmlString) {
		
		System.Text.UTF8Encoding encoding = new System.Text.UTF8Encoding();
		byte[] byteArray = encoding.GetBytes(pXmlString);
		return byteArray;
	}
	
	// Here we serialize our UserData object of myData
	private string SerializeObject(object pObject) {
		
		// The result stays null only if serialization throws before the assignment below.
		// Otherwise it holds the full XML document.
		string XmlizedString = null;
		MemoryStream memoryStream = new MemoryStream ();
		// The serializer is built for UserSaveData on every call, whatever pObject's declared
		// type. Passing any other type makes Serialize throw InvalidOperationException.
		XmlSerializer xs = new XmlSerializer (typeof(UserSaveData));
		// Output goes through an XmlTextWriter set to UTF-8 into the in-memory stream, so no file
		// is involved at this step.
		XmlTextWriter xmlTextWriter = new XmlTextWriter (memoryStream, System.Text.Encoding.UTF8);
		xs.Serialize (xmlTextWriter, pObject);
		// BaseStream is the same MemoryStream that was passed in above, so it holds the bytes
		// written by Serialize.
		memoryStream = (MemoryStream)xmlTextWriter.BaseStream;
		// ToArray copies the whole buffer whatever the stream position, so no seek back to the
		// start is needed.
		XmlizedString = UTF8ByteArrayToString (memoryStream.ToArray ());
		return XmlizedString;
	}
	
	// Here we deserialize it back into its original form
	private object DeserializeObject(string pXmlizedString){
		
		// Mirrors SerializeObject: the string is re-encoded as UTF-8, and a UserSaveData
		// serializer reads it from the memory stream starting at position 0.
		XmlSerializer xs = new XmlSerializer(typeof(UserSaveData));
		MemoryStream memoryStream = new MemoryStream(StringToUTF8ByteArray(pXmlizedString));
		XmlTextWriter xmlTextWriter = new XmlTextWriter(memoryStream, System.Text.Encoding.UTF8); 
		// Returns object. Load casts the result to UserSaveData, and the cast succeeds because the
		// serializer was built for that type.
		return xs.Deserialize(memoryStream); 
	}
	
	// Finally our save and load methods for the file itself
	private void CreateXML1()
	{
		// Slot 1's file lives in Application.persistentDataPath, Unity's writable per-application
		// folder. Both Save(0) and Save(1) land here.
		string filepath = Application.persistentDataPath + "/WriteLines1.xml";
		
		StreamWriter writer;
		FileInfo t = new FileInfo (filepath);
		// An existing file is deleted and then recreated, so the file ends up holding only the
		// current _data text.
		if (!t.Exists) {
			writer = t.CreateText ();
		} else {
			t.Delete ();
			writer = t.CreateText ();
		}
		// The text is written as is; Close flushes it to disk and releases the file so LoadXML1
		// can open it afterwards.
		writer.Write (_data);
		writer.Close ();
		Debug.Log ("File written.");
		
	}
	
	private void CreateXML2()
	{
		// Same steps as CreateXML1, for slot 2's file.
		string filepath = Application.persistentDataPath + "/WriteLines2.xml";
		
		StreamWriter writer;
		FileInfo t = new FileInfo (filepath);
		if (!t.Exists) {
			writer = t.CreateText ();
		} else {
			t.Delete ();
			writer = t.CreateText ();
		}
		writer.Write (_data);
		writer.Close ();
		Debug.Log ("File written.");
		
	}
	
	private void CreateXML3()
	{
		// Same steps as CreateXML1, for slot 3's file.
		string filepath = Application.persistentDataPath + "/WriteLines3.xml";
		
		StreamWriter writer;
		FileInfo t = new FileInfo (filepath);
		if (!t.Exists) {
			writer = t.CreateText ();
		} else {
			t.Delete ();
			writer = t.CreateText ();
		}
		writer.Write (_data);
		writer.Close ();
		Debug.Log ("File written.");
		
	}
	private void LoadXML1()
	{
		// Slot 1's file is read by both Load(0) and Load(1). File.OpenText throws
		// FileNotFoundException if Save or initSave never wrote this slot.
		string filepath = Application.persistentDataPath + "/WriteLines1.xml";
		StreamReader r = File.OpenText(filepath);
		
		// The whole file is read as text and only then copied into _data, so _data keeps its old
		// value if reading throws.
		string _info = r.ReadToEnd();
		r.Close();
		_data = _info;
		Debug.Log ("File Read");
	}
	private void LoadXML2()
	{
		// Slot 2 counterpart of LoadXML1, with the same behavior for a missing file.
		string filepath = Application.persistentDataPath + "/WriteLines2.xml";
		StreamReader r = File.OpenText(filepath);
		
		string _info = r.ReadToEnd();
		r.Close();
		_data = _info;
		Debug.Log ("File Read");
	}
	
	private void LoadXML3()
	{
		// Slot 3 counterpart of LoadXML1, with the same behavior for a missing file.
		string filepath = Application.persistentDataPath + "/WriteLines3.xml";
		StreamReader r = File.OpenText(filepath);

		string _info = r.ReadToEnd();
		r.Close();
		_data = _info;
		Debug.Log ("File Read");
	}
}
