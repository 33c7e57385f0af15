/*
 * Drives complete runs from character select into MainGame and checks what the player sees and
 * holds: the starting town and position, the HUD after loading, potions, weapon attachment, the
 * minimap, levelling, touch controls, and saving on leaving or quitting. Most tests start with
 * Play's Enter. It creates a character in slot 1 and rewrites that slot's save with "name=value"
 * or "name[i]=value" strings, so the game loads them as if earlier play had left them. The
 * assertions read the player's components through Health and Inven, the GUI items drawn in the
 * last frame, and the save file in the test's own data folder.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class GameTests : Play
{
	/// <summary>
	/// Use-item slots 1 and 2 hold items 1 and 2, two and one of them, and entries 3 and 4 of
	/// EqItemIdList put those items on the HP and MP buttons. Jacket slot 0 holds item 2, which the
	/// test equips to raise both maximums.
	/// </summary>
	static readonly string[] Potions = { "UseItemSlotIndex[1]=1", "UseItemSlotSize[1]=2", "UseItemSlotIndex[2]=2", "UseItemSlotSize[2]=1", "EqItemIdList[3]=1", "EqItemIdList[4]=2", "JacketSlotIndex[0]=2" };

	[Fact]
	public void ANewCharacterEntersMorinaWithTheHudAfterTheLoadingScreen()
	{
		// Built step by step instead of through Enter, because Enter already runs the 110 loading
		// frames and the loading screen could not be seen both up and gone.
		Restart("CharicSelect");
		Create("Hunter");
		Click("PlayBtn", 3);
		Assert.NotNull(GameObject.FindWithTag("Town_Morina"));
		Assert.Equal(new Vector3(39.25f, 3.0f, -19.47f), PlayerAt);
		Assert.Equal(1, Health.MyLevel);
		Assert.Equal(5000, Inven.GameMoney);
		Assert.True(Drawn("LoadingBg"));
		Do("frames 110");
		Assert.False(Drawn("LoadingBg"));
		// Each HUD name is passed as the assertion's message, so a failure names the item that is
		// missing.
		foreach (string hud in new[] { "backgroundTextureHP", "backgroundTextureMP", "TexLv", "ExpBar", "EXP", "NumberLevIcon[1]" }) Assert.True(Drawn(hud), hud);
	}

	[Fact]
	public void TheSavedTownTwoStartsInMoel()
	{
		// With town 2 in the save the player's zone reads 4, so the save's town number and the
		// zone number are separate scales.
		Enter("CurStartTownPos=2", "MyLevel=4", "GameMoney=1234");
		Assert.NotNull(GameObject.FindWithTag("Town_Moel"));
		Assert.Equal(new Vector3(129.12f, 1.77f, 2.3f), PlayerAt);
		Assert.Equal(4, Inven.CurPlayerZonePos);
		Assert.Equal(4, Health.MyLevel);
		Assert.Equal(1234, Inven.GameMoney);
	}

	[Fact]
	public void PotionsHealUpToTheMaximumAndRunOut()
	{
		Enter(Potions);
		// the jacket raises the maximums, so HP and MP are below them
		Menu("MenuItems", "JacketInvenIconSlotEn[2]", "BtnEQUIP", "BackInvenBtn");
		// The jacket raises the maximum by 35 while health stays where it was, so HP starts 35
		// short. The first potion heals 30 and leaves it 5 short. The second stops at the maximum
		// instead of going 25 over it.
		Assert.Equal(Health.maxHealth - 35, Health.health);
		// X2 and X1 are the counts drawn on the two buttons, taken from slot sizes 2 and 1.
		Assert.True(Drawn("X2") && Drawn("X1"));
		Touch("532 62");
		Assert.Equal(Health.maxHealth - 5, Health.health);
		Assert.Equal(1, Inven.UseItemSlotSize[1]);
		Touch("532 62");
		Assert.Equal(Health.maxHealth, Health.health);
		Assert.Equal(0, Inven.UseItemSlotIndex[1]);
		// The assertion after the touch shows health 50 below the maximum. Slot 1's item index is
		// now 0, so the HP button heals nothing.
		Get<PlayerAniControl>("Player").SetPlayerHP(50);
		Touch("532 62");
		Assert.Equal(Health.maxHealth - 50, Health.health);
		float mana = Health.Mana;
		// The MP button fills mana to its maximum and uses up the single potion in slot 2.
		Touch("532 142");
		Assert.Equal(Health.maxMana, Health.Mana);
		Assert.True(Health.Mana > mana);
		Assert.Equal(0, Inven.UseItemSlotSize[2]);
	}

	[Fact]
	public void TheWeaponEquippedInTheMenuIsAttachedWithItsDamage()
	{
		// EqItemIdList[2] holds a weapon slot index. Here 0 selects weapon slot 0, whose item 1
		// appears as Weapon_Type1 on the right hand.
		Enter("ItemSlotIndex[0]=1", "ItemSlotIndex[1]=4", "EqItemIdList[2]=0");
		Assert.Equal("M_WeaponPos_R", GameObject.Find("Weapon_Type1").transform.parent.name);
		Menu("MenuItems", "BtnWeapon", "WeaponInvenIconSlotEn[4]", "BtnEQUIP", "BackInvenBtn");
		Do("frames 1");
		GameObject gun = GameObject.Find("Weapon_Type4");
		Assert.Equal("M_WeaponPos_R", gun.transform.parent.name);
		// Item 4's damage is read from WeaponItemInfo at index 3, one below the item number.
		// Attaching it removes the old Weapon_Type1.
		Assert.Equal(Inven.WeaponItemInfo[3].Damage, gun.GetComponent<AutoFire>().damagePerSecond);
		Assert.Null(GameObject.Find("Weapon_Type1"));
	}

	[Fact]
	public void TheMinimapMarksThePlayersZoneAndCloses()
	{
		Enter("CurStartTownPos=2");
		Click("BtnGuideClose");
		Click("BtnminiMap", 2);
		GuiItem mark = GUI.LastFrame.Single(i => i.Text == "TexCurminiMapPos");
		Assert.Equal(400 + 120, mark.Position.x);
		Click("BtnClose", 2);
		Assert.False(Drawn("TexCurminiMapPos"));
		Assert.True(Drawn("BtnminiMap"));
	}

	[Fact]
	public void ExpPastTheLevelsMaxExpRaisesTheLevelAndSomeLevelsGiveASkillPoint()
	{
		// An Exp of 250 at level 2 is past that level's maximum of 200 (MenuTests draws "50 / 200"
		// at level 2), so the player enters at level 3. That adds one skill point and raises the
		// maximums to 140 HP and 120 MP.
		Enter("MyLevel=2", "Exp=250", "SkillPoint=1");
		Assert.Equal(3, Health.MyLevel);
		Assert.Equal(2, Inven.SkillPoint);
		Assert.Equal(100 + 40, Health.maxHealth);
		Assert.Equal(100 + 20, Health.maxMana);
		// A changed MyExp is applied on the next frame without re-entering. Reaching level 4 adds
		// no skill point, so only some levels grant one.
		Health.MyExp = 300;
		Do("frames 1");
		Assert.Equal(4, Health.MyLevel);
		Assert.Equal(2, Inven.SkillPoint);
	}

	[Fact]
	public void TheLeftStickMovesThePlayerAndTheButtonsSetItsState()
	{
		Enter();
		PlayerAniControl control = Get<PlayerAniControl>("Player");
		Vector3 from = PlayerAt;
		// A touch at 100,100 is on the left stick. The state is 1 while it is held, the player
		// moves toward +x when the touch slides right, and the player stands still after it ends.
		Do("touch 100 100", "frames 1");
		Assert.Equal(1, control.CharacterState);
		Do("touch 150 100 Moved", "frames 10");
		Assert.True(PlayerAt.x > from.x);
		Do("touch 150 100 Ended", "frames 1");
		Vector3 stopped = PlayerAt;
		Do("frames 10");
		Assert.Equal(stopped, PlayerAt);
		// The attack button gives state 4 while held and 0 after it is released. The skill button
		// gives 5.
		Do("touch 728 78", "frames 1");
		Assert.Equal(4, control.CharacterState);
		Do("touch 728 78 Ended", "frames 1");
		Assert.Equal(0, control.CharacterState);
		Do("touch 626 66", "frames 1");
		Assert.Equal(5, control.CharacterState);
	}

	[Fact]
	public void BackToSelectSavesTheSlotAndCharicSelectShowsIt()
	{
		// The level rises to 3 on entering. Leaving through BackCharicterSelect and then the touch
		// at 400,240 writes level 3 into slot 1's save, and CharicSelect shows it for its first
		// character.
		Enter("MyLevel=2", "Exp=250");
		Menu("BackCharicterSelect");
		Do("touch 400 240", "frames 2");
		Assert.Equal("CharicSelect", Application.loadedLevelName);
		Assert.Contains("<MyLevel>3</MyLevel>", File.ReadAllText(Path.Combine(DataDir, "WriteLines1.xml")));
		Assert.Equal(3, Get<CharicSelect>("CharicSelect").CharicLv[0]);
	}

	[Fact]
	public void EscapeAsksToQuitWhoseNoReturnsAndWhoseOkSavesAndQuits()
	{
		Enter("MyLevel=2", "Exp=250");
		Do("key Escape", "frames 2");
		Assert.True(Drawn(Get<InventoryWin>("Inventory").TalkList[17]));
		Click("BtnNo", 2);
		Assert.False(Drawn(Get<InventoryWin>("Inventory").TalkList[17]));
		Do("key Escape", "frames 2");
		Click("BtnOk");
		Assert.True(Engine.QuitRequested);
		Assert.Contains("<MyLevel>3</MyLevel>", File.ReadAllText(Path.Combine(DataDir, "WriteLines1.xml")));
	}
}
