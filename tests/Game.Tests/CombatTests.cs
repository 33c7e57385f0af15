using System.Reflection;
using UnityEngine;
using Xunit;

public class CombatTests : Play
{
	/// <summary>The dungeon that a gate adds to MainGame.</summary>
	void Dungeon(string level) { Application.LoadLevelAdditive(level); Do("frames 2"); }

	/// <summary>Runs frames until the condition holds (at most n); whether it did.</summary>
	bool Until(System.Func<bool> done, int n = 400) { for (int i = 0; i < n; i++) { if (done()) return true; Do("frames 1"); } return done(); }

	[Theory]
	[InlineData("Dengeon_Morina", "Helium")]
	[InlineData("Dengeon_Morina", "Ore")]
	[InlineData("Dengeon_Morina", "Deker")]
	[InlineData("Dengeon_Morina", "Kelter")]
	[InlineData("Dengeon_Moel", "Bet")]
	[InlineData("Dengeon_Moel", "botdari")]
	[InlineData("Dengeon_Moel", "MobA")]
	[InlineData("Dengeon_Moel", "moi")]
	public void EachFamilySeesChasesAndHitsThePlayer(string level, string name)
	{
		Enter();
		Dungeon(level);
		Do("move Player " + name + "Path0");
		Assert.True(Until(() => Drawn("BgDamageEff")));
		Assert.True(Health.health < Health.maxHealth);
	}

	[Fact]
	public void ShotsKillAMonsterForExpKillsAndAnArmedQuest()
	{
		Enter("bQuestOreMobKillCount=true");
		Dungeon("Dengeon_Morina");
		Health ore = Get<Health>("Ore");
		float exp = Health.MyExp, hp = ore.health, force = Get<infomation_pc>("PlayerMain").PcLvinfoList[0].Force;
		Do("move Player OrePath0", "touch 728 78", "frames 1");
		Assert.True(Until(() => ore.health < hp, 20));
		Assert.Equal(hp - 2 - force, ore.health);
		Assert.True(Until(() => ore.dead));
		Do("touch 728 78 Ended", "frames 1");
		Assert.Equal(exp + ore.maxHealth * 0.05f + 1, Health.MyExp);
		Assert.Equal(1, Health.DengeonMobKillCount);
		Assert.Equal(1, Inven.Questinfo.QuestOreMobKillCount);
		Do("frames 200");
		Assert.True(ore.gameObject.activeSelf);
		Do("frames 20");
		Assert.False(ore.gameObject.activeSelf);
	}

	[Fact]
	public void ASkillCostsManaHurtsTheMonsterInFrontAndWaitsForItsCoolTime()
	{
		Enter("SkillTreeLv[0]=1", "StillEqList[0]=1");
		Dungeon("Dengeon_Morina");
		Health helium = Get<Health>("Helium");
		SkillinfoData skill = Get<SkillAttack>("PlayerMain").SkillInfo[0];
		float mana = Health.Mana, hp = helium.health;
		Do("move Player HeliumPath0");
		Touch("626 66");
		Assert.Equal(mana - skill.UseMana, Health.Mana);
		Assert.True(helium.health <= hp - skill.DamageValue);
		Touch("626 66");
		Assert.Equal(mana - skill.UseMana, Health.Mana);
		// in town (zone 0) the mana comes back a tenth of regenerateSpeed at a time
		Assert.True(Until(() => Health.Mana > mana - skill.UseMana, 160));
		Assert.Equal(mana - skill.UseMana + Health.regenerateSpeed / 10, Health.Mana);
		Do("frames " + (int)(skill.CoolTime * 50));
		mana = Health.Mana;
		Touch("626 66");
		Assert.Equal(mana - skill.UseMana, Health.Mana);
	}

	/// <summary>The random draws from here on as in a fresh run with that GAME_SEED (the drops depend on them).</summary>
	static void Seed(int seed) { typeof(Random).GetField("rng", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, new System.Random(seed)); }

