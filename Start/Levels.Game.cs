// The game levels: MainGame (the player, the HUD, the menu, the NPCs the HUD holds) and the towns it adds.
// Script references the scene held are filled by Placeholders (the level's one script of the field's type);
// what is wired here is the rest: objects, cameras, GUITextures, prefabs, arrays and the inspector's tables.
using System;
using UnityEngine;

public static partial class Levels
{
	static partial void RegisterGame()
	{
		builders["MainGame"] = MainGameLevel;
		builders["Town_Morina"] = () => Town("Town_Morina");
		builders["Town_Moel"] = () => Town("Town_Moel");
		RegisterTravel();
		RegisterDungeons();
	}
	// the levels and scene parts of each area of the game, in files of their own
	static partial void RegisterTravel();	// Levels.Travel.cs: Town_Filed, the coin dungeon's root
	static partial void RegisterDungeons();	// Levels.Dungeons.cs: Dengeon_Morina, Dengeon_Moel, CoinDengeon
	static partial void ShopParts(GameObject player, GameObject cam);	// Levels.Shops.cs
	static partial void TravelParts(GameObject player, GameObject cam);	// Levels.Travel.cs
	static partial void DungeonParts(GameObject player, GameObject cam);	// Levels.Dungeons.cs
	static partial void CoinParts(GameObject player, GameObject cam);	// Levels.Coin.cs: the coin dungeon's area, the results
	static partial void QuestParts(GameObject player, GameObject cam);	// Levels.Quests.cs
	static partial void RankParts(GameObject player, GameObject cam);	// Levels.Rank.cs

	/// <summary>A town is added to MainGame: a root tagged with its name (once).</summary>
	static void Town(string name)
	{
		if (GameObject.FindWithTag(name) == null) Make(name, name);
	}

	static GameObject Prefab(string name, params Type[] components)
	{
		var g = new GameObject(name, components);
		Placeholders(g);
		return Engine.MakePrefab(g);
	}

	/// <summary>A screen button: a GUITexture at pixels from the bottom left.</summary>
	static GUITexture Button(string name, float x, float y, float size, GameObject parent = null)
	{
		GUITexture t = Make(name, "Untagged", parent).AddComponent<GUITexture>();
		t.pixelInset = new Rect(x, y, size, size);
		return t;
	}

	static T[] Fill<T>(int n, Func<int, T> make) { var a = new T[n]; for (int i = 0; i < n; i++) a[i] = make(i); return a; }
	static GameObject[] Objects(string name, int n, GameObject parent) { return Fill(n, i => Make(name + i, "Untagged", parent)); }

