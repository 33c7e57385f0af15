// The dungeons that the gates add to MainGame: Dengeon_Morina and Dengeon_Moel, each a root tagged with its data tag
// holding its monster families; and what MainGame holds for the fight (the player's Health values, the boss prefabs).
// Each family has a builder of its own (a monster with its controller, launcher, missiles, drops and death signal).
using System;
using UnityEngine;

public static partial class Levels
{
	static partial void RegisterDungeons()
	{
		// The families stand 20 units apart in x, so Morina's four monsters stand at x 300, 320,
		// 340 and 360.
		builders["Dengeon_Morina"] = () => Dungeon("Dengeon_Morina", "Morina_Dengeon_Data", new Vector3(300, 0, 0), Helium, Ore, Deker, Kelter);
		builders["Dengeon_Moel"] = () => Dungeon("Dengeon_Moel", "Moel_Dengeon_Data", new Vector3(400, 0, 0), Bet, Botdari, MobA, MoiRoom);
	}

	/// <summary>A dungeon is added once: its root, the Spawner the monsters tell of their death, and one monster of each family, 20 units apart.</summary>
	static void Dungeon(string name, string tag, Vector3 at, params Func<Vector3, GameObject, GameObject>[] families)
	{
		// A null root ends the build before the Spawner or any monster is made.
		GameObject root = Root(name, tag);
		if (root == null) return;
		Make("Spawner", "Spawner", root);
		for (int i = 0; i < families.Length; i++) families[i](at + new Vector3(20 * i, 0, 0), root);
		Rooms(root, families);
		// a scene's reference can't reach MainGame's coin dungeon area: the monsters' CoinDengeon stays empty
		Engine.Prepare = g =>
		{
			Health h = g.GetComponent<Health>();
			bool empty = h != null && h.CoinDengeon == null;
			Placeholders(g);
			if (empty) h.CoinDengeon = null;
		};
		// Once the posted action runs, objects are prepared by plain Placeholders again, so the
		// CoinDengeon exception holds only until then.
		Engine.Post(() => Engine.Prepare = Placeholders);
	}

