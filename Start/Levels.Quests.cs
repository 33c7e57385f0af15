// The quests' part of MainGame: what the ten quest NPCs' scenes held beyond the HUD's wiring in Levels.Game.cs —
// the trigger the player walks into, the effect over a deliver quest's destination, the NPCs' places by NPC id.
using System;
using UnityEngine;

public static partial class Levels
{
	/// <summary>The quest NPCs by their NpcID (1-10), as QuestManager's NPC01-10 and a deliver quest's Flag02 number them.</summary>
	static readonly string[] questNpcs = { "Quest04", "Quest05", "Quest03", "ItemShop2", "MoelNpc1", "MoelNpc3", "MoelNpc4", "MoelNpc5", "FiledNpc1", "FiledNpc2" };

	static partial void QuestParts(GameObject player, GameObject cam)
	{
		GameObject effect = Prefab("QuestSelectNpcEff");
		// Slot 0 stays unused, so an NpcID indexes the array directly: places[1] is Quest04 and
		// places[10] is FiledNpc2.
		Vector3[] places = new Vector3[questNpcs.Length + 1];
		for (int n = 1; n <= questNpcs.Length; n++) places[n] = GameObject.Find(questNpcs[n - 1]).transform.position;
		foreach (string name in questNpcs)
		{
			GameObject npc = GameObject.Find(name);
			SphereCollider talk = npc.AddComponent<SphereCollider>();
			talk.isTrigger = true;
			talk.radius = 1.5f;
			MonoBehaviour q = Array.Find(npc.GetComponents<MonoBehaviour>(), b => b.GetType().Name.StartsWith("Talk_"));
			Set(q, "QuestSelectNpcEff", effect);
			// Each NPC gets its own copy of the array.
			Set(q, "QuestNpcPos", places.Clone());
			Set(q, "CompleteQuestProgressID", new int[5]);
		}
	}
}