	static void MainGameLevel()
	{
		GameObject info = Info();
		// the scripts ProgressBar, the shops and the cash shop find on info
		if (info.GetComponent<InAppScript>() == null) info.AddComponent<InAppScript>();
		if (info.GetComponent<DRATADEXMopubScript>() == null) info.AddComponent<DRATADEXMopubScript>();

		GameObject cam = MainCamera();
		GameObject cam2 = Make("CameraTYPE2");
		cam2.AddComponent<Camera>().enabled = false;

		// PlayerSpawner first: its Start places the player, ProgressBar's Start then puts it in the saved town
		GameObject spawn = Make("PlayerSpawner");
		spawn.transform.position = new Vector3(39.25f, 3.0f, -19.47f);
		PlayerSpawner spawner = spawn.AddComponent<PlayerSpawner>();
		spawner.CamObj = cam.camera;

		GameObject player = Make("Player", "Player");
		spawner.Player = player;
		player.AddComponent<Rigidbody>().useGravity = false;
		player.AddComponent<CapsuleCollider>();
		player.AddComponent<Animation>();
		PlayerAniControl control = player.AddComponent<PlayerAniControl>();
		GameObject main = Make("PlayerMain", "PlayerMain", player);
		Health health = main.AddComponent<Health>();
		health.Anm = player.animation;
		playerInventoryList inven = main.AddComponent<playerInventoryList>();
		infomation_pc pc = main.AddComponent<infomation_pc>();
		main.AddComponent<SkillAttack>();
		control.PlayerHealth = health;
		Make("M_WeaponPos_R", "M_WeaponPos_R", player);
		Make("M_SteamBox", "M_SteamBox", player);
		GameObject hpPosition = Make("HpPosition", "Untagged", player);
		cam.AddComponent<HackAndSlashCamera>().target = player.transform;
		Catalogs(inven, pc);

		GameObject preview = Make("PlayerPreview");
		preview.transform.position = new Vector3(-6.46f, -9.62f, 10.44f);
		Make("WeaponPos_R", "WeaponPos_R", preview);
		Make("SteamBoxPos", "SteamBox", preview);

		GameObject bullet = Prefab("Bullet", typeof(SimpleBullet));
		GameObject[] weapons = Fill(7, i => Make("Weapon_Type" + i));
		foreach (GameObject w in weapons) w.AddComponent<AutoFire>().bulletPrefab = bullet;
		GameObject lvEff = Make("WeaponLvEff");
		GameObject lvMesh = Make("LvMeshEff", "Untagged", lvEff);
		lvMesh.AddComponent<MeshRenderer>();
		GameObject steamBox = Make("SteamBox");
		GameObject questMark = Prefab("QuestMark"), questComplete = Prefab("QuestCompleteMark"), itemMark = Prefab("ItemMark");

		// the sticks and the buttons the touches hit (pixels from the bottom left)
		GameObject left = Make("Joystick_Left"), right = Make("Joystick_Right", "Joystick_Right");
		AnalogSticks sticks = Make("Joystick").AddComponent<AnalogSticks>();
		sticks.fpsWalker = control;
		sticks.MoveButton = Button("MoveButton", 70, 70, 100, left);
		sticks.AttackButton = Button("AttackButton", 680, 30, 96, right);
		sticks.skillBtn_1 = Button("SkillBtn1", 590, 30, 72, right);
		sticks.skillBtn_2 = Button("SkillBtn2", 600, 120, 72, right);
		sticks.skillBtn_3 = Button("SkillBtn3", 690, 140, 72, right);

		// the NPCs that the HUD and the quests hold (they stand in the towns' places)
		GameObject npcs = Make("NPCs");
		Func<string, Vector3, GameObject> npc = (name, at) =>
		{
			GameObject n = Make(name, "Untagged", npcs);
			n.transform.position = at;
			Make("QuestPosition", "Untagged", n);
			GameObject c = Make("CameraTYPE_NPC", "Untagged", n);
			c.AddComponent<Camera>().enabled = false;
			c.AddComponent<Animation>();
			return n;
		};
		var morina = new Vector3(39, 3, -19);
		var moel = new Vector3(129, 2, 2);
		Talk_2 shop = npc("ItemShop", morina + new Vector3(6, 0, 0)).AddComponent<Talk_2>();
		Talk_so2 moelShop = npc("MoelItemShop", moel + new Vector3(6, 0, 0)).AddComponent<Talk_so2>();
		foreach (MonoBehaviour s in new MonoBehaviour[] { shop, moelShop })
		{
			Set(s, "ItemMark", itemMark);
			Set(s, "ItemMarkPosition", s.transform.Find("QuestPosition").gameObject);
			Set(s, "CameraTYPE_NPC", s.transform.Find("CameraTYPE_NPC").gameObject);
			Set(s, "OrgCamera", cam);
			Set(s, "CameraTYPE2", cam2);
			Set(s, "joysticLeft", left);
			Set(s, "joysticRight", right);
		}
		MonoBehaviour[] quests =
		{
			npc("Quest04", morina + new Vector3(-6, 0, 0)).AddComponent<Talk_4>(),
			npc("Quest05", morina + new Vector3(-6, 0, 6)).AddComponent<Talk_5>(),
			npc("Quest03", morina + new Vector3(0, 0, 6)).AddComponent<Talk_3>(),
			npc("ItemShop2", morina + new Vector3(6, 0, 6)).AddComponent<Talk_1>(),
			npc("MoelNpc1", moel + new Vector3(-6, 0, 0)).AddComponent<Talk_so1>(),
			npc("MoelNpc3", moel + new Vector3(0, 0, 6)).AddComponent<Talk_so3>(),
			npc("MoelNpc4", moel + new Vector3(-6, 0, 6)).AddComponent<Talk_so4>(),
			npc("MoelNpc5", moel + new Vector3(6, 0, 6)).AddComponent<Talk_so5>(),
			npc("FiledNpc1", new Vector3(80, 2, -10)).AddComponent<Talk_Filed1>(),
			npc("FiledNpc2", new Vector3(90, 2, -10)).AddComponent<Talk_Filed2>(),
		};
		foreach (MonoBehaviour q in quests)
		{
			Set(q, "QuestObject", questMark);
			Set(q, "QuestComleteObject", questComplete);
			Set(q, "QuestPosition", q.transform.Find("QuestPosition").gameObject);
			Set(q, "CameraTYPE_NPC", q.transform.Find("CameraTYPE_NPC").gameObject);
			Set(q, "OrgCamera", cam);
			Set(q, "PlayerTrans", player);
			Set(q, "NumberIcon", new Texture[10]);
			Set(q, "BgQuestinfoShotTex", new Texture[11]);
			Set(q, "BgQuestinfoShotTex_En", new Texture[11]);
		}
		QuestManager manager = Make("QuestManager").AddComponent<QuestManager>();
		manager.QuestArray_NPC01 = new int[36]; manager.QuestArray_NPC02 = new int[36]; manager.QuestArray_NPC03 = new int[36];
		manager.QuestArray_NPC04 = new int[36]; manager.QuestArray_NPC05 = new int[36]; manager.QuestArray_NPC06 = new int[36];
		manager.QuestArray_NPC07 = new int[36]; manager.QuestArray_NPC08 = new int[36]; manager.QuestArray_NPC09 = new int[36];
		manager.QuestArray_NPC10 = new int[36];

		// the menu (inventory, skills, combine, options)
		GameObject menu = Make("Inventory");
		menu.AddComponent<AudioSource>();
		InventoryWin invens = menu.AddComponent<InventoryWin>();
		invens.OrgCamera = cam;
		invens.CameraTYPE2 = cam2;
		invens.Player = player;
		invens.UpperMesh = Make("UpperMesh", "Untagged", player).AddComponent<MeshRenderer>().gameObject;
		invens.LowerMesh = Make("LowerMesh", "Untagged", player).AddComponent<MeshRenderer>().gameObject;
		invens.TalkList = new string[36];
		invens.EqUseItemID = new int[2];
		invens.EqUseItemSize = new int[2];
		invens.SaveSkillEqIndexArray = new int[3];
		invens.SaveSkillEqPosArray = new Vector2[3];
		invens.SkillEqCountMax = 3;	// the three skill buttons
		invens.CombinItemSlotIndx = new int[3];
		invens.CombinItemSlotCombinLv = new int[3];
		invens.CombinSelectInvenIndx = new[] { -1, -1, -1 };	// none chosen (-1, as the menu resets them); 0 would hold inventory slot 0 in the combine
		// success % of a gun's combine to levels 1-3 (the CombinWpn tables' entries above 0), and of the shards' (Type 7) and crystals' (Type 6)
		invens.CombinSccRate = new float[] { 80, 60, 40 };
		invens.CrystalCombinSccRate = new float[] { 70, 50 };
		invens.NumberIcon = new Texture[10];
		invens.NumberLevIcon = new Texture[10];
		invens.EtcNumberIcon = new Texture[3];
		invens.ClickMainMenuIcon = new Texture[5];
		invens.ClickItemMenuIcon = new Texture[4];
		invens.ItemInvenIconSlot = new Texture[7];
		invens.ItemInvenIconShotSlot = new Texture[inven.WeaponItemInfo.Length + 1];
		invens.ItemInvenCashMoneyItemIconSlot = new Texture[inven.CashMoneyIteminfoData.Length + 1];
		invens.ItemInvenJacketIconSlot = new Texture[inven.SteamTongItem1.Length + 1];
		invens.ItemInvenUseItemIconSlot = new Texture[inven.UseIteminfo.Length + 1];
		invens.TexItemCombinLev = new Texture[4];
		invens.UpperTextureList = new Texture[3];
		invens.LowerTextureList = new Texture[3];
		invens.TexSmItemCombinLev = new Texture[4];
		invens.SkilIconTx = new Texture[15];
		invens.SkilNoIconTx = new Texture[15];
		invens.WeaponInvenIconSlot = new GUIStyle[7];
		invens.WeaponInvenIconSlotEn = new GUIStyle[7];
		invens.UseItemInvenIconSlot = new GUIStyle[inven.UseIteminfo.Length + 1];
		invens.UseItemInvenIconSlotEn = new GUIStyle[inven.UseIteminfo.Length + 1];
		invens.JacketInvenIconSlot = new GUIStyle[inven.SteamTongItem1.Length + 1];
		invens.JacketInvenIconSlotEn = new GUIStyle[inven.SteamTongItem1.Length + 1];
		invens.CashItemInvenIconSlot = new GUIStyle[inven.CashMoneyIteminfoData.Length + 1];
		invens.CashMoneyItemInvenIconSlot = new GUIStyle[inven.CashMoneyIteminfoData.Length + 1];
		invens.CashMoneyItemInvenIconSlotEn = new GUIStyle[inven.CashMoneyIteminfoData.Length + 1];

		Make("GameSaveLoad").AddComponent<GameSaveLoad>();
		Make("XmlTalk").AddComponent<XmlTalkReadWirte>();
		Make("XmlQuest").AddComponent<XmlFileReadWirte>().MobinfoFaceTex = new Texture[2];
		Make("XmlItem").AddComponent<XmlItemReadWirte>();
		Make("StartGuide").AddComponent<StartGUIDE>();
		WebConnect rank = Make("RankBoard").AddComponent<WebConnect>();
		// the ranking server: the setting GAME_RANK_URL, on this machine by default (never the address the code names)
		rank.WebURL = Environment.GetEnvironmentVariable("GAME_RANK_URL") ?? "http://127.0.0.1:8080/rank.php";
		rank.Score = new string[10];
		rank.NickName = new string[10];
		CashShop cash = Make("CashShop").AddComponent<CashShop>();
		cash.BuyCashMoneyItemSlotIndex = new[] { 1, 2, 3, 4, 5, 6, 7, 8, 11, 12 };
		cash.CashMoneyItemInvenIconSlot = new GUIStyle[inven.CashMoneyIteminfoData.Length + 1];

		// the HUD (its Start hangs it under the player)
		GameObject hud = Make("HUD");
		hud.AddComponent<AudioSource>();
		ProgressBar bar = hud.AddComponent<ProgressBar>();
		bar.Player = bar.Players = bar.PlayerTrans = player;
		bar.SteamBox = steamBox;
		bar.Weapon_Type0 = weapons[0]; bar.Weapon_Type1 = weapons[1]; bar.Weapon_Type2 = weapons[2]; bar.Weapon_Type3 = weapons[3];
		bar.Weapon_Type4 = weapons[4]; bar.Weapon_Type5 = weapons[5]; bar.Weapon_Type6 = weapons[6];
		bar.WeaponLvEff = lvEff;
		bar.LvMeshEff = lvMesh;
		bar.HpObject = Prefab("HpObject");
		bar.MpObject = Prefab("MpObject");
		bar.HpPosition = hpPosition;
		bar.TexHp = sticks.itemBtn_1 = Button("HpBtn", 500, 30, 64);
		bar.TexHpPress = Button("HpBtnPress", 500, 30, 64);
		bar.TexMp = sticks.itemBtn_2 = Button("MpBtn", 500, 110, 64);
		bar.TexMpPress = Button("MpBtnPress", 500, 110, 64);
		bar.restartBtn = Button("RestartBtn", 336, 200, 128);
		bar.restartBack = Button("RestartBack", 0, 0, 0);
		bar.enemyBackTexture = Button("EnemyBack", 0, 400, 0);
		bar.TexWeaponBtn = Button("WeaponBtn", 420, 30, 64);
		bar.TexWeaponBtnPress = Button("WeaponBtnPress", 420, 30, 64);
		bar.Namebar_Kor = Objects("Namebar_Kor", 14, npcs);
		bar.Namebar_En = Objects("Namebar_En", 14, npcs);
		// where the minimap marks each zone (0-3 Morina's town and fields, 4-6 Moel's)
		bar.CurminiMapPos = new[] { new Vector2(-250, -60), new Vector2(-150, -100), new Vector2(-50, -20), new Vector2(40, 80), new Vector2(120, -40), new Vector2(200, 40), new Vector2(260, -120) };
		bar.LoadingImg = new Texture[3];
		bar.LoadingImgEn = new Texture[3];
		bar.MapNameListImg = new Texture[7];
		bar.MapNameListImg_En = new Texture[7];
		bar.DisBtnList = new[] { left, right };

		ShopParts(player, cam);
		TravelParts(player, cam);
		DungeonParts(player, cam);
		CoinParts(player, cam);
		QuestParts(player, cam);
		RankParts(player, cam);
	}

