/*
 * Play-mode tests covering the rank board's hub sign-in prompt and score post, the town start
 * guide, the level-up effect, name bars facing the camera, the camera zone and the info zones, and
 * a monster hit effect that returns to its pool. Most tests call Enter, move the player onto
 * trigger objects by name or by coordinates, advance frames, and then assert on scene objects,
 * saved files under DataDir or drawn GUI text. The score test starts a local RankServer and points
 * the game at it through GAME_RANK_URL, then stops the server to check the error path.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using UnityEngine;
using Xunit;

public class RankTests : Play
{
	/// <summary>
	/// Prompts are read from the inventory window's talk list by index, so assertions compare
	/// against whatever text is loaded rather than against a literal.
	/// </summary>
	string TalkList(int i) { return Get<InventoryWin>("Inventory").TalkList[i]; }
	/// <summary>
	/// Transform.Find returns null for a missing child, and the level-up test relies on that to
	/// prove the effect clone was destroyed.
	/// </summary>
	Transform Child(string obj, string child) { return GameObject.Find(obj).transform.Find(child); }
	Transform Cam { get { return Camera.main.transform; } }

	[Fact]
	public void TheBoardAsksForTheHubSignInWhichNoAndWalkingOffCloseAndOkSignsIn()
	{
		Enter();
		// Two frames let the board's trigger raise the prompt held at talk-list entry 33.
		Do("move Player RankBoard", "frames 2");
		Assert.True(Drawn(TalkList(33)));
		Click("BtnNo", 2);
		Assert.False(Drawn(TalkList(33)));
		// Stepping to a point away from the board and back raises the prompt again after No
		// dismissed it.
		Do("move Player 39 3 -19", "frames 1", "move Player RankBoard", "frames 2");
		Assert.True(Drawn(TalkList(33)));
		// Walking off without answering closes the prompt, just as No does.
		Do("move Player 39 3 -19", "frames 2");
		Assert.False(Drawn(TalkList(33)));
		Do("move Player RankBoard", "frames 2");
		Click("BtnOk", 3);
		Assert.True(Drawn(TalkList(32)));
		// The second line of the hub session file must equal the nickname the sign-in stored.
		Assert.Equal(File.ReadAllLines(Path.Combine(DataDir, "DRATADEXHub_session.txt"))[1], Get<menuGUI>("info").User_NICK_NAME);
	}

	[Fact]
	public void OkPostsThePlayersScoreAndTheBoardShowsTheTopNamesOrLogsAnErrorWithNoServer()
	{
		// Binding to port 0 lets the system pick a free loopback port, and the listener is stopped
		// at once so that RankServer can bind that same port.
		var port = new TcpListener(IPAddress.Loopback, 0);
		port.Start();
		string url = "http://127.0.0.1:" + ((IPEndPoint)port.LocalEndpoint).Port + "/rank.php";
		port.Stop();
		// This is set before Enter, which loads the board, so the board talks to the local server.
		Environment.SetEnvironmentVariable("GAME_RANK_URL", url);
		RankServer server = RankServer.Start(url, DataDir);
		try
		{
			// A 5000 score is posted first under another player, so the board has a leader above
			// the test player; Score[0..3] later reads 5000, 0 and null, meaning two entries and
			// an empty third slot.
			var form = new WWWForm();
			form.AddField("cmd", "updatescore");
			form.AddField("wstrGUID", "champ");
			form.AddField("wstrNickName", "Champion");
			form.AddField("slScore", 5000);
			new WWW(url, form);
			Enter();
			Do("move Player RankBoard", "frames 2");
			// The first OK signs in, and the second posts the player's score and loads the names.
			Click("BtnOk", 3);
			Click("BtnOk", 2);
			string nick = Get<menuGUI>("info").User_NICK_NAME;
			Assert.Contains("\"wstrNickName\":\"" + nick + "\"", File.ReadAllText(Path.Combine(DataDir, "rank.json")));
			Assert.Equal("Champion", Get<TextMesh>("Rank01").text);
			Assert.Equal(nick, Get<TextMesh>("Rank02").text);
			Assert.Equal(new[] { "5000", "0", null }, Get<WebConnect>("RankBoard").Score[0..3]);
			// With the server stopped, the next request fails, and Debug.Out is redirected so the
			// logged error can be caught.
			server.Stop();
			var log = new StringWriter();
			Debug.Out = log;
			Do("move Player 39 3 -19", "frames 1", "move Player RankBoard", "frames 2");
			Click("BtnOk", 2);
			Assert.Contains("ERROR: ", log.ToString());
			// Ten more frames show that the failed request leaves the last fetched names in place.
			Do("frames 10");
			Assert.Equal("Champion", Get<TextMesh>("Rank01").text);
		}
		finally
		{
			// Stop is repeated here so the server is released even when an assertion fails before
			// the earlier call.
			server.Stop();
			// Clearing the variable keeps the local URL out of later tests.
			Environment.SetEnvironmentVariable("GAME_RANK_URL", null);
		}
	}

	[Fact]
	public void ASaveInTownOneShowsTheStartGuideUntilItsCloseButton()
	{
		// A save in town one starts with the guide overlay, and the back button stays hidden until
		// the guide is closed.
		Enter("CurStartTownPos=1");
		Assert.True(Drawn("GuideTex") && Drawn("BtnGuideClose"));
		Assert.False(Drawn("BackBtn"));
		Click("BtnGuideClose", 2);
		Assert.False(Drawn("GuideTex"));
		Assert.True(Drawn("BackBtn"));
	}

	[Fact]
	public void TheLevelUpEffectScrollsAndFadesAndGoesAfterItsTime()
	{
		Restart("CharicSelect");
		Create("Hunter");
		// Level 2 with 250 exp triggers a level-up on entry; the travel tests see the same values
		// saved as level 3.
		EditSave(1, "MyLevel=2", "Exp=250");
		Restart("CharicSelect");
		Click("PlayBtn", 3);
		Material m = Child("Player", "LvUpEffect(Clone)").Find("Mesh").renderer.material;
		// The offset and the alpha are sampled so that, ten frames later, the texture must have
		// scrolled forward and faded.
		float x = m.GetTextureOffset("_MainTex").x, alpha = m.color.a;
		Do("frames 10");
		Assert.True(m.GetTextureOffset("_MainTex").x > x && m.color.a < alpha);
		Do("frames 80");
		// After 80 more frames the clone is gone, so Child reports null.
		Assert.Null(Child("Player", "LvUpEffect(Clone)"));
	}

	[Fact]
	public void TheNameBarsTurnTowardTheCameraAsThePlayerMoves()
	{
		Enter();
		Transform bar = GameObject.Find("Namebar_Kor0").transform;	// Korean: the title, which reads the language, did not run
		Quaternion before = bar.rotation;
		Do("move Player 39 3 -25", "frames 2");
		Assert.NotEqual(before.eulerAngles, bar.rotation.eulerAngles);
		// The bar's forward vector must match the unit direction to the camera within 1e-3, which
		// shows it faces the camera and has not merely rotated.
		Assert.True((bar.rotation * Vector3.forward - (Cam.position - bar.position).normalized).magnitude < 1e-3f);
	}

	[Fact]
	public void EnteringTheCameraZoneZoomsTheCamera()
	{
		Enter();
		Do("move Player CameraZone", "frames 1");
		// 27.2 is compared exactly after a single frame.
		Assert.Equal(27.2f, Camera.main.fieldOfView);
	}

	[Fact]
	public void AnInfoZoneHoldsTheCameraAndShowsItsTextsUntilThePlayerLeaves()
	{
		Enter();
		HackAndSlashCamera hold = Cam.GetComponent<HackAndSlashCamera>();
		// Each zone is entered and left in turn; GlobalDefineZone is the only one without the back
		// texture and the 3D text anchored to the crystal.
		foreach (string zone in new[] { "ObjtZone", "ObjdgZone", "GlobalDefineZone" })
		{
			Do("move Player " + zone, "frames 2");
			Assert.True(hold.CollisionChks);
			Assert.True(Child(zone, "TextObj").gameObject.activeSelf && Child(zone, "guiBackTexObj").gameObject.activeSelf);
			Assert.Equal(zone != "GlobalDefineZone", Drawn("BackTextureTest"));
			// The 3D text sits 10 units above CryStal2.
			if (zone != "GlobalDefineZone") Assert.Equal(GameObject.Find("CryStal2").transform.position + Vector3.up * 10, Child(zone, "e3DTextObj").position);
			Do("move Player 39 3 -19", "frames 1");
			Assert.False(hold.CollisionChks || Child(zone, "e3DTextObj").gameObject.activeSelf);
			// After leaving a zone, the camera returns to its follow offset of 8 up and 10 back
			// from the player.
			Assert.Equal(PlayerAt + new Vector3(0, 8, -10), Cam.position);
		}
	}

	[Fact]
	public void AShotOnAMonsterSpawnsItsHitEffectWhichGoesBackToThePoolHalfASecondLater()
	{
		Enter();
		// The dungeon is loaded additively, so the town player stays and can walk onto the Ore's
		// path.
		Application.LoadLevelAdditive("Dengeon_Morina");
		Do("frames 30");
		Health ore = Get<Health>("Ore");
		// The hit effect already exists inactive under the monster, so a hit reuses it rather than
		// spawning a new one.
		GameObject effect = Child("Ore", "MobDamageEffect(Clone)").gameObject;
		Assert.False(effect.activeSelf);
		float hp = ore.health;
		Do("move Player OrePath0", "touch 728 78");
		// The touch is held for up to 20 frames until the shot lands, because the hit is not tied
		// to a fixed frame.
		for (int i = 0; i < 20 && ore.health == hp; i++) Do("frames 1");
		Do("touch 728 78 Ended");
		Assert.True(ore.health < hp && effect.activeSelf);
		// The effect is still active after 20 frames and inactive after 30, which brackets its
		// lifetime.
		Do("frames 20");
		Assert.True(effect.activeSelf);
		Do("frames 10");
		Assert.False(effect.activeSelf);
	}
}
