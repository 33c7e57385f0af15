using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class DungeonTests : Play
{
	/// <summary>Runs frames until the condition holds (at most max).</summary>
	void Until(Func<bool> done, int max = 3000) { for (int i = 0; i < max && !done(); i++) Do("frames 1"); Assert.True(done()); }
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

	[Fact(Skip = "awaits the fight (monsters and combat) in main")]
	public void TheCoinDungeonsThreeStepsPayAUseItemAWeaponAndAnotherUseItemAndSave()
	{
		Enter("UseItemSlotIndex[3]=5", "UseItemSlotSize[3]=1", "ItemSlotIndex[0]=1", "EqItemIdList[2]=0");
		Assert.False(Active("CoinMob1_0"));
		EnterCoin();
		Assert.Equal(new Vector3(-72.09f, 1.23f, -125.56f), PlayerAt);
		Do("frames 110");
		Assert.True(Active("CoinMob1_0") && !Active("CoinMob1_1"));
		Do("touch 728 78", "frames 1");
		Until(() => Drawn("MissionClear"));
		Until(() => Drawn("STEP 2"));
		Assert.Equal(1, Inven.UseItemSlotIndex[0]);
		Click("OkinfoBtn", 2);
		Until(() => Drawn("STEP 3"), 5000);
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

	[Fact(Skip = "awaits the fight (monsters and combat) in main")]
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
}