	// the families (Health.Name, controller, launcher, the fire point's tag, the missiles' act, clips "name[:length]")
	public static GameObject Helium(Vector3 at, GameObject parent) { return Monster("Helium", at, parent, typeof(NPCControl_Helim), typeof(HelimMissaileLauncher), "HeliumPos", typeof(HeliumMissailAct_c), 100, 4, "move", "attack01", "attack02", "suffer", "die"); }
	/// <summary>
	/// A clip with a ":length" suffix gets that length; here attack01 runs 2.3 and die 2.5, and
	/// every other clip runs 1.2.
	/// </summary>
	public static GameObject Ore(Vector3 at, GameObject parent) { return Monster("Ore", at, parent, typeof(NPCControl_oak), typeof(MobMissaileLauncher), "Oak_Pos", typeof(MobMissaileAct_c), 120, 4, "move", "attack00", "attack01:2.3", "attack02:5", "attack03", "bigimpact", "die:2.5"); }
	public static GameObject Deker(Vector3 at, GameObject parent) { return Monster("Deker", at, parent, typeof(NPCControl_Darker), typeof(DarkerMissaileLauncher), "DekerPos", typeof(MobMissaileAct_c), 110, 4, "move", "attack_1", "attack_2", "attack_3", "bigimpact", "suffer", "die"); }
	public static GameObject Kelter(Vector3 at, GameObject parent) { return Monster("Kelter", at, parent, typeof(NPCControl_Wisp), typeof(MobMissaileLauncher), "Oak_Pos", typeof(MobMissaileAct_c), 100, 4, "idle", "move", "attack:5"); }
	public static GameObject Bet(Vector3 at, GameObject parent) { return Monster("Bet", at, parent, typeof(NPCControl_Bet), typeof(BetMissaileLauncher), "Betpos", typeof(BetMissailAct_c), 130, 4, "move", "attack_A:0.5", "attack_B", "suffer", "die"); }
	public static GameObject Botdari(Vector3 at, GameObject parent) { return Monster("botdari", at, parent, typeof(NPCControl_Box), typeof(MobMissaileLauncher), "Oak_Pos", typeof(MobMissaileAct_c), 150, 4, "idle", "attack01:1.5", "attack02:2.3", "suffer"); }
	public static GameObject MobA(Vector3 at, GameObject parent) { return Monster("MobA", at, parent, typeof(NPCControl), typeof(MobMissaileLauncher), "Oak_Pos", typeof(MobMissaileAct_c), 150, 4, "move", "attack_A"); }
	public static GameObject HeliumBoss(Vector3 at, GameObject parent) { return Boss("Helium_Boss", at, parent); }
	public static GameObject Boss(string name, Vector3 at, GameObject parent) { return Monster(name, at, parent, typeof(NPCControl_Boss), typeof(MobMissaileLauncher), "Oak_Pos", typeof(MobMissaileAct_c), 500, 4, "idle", "attack01:1.5", "attack02:2.3", "suffer"); }
	/// <summary>moi (tag Boss_Mo, its life its controller's, which ends in ResultUI) behind its room's BossRoomEvent trigger.
	/// Its Health is the code's default (100) and ends a few shots before the controller's life (twice each hit, ends at -10), so its death counts (Exp, quests).</summary>
	public static GameObject Moi(Vector3 at, GameObject parent)
	{
		GameObject moi = Monster("moi", at, parent, typeof(NPCControl_Moi), typeof(moiMissaileLauncher), "moipos", typeof(moiMissailTrajectory_c), 100, 4.5f, "move", "attack01:2.5", "attack02", "attack03:3", "attack04", "bigimpact", "die:3.4");
		moi.tag = "Boss_Mo";
		// This overrides the 1000 that Monster sets, so it must come after the Monster call.
		moi.GetComponent<NPCControl_Moi>().MobLife = 100;
		moi.AddComponent<ResultUI>();
		return moi;
	}
	public static GameObject MoiRoom(Vector3 at, GameObject parent)
	{
		GameObject moi = Moi(at, parent);
		GameObject room = Make("BossRoom", "Untagged", parent);
		// The room stands 4.5 units toward -z, on moi's path point (the 4.5 passed as ahead), so
		// the trigger sits in front of moi.
		room.transform.position = at + new Vector3(0, 0, -4.5f);
		BoxCollider box = room.AddComponent<BoxCollider>();
		box.isTrigger = true;
		box.size = new Vector3(6, 4, 6);
		GUIText talk = Make("BossTalk", "Untagged", room).AddComponent<GUIText>();
		talk.text = "moi";
		room.AddComponent<BossRoomEvent>().GuiTalkInfo = talk;
		return moi;
	}

