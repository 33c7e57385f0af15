// The quest state of the player (playerInventoryList.Questinfo), saved by GameSaveLoad as UserSaveData.
[System.Serializable]
public class QuestinfoData
{
	/// <summary>
	/// The flags match the kill counts below by mob name. A new object starts with every flag false
	/// and every count 0.
	/// </summary>
	public bool bQuestHelMobKillCount;
	public bool bQuestOreMobKillCount;
	public bool bQuestBossHelMobKillCount;
	public bool bQuestBetMobKillCount;
	public bool bQuestbotdariMobKillCount;
	public bool bQuestmoiMobKillCount;
	public bool bQuestKelterMobKillCount;

	public int QuestBossMobKillCount;
	public int QuestHelMobKillCount;
	public int QuestOreMobKillCount;
	public int QuestBossHelMobKillCount;
	public int QuestBetMobKillCount;
	public int QuestbotdariMobKillCount;
	public int QuestmoiMobKillCount;
	public int QuestKelterMobKillCount;

	public int QuestHelMobKillStage;
	public int QuestHelMobKillDengeon;
	public int QuestOreMobKillStage;
	public int QuestOreMobKillDengeon;
	public int QuestHelBossMobKillStage;
	public int QuestHelBossMobKillDengeon;
	public int QuestBetMobKillStage;
	public int QuestBetMobKillDengeon;
	public int QuestBotdariMobKillStage;
	public int QuestBotdariMobKillDengeon;
	public int QuestKelterMobKillStage;
	public int QuestKelterMobKillDengeon;
	public int QuestMoiMobKillStage;
	public int QuestMoiMobKillDengeon;

	/// <summary>
	/// Holds 30 slots, allocated with the object, so a new QuestinfoData starts with every ID at 0.
	/// </summary>
	public int[] QuestProgressListID = new int[30];	// IDs of the quests in progress
	public int QuestProgressCount;
	public int QuestCompleteCount;
	/// <summary>
	/// Holds 70 slots, which are also all 0 on a new object.
	/// </summary>
	public int[] QuestCompleteListID = new int[70];	// IDs of the completed quests
	public bool bQuestCombinLv;
	public bool bQuestResultCombinLv;
	public int QuestCombinLvType;
	public int QuestCombinLvItem;
	public bool bQuestCombinCryStalLv;
	public bool bQuestResultCrytalCombinLv;
	public int QuestCombinCryStalLvType;
	public int QuestCombinCryStalLvItem;
	public bool bQuestDeliver;
	public bool bQuestResultDeliver;
	public int DecDeliverNpcID;
	public int SrcDeliverNpcID;
	public bool bQuestSell;
	public bool bQuestResultSell;
	public int QuestSellId;
	public int QuestSellType;
	public bool bQuestSkillLearn;
	public bool bQuestResultSkillLearn;
	public bool bStageClear;
	public bool bResultStageClear;
	public int StageClearID;
	public int StageClearLv;
	public int StageClearRebirth;
	/// <summary>
	/// playerInventoryList.Update adds one to QuestItemCollectionCount for each picked-up drop
	/// whose DropQuestItemID equals QuestItemCollectionID, but only while this flag is set. A drop
	/// ID of 0 never counts.
	/// </summary>
	public bool bQuestItemCollection;
	public int QuestDropMob;
	public int QuestItemCollectionID;
	public int QuestItemCollectionCount;
}
