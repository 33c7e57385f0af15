/*
 * Checks the in-game menu through its buttons: time stopping while it is open, the stats page,
 * equipping and selling jackets, guns and potions, learning and placing skills, the quest log, and
 * combining items. Each test enters with save edits, presses buttons through Menu and Click, and
 * then checks the inventory and health components, the GUI items drawn in the last frame, or the
 * text of slot 1's save. Replay leaves to character select, which writes the save, and then plays
 * again, so a test can check that values survive a reload.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class MenuTests : Play
{
	/// <summary>
	/// The InventoryWin whose TalkList holds the messages that the tests expect to be drawn.
	/// </summary>
	InventoryWin Invens { get { return Get<InventoryWin>("Inventory"); } }
	/// <summary>
	/// Read fresh on every access, so it shows the save as written at that moment.
	/// </summary>
	string Save { get { return File.ReadAllText(Path.Combine(DataDir, "WriteLines1.xml")); } }
	/// <summary>
	/// Takes a weapon slot index, not an item number.
	/// </summary>
	WeaponinfoData Gun(int slot) { return Inven.PlayerWeaponItemInfo[slot]; }

	/// <summary>Back to character select from the menu (it saves the slot), and Play again.</summary>
	void Replay()
	{
		Menu("BackCharicterSelect");
		Do("touch 400 240", "frames 2");
		// Three frames for PlayBtn and then 110 for the loading screen, matching what Enter waits.
		Click("PlayBtn", 3);
		Do("frames 110");
	}

	[Fact]
	public void TheMenuStopsTimeAndShowsTheStats()
	{
		// Five frames with the menu open move Time.time by less than a millisecond, so the menu
		// stops game time. CashMoney 30 is drawn next to the starting 5000.
		Enter("MyLevel=2", "Exp=50", "CashMoney=30");
		Menu();
		float t = Time.time;
		Do("frames 5");
		Assert.True(Time.time - t < 0.001f);
		foreach (string s in new[] { "NumberLevIcon[0]", "NumberLevIcon[2]", "50 / 200", "5000", "30" }) Assert.True(Drawn(s), s);
		// max HP 120, max MP 110, critical 6, resistance 6, speed 100, in digits
		Assert.Equal("12011066100", string.Concat(GUI.LastFrame.Where(i => i.Text.StartsWith("NumberIcon[")).Select(i => i.Text[11])));
		Click("BackInvenBtn", 5);
		// Closing the menu lets time run again.
		Assert.True(Time.time - t > 0.05f);
	}

	[Fact]
	public void AJacketAndASteamTankRaiseTheMaximumsComeOffAndSell()
	{
		Enter("JacketSlotIndex[0]=2", "JacketSlotIndex[1]=1", "JacketSlotIndex[2]=3");
		float hp = Health.maxHealth, mp = Health.maxMana;
		Menu("MenuItems", "JacketInvenIconSlotEn[2]", "BtnEQUIP", "JacketInvenIconSlotEn[1]", "BtnEQUIP");
		// Item 2, the jacket, adds 35 HP and 15 MP and swaps the upper body's texture. Item 1, the
		// steam tank, adds 50 and 20 and is attached under M_SteamBox.
		Assert.Equal(hp + 35 + 50, Health.maxHealth);
		Assert.Equal(mp + 15 + 20, Health.maxMana);
		Assert.Equal("UpperTextureList[1]", Get<MeshRenderer>("UpperMesh").material.mainTexture.name);
		Click("BackInvenBtn", 2);
		Assert.Equal("M_SteamBox", GameObject.Find("SteamBox").transform.parent.name);
		// Clicking the worn jacket's slot and confirming takes it off. Only the tank's 50 remains,
		// and the upper texture returns to list entry 0.
		Menu("MenuItems", "ItemInvenJacketIconSlot[2]", "BtnYes");
		Assert.Equal(hp + 50, Health.maxHealth);
		Assert.Equal("UpperTextureList[0]", Get<MeshRenderer>("UpperMesh").material.mainTexture.name);
		// Item 3 is deleted from jacket slot 2 by selling it, which clears the slot to 0.
		foreach (string b in new[] { "JacketInvenIconSlotEn[3]", "BtnDel", "BtnSell", "BackInvenBtn" }) Click(b, 2);
		Assert.Equal(0, Inven.JacketSlotIndex[2]);
		Touch("400 300");
		// Once the touch at 400,300 has run, the save holds 6000 money, 1000 above the starting
		// 5000 after the sale, and a jacket list of items 2 and 1 with slot 2 empty.
		Assert.Contains("<GameMoney>6000</GameMoney>", Save);
		Assert.Contains("<JacketSlotIndex><int>2</int><int>1</int><int>0</int>", Save);
	}

	[Fact]
	public void AGunIsEquippedTakenOffAndSold()
	{
		Enter("ItemSlotIndex[0]=2", "ItemSlotIndex[1]=3");
		Menu("MenuItems", "BtnWeapon", "WeaponInvenIconSlotEn[3]", "BtnEQUIP", "BackInvenBtn");
		// Equipping the gun in weapon slot 1 stores that slot index, 1.
		Assert.Equal(1, Inven.EqItemIdList[2]);
		Assert.Equal("M_WeaponPos_R", GameObject.Find("Weapon_Type3").transform.parent.name);
		Menu("MenuItems", "BtnWeapon", "ItemInvenIconSlot[3]", "BtnYes", "WeaponInvenIconSlotEn[3]", "BtnDel", "BtnSell", "BackInvenBtn");
		// Taking the gun off stores 100 and puts Weapon_Type0 on the hand. Selling the gun clears
		// its slot and adds 1500.
		Assert.Equal(100, Inven.EqItemIdList[2]);
		Assert.Equal(0, Inven.ItemSlotIndex[1]);
		Assert.Equal(5000 + 1500, Inven.GameMoney);
		Assert.Null(GameObject.Find("Weapon_Type3"));
		Assert.Equal("M_WeaponPos_R", GameObject.Find("Weapon_Type0").transform.parent.name);
	}

	[Fact]
	public void PotionsOnTheButtonsComeOffSellByCountAndLoadWithTheirCounts()
	{
		Enter("UseItemSlotIndex[0]=1", "UseItemSlotSize[0]=3", "UseItemSlotIndex[1]=3", "UseItemSlotSize[1]=2", "UseItemSlotIndex[2]=2", "UseItemSlotSize[2]=4",
			"UseItemSlotIndex[3]=11", "UseItemSlotSize[3]=5", "JacketSlotIndex[0]=2");
		Menu("MenuItems", "BtnCashItem", "UseItemInvenIconSlotEn[1]", "BtnEQUIP", "UseItemInvenIconSlotEn[2]", "BtnEQUIP");
		// Unlike the weapon entry, the button entries hold item numbers: 1 and 2, not their slots
		// 0 and 2.
		Assert.Equal(new[] { 1, 2 }, Inven.EqItemIdList.Skip(3).Take(2));
		Click("ItemInvenUseItemIconSlot[2]", 2);
		Click("BtnYes", 2);
		// Taking item 2 off its button sets entry 4 back to 100.
		Assert.Equal(100, Inven.EqItemIdList[4]);
		// on again; then 2 of the 5 large potions sold: the count goes 2, 3, 2
		foreach (string b in new[] { "UseItemInvenIconSlotEn[2]", "BtnEQUIP", "UseItemInvenIconSlotEn[11]", "BtnDel", "CountRight", "CountRight", "CountLeft", "BtnSell", "BackInvenBtn" }) Click(b, 2);
		Assert.Equal(3, Inven.UseItemSlotSize[3]);
		// Two of item 11's five are sold at 250 each, which adds 500 and leaves 3.
		Assert.Equal(5000 + 2 * 250, Inven.GameMoney);
		// X3 and X4 are the counts of items 1 and 2 on the buttons. They are drawn again after the
		// reload, so the counts were saved.
		Assert.True(Drawn("X3") && Drawn("X4"));
		Replay();
		Assert.True(Drawn("X3") && Drawn("X4"));
		// the jacket raises the maximum, and the HP button drinks from slot 0
		Menu("MenuItems", "JacketInvenIconSlotEn[2]", "BtnEQUIP", "BackInvenBtn");
		Touch("532 62");
		// Item 1 is drunk from use slot 0, so its count falls from 3 to 2.
		Assert.Equal(2, Inven.UseItemSlotSize[0]);
		Assert.True(Drawn("X2"));
	}

	[Fact]
	public void ASkillIsLearnedPutOnItsButtonSavedAndTakenOff()
	{
		Enter("SkillPoint=2", "bQuestSkillLearn=true");
		Menu("MenuSkill", "SkillSlotBtn 1", "SkillEquipBtn");
		Assert.True(Drawn(Invens.TalkList[6]));
		Click("BtnYes", 2);
		Assert.Equal(0, Invens.SaveSkillEqIndexArray[1]);
		Click("BtnLearn", 2);
		Click("BtnYes", 2);
		// The first learning spends one of the two points, draws level 1 of 3 for skill 6, and
		// sets the skill-learn quest's result.
		Assert.True(Drawn("1 / 3") && Drawn("Skill 6"));
		Assert.Equal(1, Inven.SkillPoint);
		Assert.True(Inven.Questinfo.bQuestResultSkillLearn);
		Click("SkillEquipBtn", 2);
		Click("BtnYes", 2);
		// Equipping puts skill 6 in button slot 1, both in the saved array and in SkillAttack's
		// list.
		Assert.Equal(6, Invens.SaveSkillEqIndexArray[1]);
		Assert.Equal(6, Get<SkillAttack>("PlayerMain").SkillInfo[1].ID);
		Assert.True(Drawn("SkillSlotEq"));
		// level 2 spends the last point and reaches the skill on its button; a third is refused
		Click("BtnLearn", 2);
		Click("BtnYes", 2);
		Assert.Equal(2, Get<SkillAttack>("PlayerMain").SkillInfo[1].Level);
		Click("BtnLearn", 2);
		Assert.True(Drawn(Invens.TalkList[7]));
		Click("BtnYes", 2);
		Assert.True(Drawn("2 / 3"));
		Click("BackInvenBtn", 2);
		Replay();
		// The saved list keeps skill 6 at button index 1, and the level 2 comes back after the
		// reload.
		Assert.Contains("<StillEqList><int>0</int><int>6</int><int>0</int></StillEqList>", Save);
		Assert.Equal(2, Get<SkillAttack>("PlayerMain").SkillInfo[1].Level);
		// Cancel followed by Yes takes the skill off its button.
		Menu("MenuSkill", "SkillSlotBtn 1", "BtnCancle", "BtnYes");
		Assert.Equal(0, Invens.SaveSkillEqIndexArray[1]);
		Assert.False(Drawn("SkillSlotEq"));
	}

	[Fact]
	public void ASkillPutOnInAnEarlierRunFiresAtTheLevelItIsRaisedTo()
	{
		Enter("SkillPoint=1", "SkillTreeLv[0]=1", "StillEqList[0]=1");
		Menu("MenuSkill", "SkillSlotBtn 0", "BtnLearn", "BtnYes", "BackInvenBtn");
		float mana = Health.Mana;
		Touch("626 66");
		// The cost is read from SkillTreeList after learning, so a skill that was on its button at
		// level 1 charges the cost of its raised level.
		Assert.Equal(mana - Inven.SkillTreeList[0].UseMana, Health.Mana);
	}

	[Fact]
	public void ASkillTakenOffNoLongerFiresAndPutBackOnFiresAgain()
	{
		Enter("SkillTreeLv[0]=1", "StillEqList[0]=1");
		Menu("MenuSkill", "SkillSlotBtn 0", "BtnCancle", "BtnYes", "BackInvenBtn");
		float mana = Health.Mana;
		Touch("626 66");
		// Once the skill is off its button, touching the skill button costs no mana.
		Assert.Equal(mana, Health.Mana);
		Menu("MenuSkill", "SkillSlotBtn 0", "SkillEquipBtn", "BtnYes", "BackInvenBtn");
		Touch("626 66");
		Assert.Equal(mana - Inven.SkillTreeList[0].UseMana, Health.Mana);
	}

	[Fact]
	public void TheQuestLogWithNoQuestInProgressOpensWithNoMission()
	{
		Enter();
		Menu("MenuQuest");
		// With no quest in progress the mission heading is not drawn.
		Assert.False(Drawn("For the mission"));
	}

	[Fact]
	public void TheQuestLogListsTheQuestsInProgressAndTheCompleted()
	{
		// Quests 1 and 4 are in progress, the Helium counter stands at 3, and quest 2 is complete.
		// The list shows only the quests in progress until BtnComplete switches to the completed
		// ones.
		Enter("QuestID[0]=1", "QuestID[1]=4", "bQuestHelMobKillCount=true", "QuestHelMobKillCount=3", "QuestCompleteID[0]=2", "QuestCompleteCount=1");
		Menu("MenuQuest");
		XmlFileReadWirte log = Get<XmlFileReadWirte>("XmlQuest");
		string hunt = log.GetInfo(1).QuestName, skill = log.GetInfo(4).QuestName, done = log.GetInfo(2).QuestName;
		Assert.True(Drawn("QuestBoxBtn / " + hunt) && Drawn("QuestBoxBtn / " + skill));
		Assert.False(Drawn("QuestBoxBtn / " + done));
		Click(skill, 2);
		Assert.True(Drawn(log.GetInfo(4).QuestInfo));
		// The skill quest has no kill counter, so the "/   5" line is missing until the hunt quest
		// is chosen.
		Assert.False(Drawn("/   5"));
		Click(hunt, 2);
		Assert.True(Drawn(log.GetInfo(1).QuestInfo) && Drawn("3") && Drawn("/   5"));
		Click("BtnComplete", 2);
		Assert.True(Drawn("QuestBoxBtn / " + done));
		Assert.False(Drawn("QuestBoxBtn / " + hunt));
	}

	[Fact]
	public void TwoGunsCombineIntoOneThatLoadsWithTheSameValues()
	{
		Enter("ItemSlotIndex[0]=2", "ItemSlotIndex[1]=2", "ItemSlotIndex[2]=2", "ItemSlotIndex[3]=3", "ItemSlotIndex[4]=3",
			"ItemSlotLvIndex[0]=1", "ItemSlotLvIndex[1]=1", "ItemSlotLvIndex[2]=2", "GameMoney=2500");
		// a Dinger gun (35) gets the table's entry of each level: 5 at level 1, 10 more at 2
		Assert.Equal(new[] { 40, 40, 50 }, new[] { Gun(0).Damage, Gun(1).Damage, Gun(2).Damage });
		// Weapon slots 0 and 1 are both level 1 Dingers. Combining them takes 2000 of the 2500,
		// empties slot 1, and on success raises slot 0 to level 2.
		Menu("MenuCollection", "BtnWeapon", "WeaponInvenIconSlotEn[2] 0", "BtnEQUIP", "WeaponInvenIconSlotEn[2] 1", "BtnEQUIP", "BtnUpdate");
		Assert.True(Drawn("UpdateProcessBar"));
		Do("frames 200");
		bool won = Drawn("TexSuccess");
		// The outcome is random, so the test branches on whichever result is drawn.
		Assert.True(won || Drawn("TexFailed"));
		Do("frames 100");
		Assert.Equal(0, Inven.ItemSlotIndex[1]);
		Assert.Equal(500, Inven.GameMoney);
		Assert.Equal(won ? 2 : 1, Inven.ItemSlotLvIndex[0]);
		Assert.Equal(won ? 50 : 40, Gun(0).Damage);
		float reload = Gun(0).ReLoad, speed = Gun(0).BulletSpeed;
		Click("BackInvenBtn", 2);
		Replay();
		Assert.Equal(new[] { won ? 50 : 40, 50 }, new[] { Gun(0).Damage, Gun(2).Damage });
		// ReLoad is compared to 4 decimal places. BulletSpeed must match exactly after the reload.
		Assert.Equal(reload, Gun(0).ReLoad, 4);
		Assert.Equal(speed, Gun(0).BulletSpeed);
		// two M120s at level 0 cost 1000
		Menu("MenuCollection", "BtnWeapon", "WeaponInvenIconSlotEn[3] 0", "BtnEQUIP", "WeaponInvenIconSlotEn[3] 1", "BtnEQUIP", "BtnUpdate");
		Assert.True(Drawn(Invens.TalkList[12]));
		Assert.False(Invens.bItemUpdateProcess);
	}

	[Fact]
	public void TwoShardsAndACrystalCombineIntoTheNextItem()
	{
		Enter("UseItemSlotIndex[0]=13", "UseItemSlotSize[0]=3", "UseItemSlotIndex[1]=7", "UseItemSlotSize[1]=1", "UseItemSlotIndex[2]=16", "UseItemSlotSize[2]=1");
		Menu("MenuCollection", "BtnCashItem", "UseItemInvenIconSlotEn[16]");
		Assert.True(Drawn(Invens.TalkList[15]));
		// the crystal adds 40 to the shards' 70 %
		foreach (string b in new[] { "BtnInvenOK", "UseItemInvenIconSlotEn[13]", "BtnEQUIP", "UseItemInvenIconSlotEn[7]", "BtnEQUIP", "BtnUpdate" }) Click(b, 2);
		Do("frames 300");
		// Two of the three item 13 shards and the single item 7 crystal are used up, and one more
		// item 16 is added. No branch is needed, since 70 plus 40 reaches past 100.
		Assert.Equal(new[] { 13, 0, 16 }, Inven.UseItemSlotIndex.Take(3));
		Assert.Equal(new[] { 1, 0, 2 }, Inven.UseItemSlotSize.Take(3));
		Assert.Equal(5000 - 500, Inven.GameMoney);
	}
}
