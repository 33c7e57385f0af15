using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class DungeonTests : Play
{
	/// <summary>Runs frames until the condition holds (at most max).</summary>
	void Until(Func<bool> done, int max = 3000) { for (int i = 0; i < max && !done(); i++) Do("frames 1"); Assert.True(done()); }
	/// <summary>
	/// First throws when no object has the name, and inactive objects are found too, as Active's
	/// false checks need.
	/// </summary>
	static GameObject Obj(string name) { return Engine.Objects.First(g => g.name == name); }
	static bool Active(string name) { return Obj(name).activeInHierarchy; }

	/// <summary>Morina's gate, its rush button and the ticket (use item 5) into the coin dungeon.</summary>
	void EnterCoin()
	{
		Do("move Player Potal_Morina", "frames 2");
		Click("MapRushSelectButtonStyle");
		Click("OkBtn");
		Click("OkinfoBtn", 2);
	}

	/// <summary>A gate's window: the level (1 Easy to 4 Hard), a map, Go.</summary>
	void Gate(string gate, string map, int level = 1)
	{
		Do("move Player " + gate, "frames 2");
		// Level 1 is the default, so level 4 takes three clicks to the right.
		for (int i = 1; i < level; i++) Click("LevelSelectRight 0");
		Click(map);
		Click("StageSelectGo", 3);
	}

	[Fact]
	public void ARoomWakesItsMonstersOnePerFDisTimeWithTheLevelsHpAndHidesThemWhenLeft()
	{
		Enter();
		Gate("Potal_Morina", "MapOneSelectButtonStyle", 4);
		PotalBox gate = Get<PotalBox>("Potal_Morina");
		Assert.Equal(gate.StartPos[0], PlayerAt);
		var room = Obj("Room0").GetComponent<EnemyArea_Dengeon_Attack>();
		Assert.DoesNotContain(Obj("Room1").GetComponent<EnemyArea_Dengeon_Attack>().affected, m => m.activeSelf);
		Do("frames 20");
		Assert.Equal(new[] { true, false, false }, room.affected.Select(m => m.activeSelf));
		Health helium = room.affected[0].GetComponent<Health>();
		// Hard is entry 3 of OneDengeonLvRateList; Helium's max is 2 plus that entry's bonus.
		Assert.Equal(2 + Get<infomation_pc>("PlayerMain").OneDengeonLvRateList[3].AddHelHpMax, helium.maxHealth);
		Do("frames 100");
		// After 120 frames two of the room's three monsters are awake.
		Assert.Equal(2, room.affected.Count(m => m.activeSelf));
		// Ore is moved far off as well, so it cannot follow the player and stay active.
		Do("move Player 0 -50 0", "frames 10", "move Dengeon_Morina/Room0/Ore 0 -80 0");
		Assert.DoesNotContain(room.affected, m => m.activeSelf);
		Do("move Player Room0", "frames 2");
		// Coming back puts a woken monster at its InitPos.
		Assert.Equal(room.affected[1].GetComponent<Health>().InitPos, room.affected[1].transform.position);
	}

	[Fact]
	public void OnHardThePortalLeadsToTheNextRoomADeadEndTalksAndTheOldWarpsMove()
	{
		Enter();
		Gate("Potal_Morina", "MapOneSelectButtonStyle", 4);
		PotalBox gate = Get<PotalBox>("Potal_Morina");
		Do("move Player Dengeon_6_next(Clone)", "frames 2");
		Assert.Equal(1, gate.CurStageCount);
		Assert.Equal(gate.StartPos[2], PlayerAt);
		Gate("Potal_Morina", "MapThreeSelectButtonStyle");
		// a dead end that stands alone (by chance others share their place with a portal)
		Func<string, Vector3[]> at = name => Engine.Objects.Where(g => g.name == name).Select(g => g.transform.position).ToArray();
		// Only an end whose position no next-portal shares gives the dead-end talk, not a warp.
		Vector3 end = at("Dengeon_6_End(Clone)").First(p => !at("Dengeon_6_next(Clone)").Contains(p));
		// Invariant formatting keeps a '.' as the decimal point under any culture.
		Do(FormattableString.Invariant($"move Player {end.x} {end.y} {end.z}"), "frames 2");
		Assert.True(Drawn(Get<XmlTalkReadWirte>("XmlTalk").GetInfo(31).Talk01));
		Do("move Player Dengeon_1", "frames 2");
		Assert.Equal(new Vector3(-3.78f, 6.50f, 35.72f), PlayerAt);
		Do("move Player Dengeon_7", "frames 2");
		// Dengeon_7 sends the player to the StartPos chosen by entry 1 of the selected stage's
		// StageArray row.
		Assert.Equal(gate.StartPos[gate.StageArray[gate.SelectStageID][1]], PlayerAt);
	}

	[Fact]
	public void MoelsDungeonHoldsNoneOfMorinasOldWarps()
	{
		Enter();
		Gate("Potal_Moel", "MapOneSelectButtonStyle");
		Assert.NotNull(GameObject.FindWithTag("Moel_Dengeon_Data"));
		Assert.DoesNotContain(Engine.Objects, g => g.GetComponent<Dengeon_7>() != null);
	}

	/// <summary>A stage of one room, its boss ahead: fire until the result shows.</summary>
	void Clear(string gate, string map)
	{
		Gate(gate, map);
		Do("touch 728 78", "frames 1");
		Until(() => Drawn("BgResultLeft"), 4000);
		Do("touch 728 78 Ended", "frames 1");
	}

	[Fact]
	public void KillingTheBossShowsTheResultWhichPaysEachClearAndOkGoesHome()
	{
		Enter("ItemSlotIndex[0]=1", "EqItemIdList[2]=0");
		// The second pass shows that a second clear pays as well.
		for (int clear = 0; clear < 2; clear++)
		{
			int money = Inven.GameMoney;
			float exp = Health.MyExp;
			Clear("Potal_Morina", "MapOneSelectButtonStyle");
			Assert.True(Inven.GameMoney > money && Health.MyExp > exp);
			Click("OkTownGoBtn", 2);
			Assert.Equal(new Vector3(39.25f, 4.15f, -19.47f), PlayerAt);
			Assert.Null(GameObject.FindWithTag("Morina_Dengeon_Data"));
		}
		Touch("400 300");
		// The saved money must match the money after both clears.
		Assert.Contains("<GameMoney>" + Inven.GameMoney + "<", File.ReadAllText(Path.Combine(DataDir, "WriteLines1.xml")));
	}

	[Fact]
	public void MoelsBossGivesItsResultAFastClearTheTopRankAndOkGoesBackToMoel()
	{
		Enter("CurStartTownPos=2", "ItemSlotIndex[0]=1", "EqItemIdList[2]=0");
		Clear("Potal_Moel", "MapTwoSelectButtonStyle");
		Assert.True(Drawn("RankIcon[6]"));
		Click("OkTownGoBtn", 2);
		Assert.Equal(new Vector3(157.68f, 0.5f, 2.5f), PlayerAt);
		Assert.Null(GameObject.FindWithTag("Moel_Dengeon_Data"));
	}

	[Fact]
	public void TheCoinDungeonsThreeStepsPayAUseItemAWeaponAndAnotherUseItemAndSave()
	{
		Enter("UseItemSlotIndex[3]=5", "UseItemSlotSize[3]=1", "ItemSlotIndex[0]=1", "EqItemIdList[2]=0");
		Assert.False(Active("CoinMob1_0"));
		EnterCoin();
		Assert.Equal(new Vector3(-72.09f, 1.23f, -125.56f), PlayerAt);
		Do("frames 20");
		Assert.True(Active("CoinMob1_0") && !Active("CoinMob1_1"));
		Do("touch 728 78", "frames 1");
		Until(() => Drawn("MissionClear"));
		Until(() => Drawn("STEP 2"));
		Assert.Equal(1, Inven.UseItemSlotIndex[0]);
		Click("OkinfoBtn", 2);
		Until(() => Drawn("STEP 3"), 5000);
		// The search starts at 1 because slot 0 already holds a weapon with id 1.
		int slot = Array.IndexOf(Inven.ItemSlotIndex, 1, 1);
		Assert.Equal(Inven.WeaponItemInfo[0].Damage, Inven.PlayerWeaponItemInfo[slot].Damage);
		Click("OkinfoBtn", 2);
		Until(() => Drawn("Mission Complete!"), 5000);
		Assert.Contains(17, Inven.UseItemSlotIndex);
		Click("OkinfoBtn", 2);
		Assert.Equal(new Vector3(48.42f, 1.23f, -23.13f), PlayerAt);
		Assert.Null(GameObject.FindWithTag("CoinDengeon"));
		Touch("400 300");
		string save = File.ReadAllText(Path.Combine(DataDir, "WriteLines1.xml"));
		Assert.Contains("<int>17</int>", save);
	}

	[Fact]
	public void TheOldBossRoomsMeshBossBreaksInThreeStepsThenSendsThePlayerToTown()
	{
		Enter("ItemSlotIndex[0]=1", "EqItemIdList[2]=0");
		Assert.False(Active("BossMesh"));
		Do("move Player -150 0 150", "frames 3", "touch 728 78", "frames 1");
		Animation anm = Obj("BossMeshAni").animation;
		foreach (string clip in new[] { "destroy_100", "destroy_50", "destroy_0" }) Until(() => anm.IsPlaying(clip), 500);
		Until(() => Drawn("TownGoBtn"), 200);
		Click("TownGoBtn");
		Assert.Equal(new Vector3(39.25f, 4.15f, -19.47f), PlayerAt);
		Assert.Equal(100, Obj("BossMesh").GetComponent<Health>().health);
	}

	[Fact]
	public void GivingUpTheCoinDungeonGoesBackToMorinaAndRemovesIt()
	{
		Enter("UseItemSlotIndex[3]=5", "UseItemSlotSize[3]=1");
		EnterCoin();
		Do("frames 110");
		Assert.True(Active("CoinMob1_0"));
		Click("BtnGiveup");
		Click("BtnOk", 2);
		Assert.Equal(new Vector3(48.42f, 1.23f, -23.13f), PlayerAt);
		Assert.Null(GameObject.FindWithTag("CoinDengeon"));
		Assert.False(Active("CoinMob1_0"));
	}
}
