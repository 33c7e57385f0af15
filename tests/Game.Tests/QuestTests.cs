/*
 * End-to-end checks of the quest flow: offering, accepting, counting kills and pickups, paying
 * rewards, and keeping quests per save slot. Each test builds a character through Play's Enter,
 * usually with save values that stand for earlier progress. The helpers then drive the scene with
 * typed commands: walking into NPCs, firing at monsters and clicking the windows' buttons. Results
 * are read back three ways: from the live QuestinfoData and inventory, from the count of spawned
 * mark objects, and from the raw text of the slot's XML save.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class QuestTests : Play
{
	/// <summary>
	/// Quest 1 accepted, with its Helium counter armed for stage 1, dungeon 1 and already at 5
	/// kills, so the NPC treats it as complete on entry.
	/// </summary>
	static readonly string[] HeliumDone = { "QuestID[0]=1", "QuestProgressCount=1", "bQuestHelMobKillCount=true", "QuestHelMobKillStage=1", "QuestHelMobKillDengeon=1", "QuestHelMobKillCount=5" };

	QuestinfoData Quests { get { return Inven.Questinfo; } }
	XmlFileReadWirte Table { get { return Get<XmlFileReadWirte>("XmlQuest"); } }
	/// <summary>
	/// A mark is counted by its spawned copies, whose names end in "(Clone)", so a mark that was
	/// never instantiated counts as zero.
	/// </summary>
	int Marks(string name) { return Engine.Objects.Count(o => o.name == name + "(Clone)"); }
	string Save(int slot) { return File.ReadAllText(Path.Combine(DataDir, "WriteLines" + slot + ".xml")); }
	string Line(int id) { return Get<XmlTalkReadWirte>("XmlTalk").GetInfo(id).Talk01; }

	/// <summary>The player walks into an NPC (out of any other first) and reads its talk to the quest window.</summary>
	void Talk(string npc, int pages = 3)
	{
		// Stepping to the origin first takes the player out of any NPC's reach, so the next move
		// starts a fresh talk; with pages 0 only the window that opens is left shown.
		Do("move Player 0 0 0", "frames 2", "move Player " + npc, "frames 3");
		for (int i = 0; i < pages; i++) Click("OkNpcBtn");
	}

	/// <summary>Back in the game on slot 1 with its save changed.</summary>
	void Replay(params string[] save)
	{
		EditSave(1, save);
		Restart("CharicSelect");
		// 113 frames matches Enter's one click frame plus its 112 loading frames, so both paths
		// leave the scene at the same point.
		Click("PlayBtn", 113);
	}

	[Fact]
	public void EachNpcWhoseNextQuestsLevelIsReachedShowsAMark()
	{
		Enter();
		// Raising MyLevel to 2 adds one mark, 9 to 10, since ItemShop2's next quest, 4, asks level
		// 2.
		Assert.Equal(9, Marks("QuestMark"));
		Assert.Equal(1, Get<Talk_4>("Quest04").QuestNextID);
		Assert.Equal(4, Get<Talk_1>("ItemShop2").QuestNextID);
		Replay("MyLevel=2");
		Assert.Equal(10, Marks("QuestMark"));
	}

	[Fact]
	public void ChallengeAcceptsTheQuestArmsItsCounterAndSavesNoKeepsItOnOffer()
	{
		Enter();
		Talk("Quest04");
		WordEntity q = Table.GetInfo(1);
		// Passing the text as the assertion's message names whichever of quest 1's name, info, 200
		// or 30 was not drawn.
		foreach (string shown in new[] { q.QuestName, q.QuestInfo, "200", "30" }) Assert.True(Drawn(shown), shown);
		Click("BtnQuestNo");
		Assert.Equal(0, Quests.QuestProgressCount);
		// After BtnQuestNo the progress count stays 0, and talking again with no pages shows the
		// same quest still on offer.
		Talk("Quest04", 0);
		Assert.True(Drawn(q.QuestName));
		Click("BtnWndClose");
		Talk("Quest04", 0);
		Click("BtnChallenge", 2);
		Assert.Equal(1, Quests.QuestProgressListID[0]);
		Assert.True(Quests.bQuestHelMobKillCount);
		Assert.Equal(1, Quests.QuestHelMobKillStage);
		Assert.Equal(1, Quests.QuestHelMobKillDengeon);
		Assert.True(Drawn("BgQuestAccepted"));
		// Accepting writes the quest id at once, so the save file already holds it before any
		// later save point.
		Assert.Contains("<QuestID><int>1</int>", Save(1));
		// the shopkeeper's quest asks level 2: he has only his line
		Talk("ItemShop2", 0);
		Assert.True(Drawn(Line(20)));
		// Quest04 lost its mark on accepting and ItemShop2 has none at level 1, which leaves 8 of
		// the 9 marks from the start.
		Assert.Equal(8, Marks("QuestMark"));
	}

	/// <summary>The player stands on a monster's path and fires until it dies.</summary>
	void Kill(string mob)
	{
		Health h = Get<Health>(mob);
		Do("move Player " + mob + "Path0", "touch 728 78");
		// Unlike the combat tests' Kill, this one does not assert the death; a mob still alive
		// after 400 frames only shows up in the counters checked later.
		for (int i = 0; i < 400 && !h.dead; i++) Do("frames 1");
		Do("touch 728 78 Ended", "frames 1");
	}

	[Fact]
	public void KillsInTheQuestsStageRaiseItsCounterAndTheNpcShowsItsCompleteMark()
	{
		Enter("QuestID[0]=1", "QuestID[1]=12", "QuestProgressCount=2", "bQuestHelMobKillCount=true", "QuestHelMobKillStage=1", "QuestHelMobKillDengeon=1",
			"QuestHelMobKillCount=4", "bQuestOreMobKillCount=true", "QuestOreMobKillStage=2", "QuestOreMobKillDengeon=1");
		Talk("MoelNpc5");
		Click("BtnChallenge");
		Do("move Player Potal_Morina", "frames 1");
		Click("MapOneSelectButtonStyle");
		Click("StageSelectGo", 3);
		// Map one is stage 1, so Helium goes from 4 to 5 and Kelter, armed by MoelNpc5, from 0 to
		// 1, while the Ore quest, armed for stage 2, ignores its kill.
		foreach (string mob in new[] { "Helium", "Kelter", "Ore" }) Kill(mob);
		Assert.Equal(5, Quests.QuestHelMobKillCount);
		Assert.Equal(1, Quests.QuestKelterMobKillCount);
		// the Ore quest asks stage 2
		Assert.Equal(0, Quests.QuestOreMobKillCount);
		// Only the Helium quest has reached its count, so one complete mark shows.
		Assert.Equal(1, Marks("QuestCompleteMark"));
		// moi's quest arms the stage and dungeon that moi's death reads
		Talk("MoelNpc4");
		Click("BtnChallenge");
		Assert.Equal(new[] { 5, 1 }, new[] { Quests.QuestMoiMobKillStage, Quests.QuestMoiMobKillDengeon });
		Do("move Player Potal_Moel", "frames 1");
		Click("MapOneSelectButtonStyle");
		Click("StageSelectGo", 3);
		Kill("moi");
		Assert.Equal(1, Quests.QuestmoiMobKillCount);
	}

	[Fact]
	public void OkBtnPaysTheQuestCompletesItAndTheNpcOffersItsNext()
	{
		Enter(HeliumDone);
		Assert.Equal(1, Marks("QuestCompleteMark"));
		Talk("Quest04", 1);
		Click("OkBtn");
		// The money and exp match the 200 and 30 shown when quest 1 was offered, and item 1 lands
		// in the first use slot with a count of 1.
		Assert.Equal(5200, Inven.GameMoney);
		Assert.Equal(30, Health.MyExp);
		Assert.Equal(new[] { 1, 1 }, new[] { Inven.UseItemSlotIndex[0], Inven.UseItemSlotSize[0] });
		Assert.Equal(1, Quests.QuestCompleteListID[0]);
		Assert.Equal(0, Quests.QuestProgressCount);
		Assert.Contains("<QuestCompleteID><int>1</int>", Save(1));
		// The complete mark is removed after the payment, hence the two frames before counting it.
		Do("frames 2");
		Assert.Equal(0, Marks("QuestCompleteMark"));
		Talk("Quest04");
		Assert.True(Drawn(Table.GetInfo(9).QuestName));
	}

	[Fact]
	public void TheHeliumCoresQuestIsTakenAtQuest04AndPaidForThreeCoresPickedUp()
	{
		Enter("QuestCompleteID[0]=1", "QuestCompleteCount=1");
		Talk("Quest04");
		Click("BtnChallenge", 2);
		Assert.True(Quests.bQuestItemCollection);
		// Helium in stage 1, its core picked up; then Play again for a new dungeon
		for (int run = 0; run < 20 && Quests.QuestItemCollectionCount < 3; run++)
		{
			// A core does not drop on every kill, so each pass plays a fresh dungeon and stops at
			// 3 cores or after 20 passes.
			Do("move Player Potal_Morina", "frames 1");
			Click("MapOneSelectButtonStyle");
			Click("StageSelectGo", 3);
			Kill("Helium");
			if (GameObject.Find("DropItem(Clone)") != null) Do("move Player DropItem(Clone)", "frames 2");
			Menu("BackCharicterSelect");
			Do("touch 400 240", "frames 2");
			Click("PlayBtn", 113);
		}
		Assert.Equal(3, Quests.QuestItemCollectionCount);
		Assert.Equal(1, Marks("QuestCompleteMark"));
		Talk("Quest04", 1);
		Click("OkBtn");
		Assert.Equal(5250, Inven.GameMoney);
		Assert.Equal(9, Quests.QuestCompleteListID[1]);
		Assert.False(Quests.bQuestItemCollection);
	}

	[Fact]
	public void FiledNpc1PaysItsOwnQuestOnceAndStacksTheUsedItem()
	{
		Enter("MyLevel=4", "QuestID[0]=2", "QuestID[1]=19", "QuestProgressCount=2", "bQuestOreMobKillCount=true", "QuestOreMobKillCount=5",
			"bQuestSkillLearn=true", "bQuestResultSkillLearn=true", "UseItemSlotIndex[1]=2", "UseItemSlotSize[1]=2");
		Talk("FiledNpc1", 1);
		Click("OkBtn");
		Assert.Equal(5200, Inven.GameMoney);
		// Item 2 is already held in slot 1, so the reward stacks there from 2 to 3 instead of
		// taking slot 0.
		Assert.Equal(new[] { 0, 2, 0 }, Inven.UseItemSlotIndex.Take(3));
		Assert.Equal(3, Inven.UseItemSlotSize[1]);
		// Quest 19 leaves slot 1 of the progress list, and quest 2 in slot 0 stays in progress.
		Assert.Equal(new[] { 2, 0 }, Quests.QuestProgressListID.Take(2));
		Assert.Equal(19, Quests.QuestCompleteListID[0]);
	}

	[Fact]
	public void AQuestPastTheSlotOfAnEarlierOnePaidIsStillPaid()
	{
		// Dropping HeliumDone's first value lets quest 19 sit in slot 0 and quest 1 in slot 1, so
		// paying slot 0 first must not stop slot 1 from being paid.
		Enter(HeliumDone.Skip(1).Concat(new[] { "MyLevel=4", "QuestID[0]=19", "QuestID[1]=1", "QuestProgressCount=2", "bQuestSkillLearn=true", "bQuestResultSkillLearn=true" }).ToArray());
		Talk("FiledNpc1", 1);
		Click("OkBtn");
		Talk("Quest04", 1);
		Click("OkBtn");
		Assert.Equal(new[] { 19, 1 }, Quests.QuestCompleteListID.Take(2));
		Assert.Equal(0, Quests.QuestProgressCount);
	}

	[Fact]
	public void WithEveryUseItemSlotHeldTheQuestIsStillPaidWithoutItsItem()
	{
		// All 18 use slots hold item 2, so reward item 1 has no room while the money is still
		// paid.
		Enter(HeliumDone.Concat(Enumerable.Range(0, 18).Select(i => "UseItemSlotIndex[" + i + "]=2")).ToArray());
		Talk("Quest04", 1);
		Click("OkBtn");
		Assert.Equal(5200, Inven.GameMoney);
		Assert.DoesNotContain(1, Inven.UseItemSlotIndex);
		Assert.Contains("<QuestCompleteID><int>1</int>", Save(1));
	}

	/// <summary>Makes the quest's reward in the table the first jacket (before the NPCs read it).</summary>
	void JacketReward(int quest)
	{
		// The table entry is changed in place through the loaded callback, before any NPC has read
		// its reward.
		WordEntity reward = Table.GetInfo(quest);
		reward.itemID = (int)SlotItemKind.STEAM_KING;
		reward.CompensationItemID = 1;
	}

	[Theory]
	[InlineData("Quest04", 1, new[] { "bQuestHelMobKillCount=true", "QuestHelMobKillStage=1", "QuestHelMobKillDengeon=1", "QuestHelMobKillCount=5" })]
	[InlineData("Quest05", 2, new[] { "bQuestOreMobKillCount=true", "QuestOreMobKillStage=1", "QuestOreMobKillDengeon=1", "QuestOreMobKillCount=5" })]
	[InlineData("Quest03", 3, new string[0])]
	[InlineData("ItemShop2", 4, new[] { "MyLevel=2", "bQuestSkillLearn=true", "bQuestResultSkillLearn=true" })]
	[InlineData("MoelNpc1", 5, new[] { "bQuestBetMobKillCount=true", "QuestBetMobKillCount=5" })]
	[InlineData("MoelNpc3", 6, new[] { "bQuestbotdariMobKillCount=true", "QuestbotdariMobKillCount=5" })]
	[InlineData("MoelNpc4", 7, new[] { "bQuestmoiMobKillCount=true", "QuestmoiMobKillCount=1" })]
	[InlineData("MoelNpc5", 8, new[] { "bQuestKelterMobKillCount=true", "QuestKelterMobKillCount=5" })]
	[InlineData("FiledNpc1", 19, new[] { "MyLevel=4", "bQuestSkillLearn=true", "bQuestResultSkillLearn=true" })]
	[InlineData("FiledNpc2", 10, new[] { "bQuestSell=true", "bQuestResultSell=true" })]
	public void AJacketRewardIsPutInTheJacketSlots(string npc, int quest, string[] done)
	{
		// Quest 3 is a delivery: it is accepted at Quest03 and paid on reaching Quest04, while
		// every other quest starts in progress in slot 0.
		if (quest == 3)
		{
			// the letter: taken at Quest03, its reward opens at Quest04
			Enter(() => JacketReward(quest), done);
			Talk(npc);
			Click("BtnChallenge", 2);
			Do("move Player Quest04", "frames 2");
		}
		else
		{
			Enter(() => JacketReward(quest), done.Concat(new[] { "QuestID[0]=" + quest, "QuestProgressCount=1" }).ToArray());
			Talk(npc, 1);
		}
		Assert.True(Drawn("BgBoxCompensation"));
		Click("OkBtn", 2);
		Assert.Equal(quest, Quests.QuestCompleteListID[0]);
		Assert.Equal(1, Inven.JacketSlotIndex[0]);
	}

	[Fact]
	public void ADeliveredLetterOpensTheSendersRewardAtTheDestination()
	{
		Enter();
		Talk("Quest03");
		Click("BtnChallenge", 2);
		// Accepting the letter names NPC 1 as its destination and spawns one effect there, which
		// goes away once the reward is taken.
		Assert.Equal(1, Quests.DecDeliverNpcID);
		Assert.Equal(1, Marks("QuestSelectNpcEff"));
		Do("move Player Quest04", "frames 2");
		Assert.True(Drawn("BgBoxCompensation"));
		Click("OkBtn", 2);
		Assert.Equal(5150, Inven.GameMoney);
		Assert.Equal(3, Quests.QuestCompleteListID[0]);
		Assert.False(Quests.bQuestDeliver);
		Assert.Equal(0, Marks("QuestSelectNpcEff"));
	}

	[Fact]
	public void QuestsAreKeptInTheSlotPlayedAndNotOfferedAgain()
	{
		Restart("CharicSelect");
		Click("RightBtn");
		Create("Second");
		// Only slot 2 is created and edited, so slot 1's file must never appear.
		EditSave(2, "QuestCompleteID[0]=1", "QuestCompleteCount=1");
		Restart("CharicSelect");
		Click("RightBtn");
		Click("PlayBtn", 113);
		Talk("MoelNpc1");
		Click("BtnChallenge");
		Assert.False(File.Exists(Path.Combine(DataDir, "WriteLines1.xml")));
		Assert.Contains("<QuestID><int>5</int>", Save(2));
		Menu("BackCharicterSelect");
		Do("touch 400 240", "frames 2");
		// Editing the file while at character select shows that Play reloads slot 2 from disk.
		EditSave(2, "QuestBetMobKillCount=2");
		Click("PlayBtn", 113);
		Assert.Equal(5, Quests.QuestProgressListID[0]);
		Assert.Equal(2, Quests.QuestBetMobKillCount);
		Assert.Equal(0, Get<Talk_so1>("MoelNpc1").QuestNextID);
		Assert.Equal(9, Get<Talk_4>("Quest04").QuestNextID);
		// Quest 5 is in progress, so MoelNpc1 offers nothing, and quest 1 being complete moves
		// Quest04 on to quest 9.
		Assert.Equal(8, Marks("QuestMark"));
	}
}