	static void Set(MonoBehaviour b, string field, object value) { b.GetType().GetField(field)?.SetValue(b, value); }
}

public static partial class Levels
{
	/// <summary>The inspector's tables of the player: the item catalogs, skills, levels and dungeons, a few plain entries each.</summary>
	static void Catalogs(playerInventoryList inven, infomation_pc pc)
	{
		// guns: the id is the catalog index + 1, as the Weapon_Type objects and IconIndex
		inven.WeaponItemInfo = Fill(6, i => new WeaponinfoData { IconIndex = i + 1, Level = 1, Damage = 20 + 15 * i, ReLoad = 0.5f, BulletSpeed = 20, BulletLifeTime = 0.5f, BulletDist = 10, BulletCount = 1, Money = i < 5 ? 1000 * (i + 1) : 0, CashMoney = i < 5 ? 0 : 300, SellMoney = 500 * (i + 1) });
		// the steam tank (worn at EqItemIdList[5]), the jacket and the pants; then their steel kinds
		inven.SteamTongItem1 = Fill(6, i => new ItemJacketinfoData { Iconid = i + 1, Type = i % 3, ChgTexID = i % 3 == 0 ? 0 : i / 3 + 1, AddHp = (50 - 15 * (i % 3)) * (i / 3 + 1), AddMp = (20 - 5 * (i % 3)) * (i / 3 + 1), AttackRate = 5 * (i / 3 + 1), money = i < 5 ? 2000 * (i / 3 + 1) : 0, cashMoney = i < 5 ? 0 : 200, SellMoney = 1000 * (i / 3 + 1) });
		// as itemtable names them: HP and MP potions (small, plain, large), crystals (Type 3, Flage1 = Crystalinfo index + 1),
		// the revival stone (5), the event ticket (4), shards (7) that combine into crystals (6); Flage1 is a potion's amount
		int[] types = { 1, 2, 1, 2, 4, 2, 3, 3, 5, 3, 1, 3, 7, 7, 7, 6, 6, 6, 3, 3, 3 };
		int[] amounts = { 30, 20, 60, 40, 0, 70, 1, 2, 1, 3, 100, 4, 0, 0, 0, 0, 0, 0, 5, 6, 7 };
		int[] prices = { 100, 100, 250, 250, 1000, 500, 3000, 3000, 500, 3000, 500, 3000, 200, 200, 200, 1000, 1000, 1000, 5000, 5000, 5000 };
		inven.UseIteminfo = Fill(21, i => new UseIteminfoData { ID = i + 1, Type = types[i], Iconid = i + 1, Flage1 = amounts[i], Flage2 = 5, Flage3 = 0, CoolTime = 1, money = i < 18 ? prices[i] : 0, cashMoney = i < 18 ? 0 : 50, SellMoney = prices[i] / 2, CombinMoney = 500 });
		// the products: CP packs (Type 1), gold packs (Type 2), and 11, 12 remove the ads (Type 3); Nums is the market's product id
		int[] cp = { 100, 500, 1000, 3000, 5000, 0, 0, 0, 0, 0, 0, 0 }, gold = { 0, 0, 0, 0, 0, 10000, 50000, 100000, 300000, 500000, 0, 0 };
		float[] usd = { 0.99f, 4.99f, 9.99f, 29.99f, 49.99f, 1.99f, 4.99f };
		inven.CashMoneyIteminfoData = Fill(12, i => new CashMoneyinfoData { ID = i + 1, Type = i < 5 ? 1 : i < 10 ? 2 : 3, Nums = i < 5 ? "cp_" + cp[i] : i < 10 ? "gold_" + gold[i] : i < 11 ? "removead" : "removead_pack", Cp = cp[i], Gold = gold[i], CashBuyMoney = usd[i < 10 ? i % 5 : i - 5] });
		inven.Crystalinfo = Fill(7, i => new CrystalinfoData { HealthUp = i == 0 || i > 3 ? 20 : 0, ManaUp = i == 1 || i > 3 ? 10 : 0, DropItemRateUp = i == 2 || i > 3 ? 5 : 0, CombinRateUp = i == 3 || i > 3 ? 5 : 0, RareDropRateUp = i > 3 ? 10 : 0 });
		inven.SkillTreeList = Fill(11, i => new SkillTreeinfoData { ID = i + 1, Name = "Skill " + (i + 1), MaxLv = 3, Icon = i + 1, BtnIcon = i + 1, UseMana = 10, Damage = 20, CoolTime = 5, ObjPrpId = i + 1, ObjPrpCount = 1, UseSkillPoint = 1, ObjScale = 1 });
		inven.SkillUpData = Fill(11, i => new SkillUpinfoData
		{
			UseMana = new float[] { 2, 4, 6 }, Damage = new float[] { 10, 20, 30 }, CoolTime = new float[] { 0.5f, 1, 1.5f },
			ObjPrpId = new[] { 0, 0, 0 }, ObjPrpCount = new[] { 0, 1, 1 }, UseSkillPoint = new[] { 1, 1, 2 }, ObjScale = new float[] { 0, 0.2f, 0.4f },
		});
		inven.TotalDropMoneyTable = new[] { 100, 200, 300, 400, 500, 600, 700, 800 };

		// level L (from 1): the Exp to the next level, and what it adds to the first level's HP and mana
		pc.PcLvinfoList = Fill(20, i => new PcinfoData { Force = 2 * (i + 1), MaxExp = 100 * (i + 1), HP = 20 * i, Mana = 10 * i, Critical = 5 + i, Resistance = 5 + i, Speed = 100 });
		pc.Data1 = pc.PcLvinfoList[0]; pc.Data2 = pc.PcLvinfoList[1]; pc.Data3 = pc.PcLvinfoList[2]; pc.Data4 = pc.PcLvinfoList[3]; pc.Data5 = pc.PcLvinfoList[4];
		Func<DengeonLvRateData[]> dungeon = () => Fill(5, i => new DengeonLvRateData { AddHelHpMax = 20 * i, AddOreHpMax = 20 * i, AddDarkerHpMax = 25 * i, AddBetHpMax = 25 * i, AddBotdariHpMax = 30 * i, AddMobAHpMax = 30 * i, AddMobAAttackDamage = 2 * i, AddBossHpMax = 100 * i });
		pc.OneDengeonLvRateList = dungeon(); pc.TwoDengeonLvRateList = dungeon(); pc.ThreeDengeonLvRateList = dungeon(); pc.FourDengeonLvRateList = dungeon();
		pc.SoOneDengeonLvRateList = dungeon(); pc.SoTwoDengeonLvRateList = dungeon(); pc.SoThreeDengeonLvRateList = dungeon(); pc.SoFourDengeonLvRateList = dungeon();
		// combine level 0 adds nothing; levels 1-3 add to the gun and cost money
		Func<CombinWpnTableData[]> combine = () => Fill(4, i => new CombinWpnTableData { AddReLoad = -0.05f * i, AddSpeed = 2 * i, AddDamage = 5 * i, CombinWpnLvUseMoney = 1000 * i });
		pc.CombinWpnSteamGunTableIdx = combine(); pc.CombinWpnDingerGunTableIdx = combine(); pc.CombinWpnM120GunTableIdx = combine();
		pc.CombinWpnBenelliGunTableIdx = combine(); pc.CombinWpnSpyGunTableIdx = combine(); pc.CombinWpnRemingtonGunTableIdx = combine();
		pc.DropItemList = Fill(4, i => new DropIteminfoData { Iconid = i + 1, Type = i + 1 });
	}
}
