// MainGame's parts for the dungeons: the coin dungeon's area (EnemyArea_TimeAttack, its three steps of monsters
// and the crystal), the old boss room (EnemyAreaBoss), the result windows of both gates, and the player's Health
// wired where more than one Health stands in the level (the monsters') so Placeholders cannot choose.
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

public static partial class Levels
{
	static readonly Vector3 coinStart = new Vector3(-72.09f, 1.23f, -125.56f);

	static partial void CoinParts(GameObject player, GameObject cam)
	{
		Health health = player.GetComponentInChildren<Health>();
		InventoryWin invens = GameObject.Find("Inventory").GetComponent<InventoryWin>();
		invens.ItemSlotIndex = new int[18];
		GameObject bossCam = Make("CameraTYPE_Boss");
		bossCam.AddComponent<Camera>().enabled = false;
		GameObject effect = Prefab("SpwanEffect");
		GameObject[] prefabs = { Drop("DropItem"), Drop("DropItemHp"), Prefab("DamageEffect") };

		// the coin dungeon: a trigger around the place the ticket sends the player; the monsters of each step stand
		// in a row ahead of it, children of the area that hides them
		GameObject area = Make("CoinDengeon_Area");
		area.transform.position = coinStart;
		BoxCollider box = area.AddComponent<BoxCollider>();
		box.isTrigger = true;
		// The trigger spans x ±20 and z -15 to +45 around coinStart, so the crystal and every row
		// lie inside it.
		box.center = new Vector3(0, 0, 15);
		box.size = new Vector3(40, 10, 60);
		EnemyArea_TimeAttack coin = area.AddComponent<EnemyArea_TimeAttack>();
		coin.fDisTime = 2;
		// Monster i of a step stands 5 + i ahead of coinStart. The longest step, 26 monsters,
		// reaches z + 30, still inside the trigger. Names are unique only within a step's prefix.
		Func<string, int, List<GameObject>> step = (name, n) => new List<GameObject>(Fill(n, i => Mob(name + i, "Helium", 2, coinStart + new Vector3(0, 0, 5 + i), area, prefabs, coin)));
		coin.affected = step("CoinMob1_", 15);
		coin.affected2 = step("CoinMob2_", 26);
		coin.affected3 = step("CoinMob3_", 24);
		// This gives two entries: Level 2 and 3, Health 2 and 4, MovSpeed 1 and 2, TurnSpeed 10
		// and 20, Scale 1.2 and 1.4.
		coin.CoinMobHelLev = Fill(2, i => new CoinDengeonHelLevData { Level = i + 2, Health = 2 * (i + 1), MovSpeed = i + 1, TurnSpeed = 10 * (i + 1), Scale = 1.2f + 0.2f * i });
		GameObject crystal = Make("CrystalCoin");
		crystal.transform.position = coinStart + new Vector3(3, 0, -3);
		crystal.AddComponent<SphereCollider>().isTrigger = true;
		coin.CoinCrystal = crystal.AddComponent<CrystalCoin>();
		coin.CoinCrystalObjHealth = crystal.AddComponent<HealthCrystalCoin>();
		coin.CoinCrystalObjHealth.CoinDengeon = coin;
		coin.CoinCrystalObjHealth.invens = invens;
		coin.OrgCamera = cam;
		coin.CameraTYPE_Boss = bossCam;
		coin.player = player;
		coin.PlayerHealth = health;
		coin.invens = invens;
		coin.SpwanEffect = effect;
		coin.TexNumber = new Texture[10];
		coin.TexMobNameBackGround = new Texture[3];
		coin.StartCountTex = new Texture[4];

		// the old boss room: the mesh boss breaks as it is hurt, then sends the player to town
		GameObject bossRoom = Make("EnemyAreaBoss");
		bossRoom.transform.position = new Vector3(-150, 0, 150);
		BoxCollider room = bossRoom.AddComponent<BoxCollider>();
		room.isTrigger = true;
		room.size = new Vector3(30, 10, 30);
		EnemyAreaBoss boss = bossRoom.AddComponent<EnemyAreaBoss>();
		GameObject bossMesh = Mob("BossMesh", "Boss", 100, bossRoom.transform.position + new Vector3(0, 0, 8), bossRoom, prefabs, null);
		BossMeshAni ani = bossRoom.AddComponent<BossMeshAni>();
		boss.BossMesh = ani;
		ani.Anm = Make("BossMeshAni", "Untagged", bossMesh).AddComponent<Animation>();
		foreach (string clip in new[] { "idle_100", "destroy_100", "idle_50", "destroy_50", "idle_0", "destroy_0" }) ani.Anm.AddClip(new AnimationClip { name = clip }, clip);
		ani.HealthObj = bossMesh.GetComponent<Health>();
		ani.CameraTYPE_Boss = bossCam;
		ani.OrgCamera = cam;
		ani.MeshObj = bossMesh.GetComponent<Health>().MeshObj;
		ani.MeshObj2 = Make("Mesh2", "Untagged", bossMesh);
		ani.MeshObj2.AddComponent<MeshRenderer>();
		ani.player = player;
		ani.PlayerHealth = health;
		ani.ActiveRadiusMobList = Objects("RadiusMob", 7, bossRoom);

		// the result windows of Morina's and Moel's gates
		Result result = Make("Result").AddComponent<Result>();
		result.playerHealth = health;
		result.NumberIcon = new Texture[10];
		result.NumberLevIcon = new Texture[10];
		result.RankIcon = new Texture[7];
		result.StageLevel = new[] { 1, 1, 3, 5, 7 };
		result.RankRateList = new[] { 10, 30, 50, 50 };
		result.OneDengeonClearTime = new float[] { 60, 60, 90, 120, 150 };
		// These share one array with OneDengeonClearTime, and Resultsoso shares it too. Writing an
		// element changes every dungeon's value, so give a dungeon its own array if it needs to
		// differ.
		result.TwoDengeonClearTime = result.OneDengeonClearTime;
		result.ThreeDengeonClearTime = result.OneDengeonClearTime;
		// StageTwo and StageThree, and all of Resultsoso's stages, are this same array.
		result.StageOne = new float[] { 10, 20, 30, 40, 50 };
		result.StageTwo = result.StageOne;
		result.StageThree = result.StageOne;
		Resultsoso soso = Make("Resultsoso").AddComponent<Resultsoso>();
		soso.playerHealth = health;
		soso.NumberIcon = new Texture[10];
		soso.NumberLevIcon = new Texture[10];
		soso.RankIcon = new Texture[7];
		soso.StageLevel = result.StageLevel;
		soso.RankRateList = result.RankRateList;
		soso.FourDengeonClearTime = soso.FiveDengeonClearTime = soso.SixDengeonClearTime = soso.SevenDengeonClearTime = result.OneDengeonClearTime;
		soso.StageFour = soso.StageFive = soso.StageSix = soso.StageSeven = result.StageOne;

		// the gates' rooms: a portal to the next room (and a dead end) ahead of each start, the boss nearer, in sight of the start
		PotalBox morina = GameObject.Find("Potal_Morina").GetComponent<PotalBox>();
		Gate(morina, morina.StartPos, Portal<Dengeon_6_next>("Dengeon_6_next", morina), Portal<Dengeon_6_End>("Dengeon_6_End", morina));
		// Morina's portals stand 6 ahead of each start, past the boss at 4 ahead.
		morina.PotalPos = Array.ConvertAll(morina.StartPos, s => s + new Vector3(0, 0, 6));
		PotalBoxsoso moel = GameObject.Find("Potal_Moel").GetComponent<PotalBoxsoso>();
		Gate(moel, moel.StartPos, Portal<Dengeon_6_nextsoso>("Dengeon_6_nextsoso", moel), Portal<Dengeon_6_Endsoso>("Dengeon_6_Endsoso", moel));

		// the player's Health where the scene held it: with the monsters, the level has more than one
		foreach (GameObject g in Engine.Objects)
			if (g.GetComponent<Health>() == null && g.GetComponent<DestroyObject>() == null)
				foreach (MonoBehaviour b in g.GetComponents<MonoBehaviour>())
					foreach (FieldInfo f in b.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public))
						if (f.FieldType == typeof(Health) && f.GetValue(b) == null) f.SetValue(b, health);
	}

	/// <summary>A dungeon's rooms: at each start of its gate a trigger with EnemyArea_Dengeon_Attack and a monster of each of the first three families, behind the start.</summary>
	static void Rooms(GameObject root, Func<Vector3, GameObject, GameObject>[] families)
	{
		// Any tag other than Morina's is read as Moel's gate.
		Vector3[] starts = root.tag == "Morina_Dengeon_Data" ? GameObject.Find("Potal_Morina").GetComponent<PotalBox>().StartPos : GameObject.Find("Potal_Moel").GetComponent<PotalBoxsoso>().StartPos;
		for (int k = 0; k < starts.Length; k++)
		{
			GameObject room = Make("Room" + k, "Untagged", root);
			room.transform.position = starts[k];
			BoxCollider box = room.AddComponent<BoxCollider>();
			box.isTrigger = true;
			box.size = new Vector3(30, 10, 30);
			EnemyArea_Dengeon_Attack area = room.AddComponent<EnemyArea_Dengeon_Attack>();
			area.fDisTime = 2;
			// families needs at least three entries. The monsters stand at x -4, 0 and 4, five
			// behind the start.
			for (int i = 0; i < 3; i++) area.affected.Add(families[i](starts[k] + new Vector3(4 * i - 4, 0, -5), room));
		}
		// the old warps, in a row beside the first room: only where their gate is (Dengeon_7 holds Morina's)
		if (root.tag != "Morina_Dengeon_Data") return;
		Type[] warps = { typeof(Dengeon_1), typeof(Dengeon_2), typeof(Dengeon_3), typeof(Dengeon_4), typeof(Dengeon_5), typeof(Dengeon_6), typeof(Dengeon_7) };
		for (int i = 0; i < warps.Length; i++)
		{
			GameObject w = Make(warps[i].Name, "Untagged", root);
			// This needs at least one start. The warps form a row 20 to the left of the first
			// room, 4 apart in z.
			w.transform.position = starts[0] + new Vector3(-20, 0, 4 * i);
			w.AddComponent<BoxCollider>().isTrigger = true;
			w.AddComponent(warps[i]);
		}
	}

	/// <summary>A gate's points beside its rooms' starts: the boss's (Moel's portal's too), the side portals' of rooms 3 and 4.</summary>
	static void Gate(MonoBehaviour gate, Vector3[] start, GameObject next, GameObject end)
	{
		// This clamps the index to the last start. With three starts, at(4) and at(3) both give
		// start[2]. An empty StartPos makes the index -1 and throws.
		Func<int, Vector3> at = i => start[Math.Min(i, start.Length - 1)];
		Set(gate, "BossPos", Array.ConvertAll(start, s => s + new Vector3(0, 0, 4)));
		Set(gate, "PotalPosType", new[] { at(4) + new Vector3(-6, 0, 6), at(3) + new Vector3(-6, 0, 6), at(3) + new Vector3(6, 0, 6) });
		// Entries pair with PotalPosType by index: next sits by room 4's start, the second point
		// has no portal, and end sits on room 3's right.
		Set(gate, "PotalObjArray", new[] { next, null, end });
	}

	/// <summary>A portal prefab: a trigger with its script, which holds the gate.</summary>
	static GameObject Portal<T>(string name, MonoBehaviour gate) where T : MonoBehaviour
	{
		GameObject g = new GameObject(name, typeof(BoxCollider), typeof(T));
		g.GetComponent<BoxCollider>().isTrigger = true;
		Set(g.GetComponent<T>(), "MainPotal", gate);
		Placeholders(g);
		return Engine.MakePrefab(g);
	}

	/// <summary>A monster as the dungeons hold it: Health with its name and HP, a body, a mesh and animations, and a DestroyObject that its death signals.</summary>
	static GameObject Mob(string name, string kind, float hp, Vector3 at, GameObject parent, GameObject[] prefabs, EnemyArea_TimeAttack coin)
	{
		GameObject m = Make(name, "Untagged", parent);
		m.transform.position = at;
		m.AddComponent<Rigidbody>().useGravity = false;
		m.AddComponent<BoxCollider>();
		m.AddComponent<Animation>();
		// Only coin dungeon monsters get a movement motor. The boss room passes null, so its
		// Health has no CoinDengeon.
		if (coin != null) m.AddComponent<MechMovementMotor>();
		Health h = m.AddComponent<Health>();
		h.Name = kind;
		h.health = h.maxHealth = hp;
		h.Anm = m.animation;
		h.CoinDengeon = coin;
		// Money drops and item drops use the same prefab.
		h.DropItemPrefab = h.DropItemMoneyPrefab = prefabs[0];
		h.DropItemHpPrefab = prefabs[1];
		h.damagePrefab = prefabs[2];
		h.MeshObj = Make("Mesh", "Untagged", m);
		h.MeshObj.AddComponent<MeshRenderer>();
		if (kind == "Boss") return m;	// the mesh boss stays, BossMeshAni mends it
		GameObject die = Make("DestroyObject", "Untagged", m);
		die.AddComponent<DestroyObject>().objectToDestroy = m;
		h.dieSignals = new SignalSender { receivers = new[] { new ReceiverItem { receiver = die } } };
		return m;
	}
}
