/*
 * Tests of movement between towns, fields and dungeons. The player walks onto portal triggers and
 * answers the prompt with OK or No, and each test checks the player's position, the zone in
 * CurPlayerZonePos, which scene data is loaded (found by tag), and the gold and start town in the
 * save. On No, the player is moved to a fixed point and zone rather than staying on the trigger.
 * Paid travel between the two towns charges 1000 gold a trip, and the town paid for is where the
 * character starts on the next play. Dungeon gates pause time, select a level and a map, and place
 * the player at an entry of the gate's StartPos.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class TravelTests : Play
{
	static Vector3 V(float x, float y, float z) { return new Vector3(x, y, z); }
	/// <summary>
	/// One frame on the portal is enough to raise its prompt.
	/// </summary>
	void Walk(string portal) { Do("move Player " + portal, "frames 1"); }
	int Zone { get { return Inven.CurPlayerZonePos; } }
	infomation_pc Info { get { return Get<infomation_pc>("PlayerMain"); } }
	string Saved { get { return File.ReadAllText(Path.Combine(DataDir, "WriteLines1.xml")); } }
	string Word(int id) { return Get<XmlTalkReadWirte>("XmlTalk").GetInfo(id).Talk01; }
	/// <summary>
	/// A scene's data counts as loaded when any object carrying its tag exists.
	/// </summary>
	static bool Loaded(string tag) { return GameObject.FindWithTag(tag) != null; }

	[Fact]
	public void TheTownGatesOpenTheFieldAndNoStepsBack()
	{
		// Level 2 with 250 exp is saved as level 3 once the field is entered.
		Enter("MyLevel=2", "Exp=250");
		Walk("PotalTownBox");
		Assert.True(Drawn(Get<InventoryWin>("Inventory").TalkList[18]));
		Click("NoBtn", 2);
		Assert.Equal(V(36.65f, 0.3f, -17.91f), PlayerAt);
		Assert.Equal(0, Zone);
		Walk("PotalTownBox");
		Click("OkBtn");
		Assert.True(Loaded("Town_Filed_Data"));
		Assert.Equal(V(111.44f, 1.77f, -101.30f), PlayerAt);
		Assert.Equal(2, Zone);
		Assert.Contains("<MyLevel>3</MyLevel>", Saved);
		Do("frames 1");
		// Right after travel a loading screen replaces the prompt, and 65 frames later the map
		// name image for zone 2 is drawn.
		Assert.True(Drawn("LoadingBg"));
		Assert.False(Drawn("OkBtn"));
		Do("frames 65");
		Assert.True(Drawn("MapNameListImg[2]"));
		Walk("PotalTownBoxSOSO2");
		Click("OkBtn");
		Assert.Equal(V(71.82f, 1.30f, 49.31f), PlayerAt);
		Assert.Equal(3, Zone);
		Walk("PotalTownBoxSOSO2");
		Click("NoBtn", 2);
		Assert.Equal(V(128.25f, 0.2f, 0.47f), PlayerAt);
		Assert.Equal(4, Zone);
	}

	[Fact]
	public void TheFieldsTownPortalsSwapTheTownsOnce()
	{
		Enter();
		Walk("PotalTownSo_Pay");
		Click("OkBtn");
		Walk("PotalTownBoxSOSO2");
		Click("OkBtn");
		Walk("PotalTown2Box");
		Click("OkBtn");
		// Assert.Single checks that the round trip left exactly one Morina town, not a duplicate.
		Assert.Single(Engine.Objects, g => g.tag == "Town_Morina");
		Assert.False(Loaded("Town_Moel") || Loaded("Town_Filed_Data"));
		Assert.Equal(V(39.25f, 3, -19.47f), PlayerAt);
		Assert.Equal(0, Zone);
		Walk("PotalTownBoxSOSO");
		Click("OkBtn");
		Assert.True(Loaded("Town_Moel") && !Loaded("Town_Morina"));
		Assert.Equal(V(129.12f, 1.77f, 2.30f), PlayerAt);
		Assert.Equal(4, Zone);
	}

	[Fact]
	public void EachFieldPortalLandsAtTheNextOnesPointWithItsZoneAndNoStepsBack()
	{
		Enter();
		// portal, then where OK lands and No steps back, with their zones: a loop 02 -> 01 -> 04 -> 03 -> 02
		var ways = new[]
		{
			("PotalTown_Filed02", V(47.38f, 1, 33), 3, V(82, 0.3f, -86.73f), 2),
			("PotalTown_Filed01", V(54.92f, 1.17f, 70.30f), 6, V(47.38f, 1.3f, 33.01f), 3),
			("PotalTown_Filed04", V(97.12f, 1.3f, 29.61f), 3, V(53.35f, 1.3f, 70.54f), 6),
			("PotalTown_Filed03", V(82, 0.3f, -86.73f), 2, V(97.12f, 1.3f, 29.61f), 3),
		};
		// No is tried first and then the same portal is walked again, so the OK landing is checked
		// from the step-back point.
		foreach (var (potal, ok, okZone, no, noZone) in ways)
		{
			Walk(potal);
			Click("NoBtn", 2);
			Assert.Equal((no, noZone), (PlayerAt, Zone));
			Walk(potal);
			Click("OkBtn", 2);
			Assert.Equal((ok, okZone), (PlayerAt, Zone));
			Assert.False(Drawn("OkBtn"));
		}
	}

	[Fact]
	public void PaidTravelTakes1000GoldUntilThereIsTooLittleAndNoKeepsTheTown()
	{
		Enter();
		Walk("PotalTownSo_Pay");
		Click("NoBtn", 2);
		Assert.Equal(1, Inven.CurStartTownPos);
		for (int trip = 1; trip <= 5; trip++)
		{
			// Odd trips go to Moel and even ones back to Morina; trip k leaves 5000 - 1000k gold,
			// so trip 5 ends at 0, and each trip sets the start town (2 or 1) and the zone (4 or
			// 0).
			bool toMoel = trip % 2 == 1;
			Walk(toMoel ? "PotalTownSo_Pay" : "PotalTownStm_Pay");
			Assert.True(Drawn(Word(toMoel ? 26 : 28)) && Drawn("1000"));
			Click("OkBtn");
			Assert.Equal(5000 - 1000 * trip, Inven.GameMoney);
			Assert.True(Loaded(toMoel ? "Town_Moel" : "Town_Morina") && !Loaded(toMoel ? "Town_Morina" : "Town_Moel"));
			Assert.Equal(toMoel ? V(129.12f, 1.77f, 2.30f) : V(39.25f, 3, -19.47f), PlayerAt);
			Assert.Equal((toMoel ? 2 : 1, toMoel ? 4 : 0), (Inven.CurStartTownPos, Zone));
			Assert.Contains("<GameMoney>" + Inven.GameMoney + "</GameMoney>", Saved);
		}
		// With 0 gold the Morina portal shows talk 27, and OK leaves the player in Moel at a fixed
		// point, with start town 2 and zone 4.
		Walk("PotalTownStm_Pay");
		Click("OkBtn", 2);
		Assert.True(Drawn(Word(27)));
		Click("OkBtn", 2);
		Assert.Equal(V(155.95f, 0.2f, -7.87f), PlayerAt);
		Assert.Equal((0, 2, 4), (Inven.GameMoney, Inven.CurStartTownPos, Zone));
		Walk("PotalTownStm_Pay");
		Click("NoBtn", 2);
		Assert.Equal(2, Inven.CurStartTownPos);
	}

	[Fact]
	public void TheTownPaidForIsWhereTheCharacterStartsNextTime()
	{
		Enter();
		Walk("PotalTownSo_Pay");
		Click("OkBtn", 80);
		Menu("BackCharicterSelect");
		// A touch and two frames are needed before CharicSelect is the loaded level.
		Do("touch 400 240", "frames 2");
		Assert.Equal("CharicSelect", Application.loadedLevelName);
		Click("PlayBtn", 3);
		Assert.True(Loaded("Town_Moel"));
		Assert.Equal(V(129.12f, 1.77f, 2.3f), PlayerAt);
		Assert.Equal(4, Zone);
	}

	[Fact]
	public void TheFieldsSpawnTriggersMoveThePlayerOntoTheirPoints()
	{
		Enter();
		Walk("PotalTownBox");
		Click("OkBtn", 2);
		Walk("Potal_TopSpn");
		// The top spawn trigger moves the player at once, while the drop spawn first shows its
		// talk and moves the player only after OK.
		Assert.Equal(GameObject.FindWithTag("PlayerTopSpn").transform.position, PlayerAt);
		GUIText talk = Get<Potal_DropSpn>("Potal_DropSpn").GuiTalkInfo;
		Assert.False(talk.gameObject.activeSelf);
		Walk("Potal_DropSpn");
		Assert.True(talk.gameObject.activeSelf && Drawn("OK"));
		Click("OK");
		Assert.Equal(GameObject.FindWithTag("PlayerDropSpn").transform.position, PlayerAt);
	}

	[Fact]
	public void TheMorinaGateStopsTimeSelectsALevelAndAMapAndEntersTheDungeon()
	{
		Enter();
		Walk("Potal_Morina");
		// The gate sets timeScale to 0 and hides the HP background while its menu is up.
		Assert.Equal(0, Time.timeScale);
		Assert.False(Drawn("backgroundTextureHP"));
		PotalBox gate = Get<PotalBox>("Potal_Morina");
		// Four clicks each way end at 4 and then at 1, so the selection is bounded at the lower
		// end.
		for (int i = 0; i < 4; i++) Click("LevelSelectRight 0");
		Assert.Equal(4, gate.SelectLevel);
		for (int i = 0; i < 4; i++) Click("LevelSelectLeft 0");
		Assert.Equal(1, gate.SelectLevel);
		// Go without a chosen map shows a warning, which OK dismisses.
		Click("StageSelectGo");
		Assert.True(Drawn("Please Select a Map."));
		Click("OkBtn");
		Click("BackTownBtn", 2);
		Assert.Equal(V(48.98f, 0.3f, -23.03f), PlayerAt);
		Assert.False(gate.DengenUISelect);
		Walk("Potal_Morina");
		Click("LevelSelectRight 0");
		Click("MapTwoSelectButtonStyle");
		Click("StageSelectGo");
		Assert.True(Loaded("Morina_Dengeon_Data"));
		Assert.Equal(gate.StartPos[1], PlayerAt);
		// One right from level 1 plus map two lands as dungeon 2, stage 2, zone 1.
		Assert.Equal((2, 2, 1), (Info.SelectDengeon, Info.SelectStage, Zone));
	}

	[Fact]
	public void TheMoelGatesFourthMapEntersTheMoelDungeon()
	{
		Enter("CurStartTownPos=2");
		Walk("Potal_Moel");
		Click("BackTownBtn", 2);
		Assert.Equal(V(157.68f, 0.5f, 2.5f), PlayerAt);
		Walk("Potal_Moel");
		Click("MapFourSelectButtonStyle");
		Click("StageSelectGo");
		Assert.True(Loaded("Moel_Dengeon_Data"));
		// Map four of the Moel gate starts at StartPos entry 10, with stage 8 and zone 5.
		Assert.Equal(Get<PotalBoxsoso>("Potal_Moel").StartPos[10], PlayerAt);
		Assert.Equal((8, 5), (Info.SelectStage, Zone));
	}

	[Fact]
	public void TheCoinDungeonSpendsATicketAndWithoutOneSaysSo()
	{
		// One ticket sits in use-item slot 1 as item 5 with stack size 1, and entering the coin
		// dungeon spends it, clearing both values to 0.
		Enter("UseItemSlotIndex[1]=5", "UseItemSlotSize[1]=1");
		Walk("Potal_Morina");
		Click("MapRushSelectButtonStyle");
		Click("OkBtn");
		Assert.Equal((0, 0), (Inven.UseItemSlotIndex[1], Inven.UseItemSlotSize[1]));
		Click("OkinfoBtn", 2);
		Assert.True(Loaded("CoinDengeon"));
		Assert.Equal(V(-72.09f, 1.23f, -125.56f), PlayerAt);
		Assert.Equal(1, Zone);
		// A second try with the slot empty shows the no-ticket message instead of entering.
		Walk("Potal_Morina");
		Click("MapRushSelectButtonStyle");
		Click("OkBtn", 2);
		Assert.True(Drawn("There is no tickets. Come in and buy.!!!"));
	}
}