	static GameObject Monster(string name, Vector3 at, GameObject parent, Type control, Type launcher, string firePos, Type act, float hp, float ahead, params string[] clips)
	{
		GameObject m = Make(name, "enemy", parent);
		// Monsters and their missiles share layer 10.
		m.layer = 10;
		m.transform.position = at;
		// The monster faces -z, toward its path point, which lies ahead units down -z.
		m.transform.rotation = Quaternion.LookRotation(-Vector3.forward);
		m.AddComponent<Rigidbody>().useGravity = false;
		m.AddComponent<CapsuleCollider>();
		Animation anm = m.AddComponent<Animation>();
		foreach (string c in clips)
		{
			string[] parts = c.Split(':');
			// InvariantCulture parses "2.3" with a dot whatever the device's locale; "move" has no
			// suffix and gets 1.2.
			anm.AddClip(new AnimationClip { name = parts[0], length = parts.Length > 1 ? float.Parse(parts[1], System.Globalization.CultureInfo.InvariantCulture) : 1.2f }, parts[0]);
		}
		GameObject mesh = Make(name + "Mesh", "Untagged", m);
		mesh.AddComponent<MeshRenderer>();
		GameObject fire = Make(name + "FirePos", firePos, m);
		fire.transform.localPosition = new Vector3(0, 1, 1);
		// The path point hangs under the dungeon root, not the monster, so it stays where it is
		// while the monster moves.
		GameObject path = Make(name + "Path0", "Untagged", parent);
		path.transform.position = at - Vector3.forward * ahead;

		MonoBehaviour launch = (MonoBehaviour)m.AddComponent(launcher);
		GameObject missile = Missile(name + "Missile", act);
		// All five missile fields share one prefab per family.
		foreach (string f in new[] { "missile", "missileTwo", "missileThree", "missileFour", "missileFive" }) Set(launch, f, missile);
		Set(launch, "FindFirePos", firePos);
		MonoBehaviour npc = (MonoBehaviour)m.AddComponent(control);
		Set(npc, "path", new[] { path.transform });
		Set(npc, "missaile", launch);
		Set(npc, "HitEffect", Prefab("HitEffect"));
		Set(npc, "MobLife", 1000);

		Health h = m.AddComponent<Health>();
		h.Name = name;
		// The monster starts at full health: maxHealth and health both take hp.
		h.maxHealth = h.health = hp;
		h.Anm = anm;
		h.MeshObj = mesh;
		h.damagePrefab = Prefab("MobDamageEffect", typeof(BulletDestroy));
		h.DropItemPrefab = Drop("DropItem");
		h.DropItemHpPrefab = Drop("DropItemHp");
		h.DropItemMoneyPrefab = Drop("DropItemMoney");
		if (control == typeof(NPCControl_Moi)) return m;	// moi ends itself: removeMe at its die clip's Die event
		GameObject death = Make(name + "Destroy", "Untagged", m);
		death.AddComponent<DestroyObject>().objectToDestroy = m;
		// On death, Health signals the Destroy child, and its DestroyObject removes the whole
		// monster.
		h.dieSignals = new SignalSender { receivers = new[] { new ReceiverItem { receiver = death } } };
		return m;
	}

	static GameObject BossPrefab(GameObject boss)
	{
		// The true argument also takes inactive children, and the list includes the boss root
		// itself.
		foreach (Transform t in boss.GetComponentsInChildren<Transform>(true)) Placeholders(t.gameObject);
		// This must follow Placeholders, which would otherwise leave CoinDengeon filled on the
		// prefab.
		boss.GetComponent<Health>().CoinDengeon = null;
		return Engine.MakePrefab(boss);
	}

	static GameObject Missile(string name, Type act)
	{
		GameObject g = new GameObject(name, typeof(Rigidbody), typeof(SphereCollider), act) { tag = "Untagged", layer = 10 };
		g.rigidbody.useGravity = false;
		g.GetComponent<SphereCollider>().radius = 0.2f;
		Placeholders(g);
		return Engine.MakePrefab(g);
	}

	static GameObject Drop(string name)
	{
		GameObject g = Prefab(name, typeof(SphereCollider), typeof(DropItem));
		g.GetComponent<SphereCollider>().isTrigger = true;
		return g;
	}

	static partial void DungeonParts(GameObject player, GameObject cam)
	{
		GameObject main = player.transform.Find("PlayerMain").gameObject;
		Health health = main.GetComponent<Health>();
		health.regenerateSpeed = 10;
		health.damagePrefab = Prefab("DamageEffect", typeof(BulletDestroy));
		// the player's Health reads its own collider's bounds for the damage effect
		main.AddComponent<SphereCollider>().isTrigger = true;

		// the gates' bosses: prefabs that a stage instantiates at its boss point
		GameObject bosses = Make("Bosses");
		GameObject morina = BossPrefab(HeliumBoss(new Vector3(0, -100, 0), bosses));
		GameObject moel = BossPrefab(Boss("Bet_Boss", new Vector3(20, -100, 0), bosses));
		foreach (PotalBox p in UnityEngine.Object.FindObjectsOfType(typeof(PotalBox)))
			if (p.BossMobArray == null || p.BossMobArray.Length == 0) p.BossMobArray = Fill(48, i => morina);
		foreach (PotalBoxsoso p in UnityEngine.Object.FindObjectsOfType(typeof(PotalBoxsoso)))
			if (p.BossMobArray == null || p.BossMobArray.Length == 0) p.BossMobArray = Fill(64, i => moel);
	}
}