	/// <summary>Shoots a monster dead from its path point, as the attack button does.</summary>
	Health Kill(string name, int seed = 0)
	{
		Health mob = Get<Health>(name);
		Do("move Player " + name + "Path0", "touch 728 78", "frames 1");
		if (seed > 0)
		{
			// the last shot alone, after a seed: the drop's draws come from it
			Assert.True(Until(() => mob.health <= 6));
			Do("touch 728 78 Ended", "frames 5");
			Seed(seed);
			Do("touch 728 78", "frames 1");
		}
		Assert.True(Until(() => mob.dead));
		Do("touch 728 78 Ended", "frames 1");
		return mob;
	}

	[Fact]
	public void PickedDropsTellTheirItemAndAQuestItemCounts()
	{
		Enter("bQuestItemCollection=true", "QuestDropMob=1", "QuestItemCollectionID=4");
		// through the gate: stage 2, its first level
		Do("move Player Potal_Morina", "frames 1");
		Click("MapTwoSelectButtonStyle");
		Click("StageSelectGo", 3);
		infomation_pc info = Get<infomation_pc>("PlayerMain");
		// seeds whose draws make Helium drop the quest item and Ore money
		foreach (string name in new[] { "Helium", "Ore" })
		{
			Kill(name, name == "Helium" ? 1 : 5);
			GameObject drop = info.CreateDropList[info.CreateItemSize - 1];
			Do("move Player " + drop.name, "frames 2");
			Assert.False(drop.activeSelf);
			Assert.Equal(drop.GetComponent<DropItem>().ItemID, Inven.DropItemIndex);
		}
		Assert.Equal(2, info.CreateItemSize);
		Assert.Equal(1, Inven.Questinfo.QuestItemCollectionCount);
		Assert.Equal(2, Inven.DropItemIndex);
		Assert.Equal((2, 1), (Inven.CurSelectStage, Inven.CurStageLv));
	}

	void Die() { Get<PlayerAniControl>("Player").SetPlayerHP(1000); Do("frames 1"); }

	[Fact]
	public void ARevivalStoneRevivesUnhurtForThreeSecondsAndMoneyBuysOne()
	{
		Enter("UseItemSlotIndex[1]=9", "UseItemSlotSize[1]=1");
		Dungeon("Dengeon_Morina");
		Die();
		Assert.True(Health.dead && Drawn("BgPopup") && Drawn("ReLifeBtn") && Drawn("TownGoBtn"));
		Click("ReLifeBtn");
		Assert.False(Health.dead);
		Assert.Equal(Health.maxHealth, Health.health);
		Assert.Equal(Health.maxMana, Health.Mana);
		Assert.Equal(0, Inven.UseItemSlotIndex[1]);
		Assert.Equal(1, Health.DengeonPlayerRebirth);
		Get<PlayerAniControl>("Player").SetPlayerHP(10);
		Assert.Equal(Health.maxHealth, Health.health);
		Do("frames 155");
		Die();
		// no stone left: the shop's button buys one for the revival stone's price
		Click("ReLifeBtn");
		Assert.True(Drawn("BtnBuyRBrith"));
		int money = Inven.GameMoney;
		Click("BtnBuyRBrith");
		Click("BtnYes");
		Assert.Equal(money - Inven.UseIteminfo[8].money, Inven.GameMoney);
		Assert.Equal(9, Inven.UseItemSlotIndex[0]);
		Click("ReLifeBtn");
		Assert.False(Health.dead);
		Assert.Equal(2, Health.DengeonPlayerRebirth);
	}

