// Travel: the portals of MainGame (town, field and pay portals, the dungeon gates), the field Town_Filed with its
// spawn points, and the coin dungeon's plain root (Levels.Dungeons.cs builds the other dungeons). A portal is a trigger beside
// the point its No button steps back to, clear of that point, the spawns and the points portals land on.
using UnityEngine;

public static partial class Levels
{
	static partial void RegisterTravel()
	{
		builders["Town_Filed"] = FiledLevel;
		builders["CoinDengeon"] = () => Root("CoinDengeon", "CoinDengeon");
	}

	/// <summary>An added level's root, built once (a portal may ask for a level twice in a frame); null if it stands.</summary>
	static GameObject Root(string name, string tag)
	{
		return GameObject.FindWithTag(tag) == null ? Make(name, tag) : null;
	}

	/// <summary>A trigger the player walks into (a box 2 wide, 6 high).</summary>
	static GameObject Trigger(string name, Vector3 at, GameObject parent = null)
	{
		GameObject g = Make(name, "Untagged", parent);
		g.transform.position = at;
		BoxCollider box = g.AddComponent<BoxCollider>();
		box.isTrigger = true;
		box.size = new Vector3(2, 6, 2);
		return g;
	}

	static T Potal<T>(string name, Vector3 at, GameObject player) where T : MonoBehaviour
	{
		T potal = Trigger(name, at).AddComponent<T>();
		Set(potal, "Players", player);
		return potal;
	}

	static partial void TravelParts(GameObject player, GameObject cam)
	{
		// Morina (spawn 39.25,3,-19.47): to the field, to Moel paid, the dungeon gate (back at 48.98,0.3,-23.03)
		Potal<PotalTownBox>("PotalTownBox", new Vector3(36.65f, 0, -15.41f), player);
		Potal<PotalTownSo_Pay>("PotalTownSo_Pay", new Vector3(42.69f, 0, -27.7f), player);
		PotalBox morina = Potal<PotalBox>("Potal_Morina", new Vector3(49, 0, -25), player);
		morina.StartPos = Fill(4, i => new Vector3(-300, 1, 100 * i));
		// Moel (spawn 129.12,1.77,2.3): to the field, to Morina paid, the dungeon gate (back at 157.68,0.5,2.5)
		Potal<PotalTownBoxSOSO2>("PotalTownBoxSOSO2", new Vector3(128.25f, 0, -2.03f), player);
		Potal<PotalTownStm_Pay>("PotalTownStm_Pay", new Vector3(155.95f, 0, -10.37f), player);
		PotalBoxsoso moel = Potal<PotalBoxsoso>("Potal_Moel", new Vector3(158, 0, 0), player);
		moel.StartPos = Fill(11, i => new Vector3(-500, 1, 100 * i));
		morina.playerHealth = moel.playerHealth = player.GetComponentInChildren<Health>();
		// the field: back to each town, and the four portals between its zones (2, 3, 6)
		Potal<PotalTown2Box>("PotalTown2Box", new Vector3(111.25f, 0, -103.97f), player);
		Potal<PotalTownBoxSOSO>("PotalTownBoxSOSO", new Vector3(71.82f, 0, 51.81f), player);
		Potal<PotalTown_Filed01>("PotalTown_Filed01", new Vector3(47.38f, 0, 30.51f), player);
		Potal<PotalTown_Filed02>("PotalTown_Filed02", new Vector3(82, 0, -89.23f), player);
		Potal<PotalTown_Filed03>("PotalTown_Filed03", new Vector3(97.12f, 0, 27.11f), player);
		Potal<PotalTown_Filed04>("PotalTown_Filed04", new Vector3(53.35f, 0, 73.04f), player);
	}

	/// <summary>The field: its root, the two spawn points and the triggers that move the player onto them.</summary>
	static void FiledLevel()
	{
		GameObject root = Root("Town_Filed", "Town_Filed_Data");
		if (root == null) return;
		Make("PlayerTopSpn", "PlayerTopSpn", root).transform.position = new Vector3(60, 1, 10);
		Make("PlayerDropSpn", "PlayerDropSpn", root).transform.position = new Vector3(70, 1, 10);
		Trigger("Potal_TopSpn", new Vector3(60, 0, 0), root).AddComponent<Potal_TopSpn>();
		GameObject drop = Trigger("Potal_DropSpn", new Vector3(70, 0, 0), root);
		drop.AddComponent<Potal_DropSpn>().GuiTalkInfo = Make("GuiTalkInfo", "Untagged", drop).AddComponent<GUIText>();
	}
}
