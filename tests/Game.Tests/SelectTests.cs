/*
 * Tests of the character select scene: creating a character into a slot and reading it back after
 * a restart, browsing the three slots with left and right, deleting with a confirmation, playing a
 * slot, and going back. Each test restarts CharicSelect and checks the CharicSelect component's
 * arrays against the per-slot save files under DataDir.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class SelectTests : Play
{
	CharicSelect Select { get { return Get<CharicSelect>("CharicSelect"); } }

	/// <summary>
	/// Save files are numbered from 1, so index 0 of the select arrays maps to WriteLines1.xml.
	/// </summary>
	string Save(int slot) { return File.ReadAllText(Path.Combine(DataDir, "WriteLines" + slot + ".xml")); }

	[Fact]
	public void CreateSavesTheNewCharacterWhichIsThereAfterARestart()
	{
		Restart("CharicSelect");
		Assert.True(Drawn("CreatePlayerBtn"));
		Create("Hunter");
		Assert.Equal("Hunter", Select.CharicName[0]);
		Assert.Contains("<Name>Hunter</Name>", Save(1));
		Assert.Contains("<MyLevel>1</MyLevel>", Save(1));
		Assert.Contains("<GameMoney>5000</GameMoney>", Save(1));
		Do("frames 1");
		Assert.True(Drawn("PlayBtn"));

		Restart("CharicSelect");
		// MakeCharicList marks which of the three slots hold a character; after one creation only
		// the first slot reads 1.
		Assert.Equal(new[] { 1, 0, 0 }, Select.MakeCharicList);
		Assert.Equal(1, Select.CharicLv[0]);
		Assert.Equal(5000, Select.GameMoneyLs[0]);
	}

	[Fact]
	public void LeftAndRightBrowseTheSlotsShowingEachSavedCharacter()
	{
		Restart("CharicSelect");
		// Moving right before Create puts the character in slot index 1.
		Click("RightBtn");
		Create("Second");
		Restart("CharicSelect");
		Do("frames 1");
		Assert.True(Drawn("CreatePlayerBtn"));
		Click("RightBtn");
		Do("frames 1");
		Assert.Equal(1, Select.SelectCharicter);
		Assert.True(Drawn("Second"));
		Assert.True(Drawn("PlayBtn"));
		// level 01, money 5000 as digit icons
		Assert.Equal(new[] { "NumberLevIcon[0]", "NumberLevIcon[1]", "NumberIcon[5]", "NumberIcon[0]", "NumberIcon[0]", "NumberIcon[0]" },
			GUI.LastFrame.Where(i => i.Kind == "texture" && i.Text.StartsWith("Number")).Take(6).Select(i => i.Text));
		// Two more rights stop at index 2 and three lefts stop at 0, so browsing clamps at the
		// ends rather than wrapping.
		Click("RightBtn");
		Click("RightBtn");
		Assert.Equal(2, Select.SelectCharicter);
		Click("LeftBtn");
		Click("LeftBtn");
		Click("LeftBtn");
		Assert.Equal(0, Select.SelectCharicter);
	}

	[Fact]
	public void DeleteAsksFirstNoKeepsAndOkEmptiesTheSlotAndItsSave()
	{
		Restart("CharicSelect");
		Create("Hunter");
		Click("CharicDelBtn");
		Do("frames 1");
		Assert.True(Drawn("Do you Want Delete Charicter?"));
		Click("BtnNo");
		Assert.Equal("Hunter", Select.CharicName[0]);
		Click("CharicDelBtn");
		Click("BtnYes");
		Assert.Equal(0, Select.MakeCharicList[0]);
		Assert.DoesNotContain("Hunter", Save(1));
		// Deleting rewrites the save with level 0 and no name; the file itself stays.
		Assert.Contains("<MyLevel>0</MyLevel>", Save(1));
		Do("frames 1");
		Assert.True(Drawn("CreatePlayerBtn"));
	}

	[Fact]
	public void PlayPicksTheSlotSavesTheOptionsRemovesTheLoginSoundAndLoadsMainGame()
	{
		Restart("CharicSelect");
		Click("RightBtn");
		Create("Hunter");
		Assert.NotNull(GameObject.FindWithTag("LoginSound"));
		Do("click PlayBtn", "frames 2");
		// The character made at index 1 is stored as SelectCharicid 2, so the stored id counts
		// from 1.
		Assert.Equal(2, Get<InitinfoCharic>("info").SelectCharicid);
		Assert.Null(GameObject.FindWithTag("LoginSound"));
		Assert.Contains("<SelectCharicid>2</SelectCharicid>", File.ReadAllText(Path.Combine(DataDir, "CrystalOption.xml")));
	}

	[Fact]
	public void BackReturnsToStartMain()
	{
		Restart("CharicSelect");
		Click("BackButton");
		Assert.Equal("StartMain", Application.loadedLevelName);
	}
}