	[Fact]
	public void TooPoorToBuyTheDeadGoToTownAndRegenerateThere()
	{
		Enter("GameMoney=100");
		Dungeon("Dengeon_Morina");
		Die();
		Click("ReLifeBtn");
		Click("BtnBuyRBrith", 2);
		Assert.True(Drawn(Get<InventoryWin>("Inventory").TalkList[12]));
		Assert.False(Drawn("BtnBuyRBrith"));
		Click("TownGoBtn");
		Assert.False(Health.dead);
		Assert.Equal(new Vector3(36.65f, 0.3f, -17.91f), PlayerAt);
		Assert.Equal(0, Inven.CurPlayerZonePos);
		Assert.Null(GameObject.FindWithTag("Morina_Dengeon_Data"));
		Assert.True(Drawn("LoadingBg"));
		Assert.True(Until(() => Health.health > 0, 200));
		Assert.Equal(Health.regenerateSpeed, Health.health);
	}

	[Fact]
	public void MoisRoomShowsTheBossAndItsDeathDrawsTheResultUntilItsDieClipRemovesIt()
	{
		Enter();
		Dungeon("Dengeon_Moel");
		Do("move Player moiPath0", "frames 2");
		Assert.True(Drawn("BackTextureTest") && Drawn("BackTextureTalk"));
		Click("OK", 2);
		Assert.False(Drawn("BackTextureTalk"));
		NPCControl_Moi moi = Get<NPCControl_Moi>("moi");
		// shot from beyond its sight, on its path it suffers each hit
		Vector3 far = moi.transform.position - new Vector3(0, 0, 17);
		Do("move Player " + far.x + " " + far.y + " " + far.z, "frames 30", "touch 728 78", "frames 3");
		var fsm = (FSMSystem)typeof(NPCControl_Moi).GetField("fsm", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(moi);
		Assert.Equal(StateID.Suffering, fsm.CurrentState.ID);
		Assert.True(moi.animation.IsPlaying("bigimpact"));
		// its Health ends first (the kill counts), then the firing stops: its next impact plays die and draws the result,
		// which stays up until die's Die event removes moi
		float exp = Health.MyExp;
		Assert.True(Until(() => moi.GetComponent<Health>().dead, 300));
		Do("touch 728 78 Ended");
		Assert.Equal(exp + 100 * 0.05f + 1, Health.MyExp);
		Assert.True(Until(() => Drawn("ResultImg1"), 100));
		Assert.True(moi.animation.IsPlaying("die"));
		float shown = Time.time;
		Assert.True(Until(() => !Drawn("ResultImg1"), 200));
		Assert.True(moi == null);
		Assert.True(Time.time - shown > 1.5f);
	}

	[Fact]
	public void DekerShotOnItsPathSuffersAndThenWalksItsPathAgain()
	{
		Enter();
		Dungeon("Dengeon_Morina");
		NPCControl_Darker deker = Get<NPCControl_Darker>("Deker");
		var fsm = (FSMSystem)typeof(NPCControl_Darker).GetField("fsm", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(deker);
		// on its path point, shot from beyond its sight
		Do("frames 100", "move Player 340 0 -25", "frames 30", "touch 728 78", "frames 5", "touch 728 78 Ended", "frames 1");
		Assert.Equal(StateID.Suffer_ID, fsm.CurrentState.ID);
		Assert.True(Until(() => fsm.CurrentState.ID == StateID.FollowingPath_ID, 100));
	}

	[Fact]
	public void TheGatesBossKeepsItsClipsAndAttacks()
	{
		Enter();
		Dungeon("Dengeon_Morina");
		Assert.Null(Get<Health>("Ore").CoinDengeon);
		GameObject prefab = Get<PotalBox>("Potal_Morina").BossMobArray[0];
		var boss = (GameObject)Object.Instantiate(prefab, PlayerAt + new Vector3(0, 0, 2), prefab.transform.rotation);
		Assert.Equal(prefab.animation["attack01"].length, boss.animation["attack01"].length);
		Assert.True(Until(() => Drawn("BgDamageEff")));
		// a second boss shares the prefab's clips: its Start adds no second attack event
		Object.Instantiate(prefab, PlayerAt + new Vector3(2, 0, 2), prefab.transform.rotation);
		Do("frames 1");
		Assert.Single(boss.animation["attack01"].clip.events, e => e.functionName == "NormalAttacks");
	}
}
