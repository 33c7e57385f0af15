/*
 * Holds one player's save state as public fields with no behaviour. It covers level, currencies,
 * job and start town, fixed-length item, skill and equipment arrays, and per-monster quest kill
 * flags, counts and stage/dungeon pairs. It also covers state for combine, deliver, sell,
 * skill-learn, stage-clear and item-collection quests, plus the saved quest ID lists. Each array
 * is allocated with a fixed length when the object is built, so a new instance starts with every
 * slot 0 or false.
 */
using UnityEngine;

public class UserSaveData : System.Object
{
	public int MyLevel ;
	public string Name ;
	
	// sub info
	public int Rebirth ;
	public float Exp ;
	public int SkillPoint ;
	public int Job ;
	public int GameMoney ;
	public int CashMoney ;
	
	public int CurStartTownPos ;
	
	
	
	/// <summary>
	/// Each of the five slot arrays holds 18 entries, and writing index 18 or higher throws
	/// IndexOutOfRangeException.
	/// </summary>
	public int [] ItemSlotIndex = new int [18] ;
	public int [] JacketSlotIndex = new int [18] ;
	public int [] UseItemSlotIndex = new int [18] ;
	public int [] ItemSlotLvIndex = new int [18] ;
	public int [] UseItemSlotSize = new int [18] ;
	
	
	public int [] SkillTreeLv = new int [11] ;
	// EQ Skill
	public int [] StillEqList = new int [3] ;
	/// <summary>
	/// Holds three positions, the same count as StillEqList above, and each starts at (0,0).
	/// </summary>
	public Vector2 [] SkillEqPosList = new Vector2 [3] ;
	
	
	/// <summary>
	/// Seven equipped item IDs, all 0 until set.
	/// </summary>
	public int [] EqItemIdList = new int [7];
	
	/// <summary>
	/// These flags and the counts, stages and dungeons below are plain values that start false or 0
	/// and are changed only by other code.
	/// </summary>
	public bool bQuestHelMobKillCount ;
	public bool bQuestOreMobKillCount ;
	public bool bQuestBossHelMobKillCount ;
	public bool bQuestBetMobKillCount ;
	public bool bQuestbotdariMobKillCount ;
	public bool bQuestmoiMobKillCount ;
	public bool bQuestKelterMobKillCount ;
	
	
	public int QuestBossMobKillCount ;
	public int QuestHelMobKillCount ;
	public int QuestOreMobKillCount ;
	public int QuestBossHelMobKillCount ;
	public int QuestBetMobKillCount ;
	public int QuestbotdariMobKillCount ;
	public int QuestmoiMobKillCount ;
	public int QuestKelterMobKillCount ;
	
	public int QuestHelMobKillStage ;
	public int QuestHelMobKillDengeon ;
	
	public int QuestOreMobKillStage ;
	public int QuestOreMobKillDengeon ;
	
	public int QuestHelBossMobKillStage ;
	public int QuestHelBossMobKillDengeon ;
	
	public int QuestBetMobKillStage ;
	public int QuestBetMobKillDengeon ;
	
	public int QuestBotdariMobKillStage ;
	public int QuestBotdariMobKillDengeon ;
	
	public int QuestKelterMobKillStage ;
	public int QuestKelterMobKillDengeon ;
	
	public int QuestMoiMobKillStage ;
	public int QuestMoiMobKillDengeon ;
	
	
	
	// Comebine Lv Upgrade
	public bool bQuestCombinLv ;
	public bool bQuestResultCombinLv ;
	public int QuestCombinLvType ;
	public int QuestCombinLvItem ;
	
	
	// Comebine Crytal Upgrade
	public bool bQuestCombinCryStalLv ;
	public bool bQuestResultCrytalCombinLv ;
	public int QuestCombinCryStalLvType ;
	public int QuestCombinCryStalLvItem ;
	
	
	// Deliver
	public bool bQuestDeliver ;
	public bool bQuestResultDeliver ;
	public int DecDeliverNpcID ;
	public int SrcDeliverNpcID ;
	
	
	
	// Sell
	public bool bQuestSell ;
	public bool bQuestResultSell ;
	public int QuestSellId ;
	public int QuestSellType ;
	
	
	// Skill Learn
	public bool bQuestSkillLearn ;
	public bool bQuestResultSkillLearn ;
	
	
	// stage Clear
	public bool bStageClear ;
	public bool bResultStageClear ;
	public int StageClearID ;
	public int StageClearLv ;
	public int StageClearRebirth ;
	
	
	// Item Collection
	public bool bQuestItemCollection ;
	public int QuestDropMob ;
	public int QuestItemCollectionID ;
	public int QuestItemCollectionCount;
	


	// Quest Save Data
	public int QuestProgressCount ;
	public int QuestCompleteCount ;
	/// <summary>
	/// QuestID has room for 30 IDs and QuestCompleteID for 70. QuestProgressCount and
	/// QuestCompleteCount are separate ints, and nothing here ties them to those lengths.
	/// </summary>
	public int [] QuestID = new int[30] ;
	public int [] QuestCompleteID = new int[70] ;
	
} ;
