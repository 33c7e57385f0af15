// MainGame's ranking board and the small scene scripts that the camera or the HUD held: the level-up effect,
// the NPCs' name bars, the zoom zone and the info zones. Where nothing says where a thing stood, a plain place
// in Morina clear of the spawn point (39, 3, -19) and the NPCs.
using UnityEngine;

public static partial class Levels
{
	static partial void RankParts(GameObject player, GameObject cam)
	{
		// the board: its four lines show the top names
		GameObject board = GameObject.Find("RankBoard");
		board.transform.position = new Vector3(39, 3, -31);
		board.AddComponent<BoxCollider>().size = new Vector3(2, 2, 2);
		board.collider.isTrigger = true;
		WebConnect rank = board.GetComponent<WebConnect>();
		GameObject[] lines = Fill(4, i => Make("Rank0" + (i + 1), "Untagged", board));
		foreach (GameObject l in lines) l.AddComponent<TextMesh>();
		rank.Rank01 = lines[0]; rank.Rank02 = lines[1]; rank.Rank03 = lines[2]; rank.Rank04 = lines[3];

		// the level-up effect: its mesh's texture scrolls and fades
		GameObject lvUp = Make("LvUpEffect");
		GameObject mesh = Make("Mesh", "Untagged", lvUp);
		mesh.AddComponent<MeshRenderer>();
		lvUp.AddComponent<UvAnimation>().m_Mesh = mesh;
		GameObject.Find("Inventory").GetComponent<InventoryWin>().LvUpEffect = Engine.MakePrefab(lvUp);

		// the name bars face the camera, above their NPCs
		ProgressBar bar = GameObject.Find("HUD").GetComponent<ProgressBar>();
		Camera[] npcs = GameObject.Find("NPCs").GetComponentsInChildren<Camera>(true);	// each NPC's own camera, in their order
		foreach (GameObject[] bars in new[] { bar.Namebar_Kor, bar.Namebar_En })
			for (int i = 0; i < bars.Length; i++)
			{
				bars[i].AddComponent<Billboard>();
				if (i < npcs.Length) bars[i].transform.position = npcs[i].transform.parent.position + Vector3.up * 3;
			}

		// the zoom zone, and the info zones (their texts start inactive: the scripts' lowercase start() never runs)
		Trigger("CameraZone", new Vector3(20, 3, -45)).AddComponent<CameraPosFixed>().CamObj = cam.camera;
		GameObject crystal = Make("CryStal2");
		crystal.transform.position = new Vector3(32, 3, -52);
		string[] names = { "ObjtZone", "ObjdgZone", "GlobalDefineZone" };
		for (int i = 0; i < names.Length; i++)
		{
			GameObject z = Trigger(names[i], new Vector3(26 + 6 * i, 3, -45));
			GameObject text = Make("TextObj", "Untagged", z), text3d = Make("e3DTextObj", "Untagged", z);
			text3d.AddComponent<TextMesh>();
			text.SetActiveRecursively(false);
			text3d.SetActiveRecursively(false);
			GUITexture back = Make("guiBackTexObj", "Untagged", z).AddComponent<GUITexture>();
			MonoBehaviour s = i == 0 ? z.AddComponent<ObjtScript>() : i == 1 ? (MonoBehaviour)z.AddComponent<ObjdgScript>() : z.AddComponent<GlobalDefine>();
			Set(s, "CameraObj", cam);
			Set(s, "TextObj", text);
			Set(s, "e3DTextObj", text3d);
			Set(s, "guiBackTexObj", back);
		}
	}
}
