// Stand-in for the Unity sample script Spawner (from the AngryBots demo, not shipped with the game's code):
// a pool of spawned objects. Spawn reuses an instance of the prefab that Destroy gave back, or instantiates
// a new one; Destroy deactivates an instance that Spawn made (it goes back to the pool) and destroys anything else.
using System;
using System.Collections.Generic;
using UnityEngine;

public class Spawner : MonoBehaviour {
	// every instance Spawn made -> its prefab; prefab -> its instances given back by Destroy
	private static readonly Dictionary<GameObject, GameObject> prefabOf = new Dictionary<GameObject, GameObject>(ReferenceEqualityComparer.Instance);
	private static readonly Dictionary<GameObject, List<GameObject>> free = new Dictionary<GameObject, List<GameObject>>(ReferenceEqualityComparer.Instance);

	static Spawner()
	{
		Engine.ResetHooks += () => { prefabOf.Clear(); free.Clear(); };
	}

	public static GameObject Spawn(GameObject prefab, Vector3 position, Quaternion rotation)
	{
		if (prefab == null)
			throw new ArgumentException("The prefab you want to spawn is null.");
		List<GameObject> pool;
		if (free.TryGetValue(prefab, out pool))
		{
			while (pool.Count > 0)
			{
				GameObject instance = pool[pool.Count - 1];
				pool.RemoveAt(pool.Count - 1);
				// skip instances destroyed meanwhile (a level load) or taken back into use by other code
				if (instance == null || instance.activeSelf)
					continue;
				instance.transform.position = position;
				instance.transform.rotation = rotation;
				instance.SetActiveRecursively(true);
				return instance;
			}
		}
		GameObject made = (GameObject)Instantiate(prefab, position, rotation);
		prefabOf[made] = prefab;
		return made;
	}

	public static void Destroy(GameObject objectToDestroy)
	{
		if (objectToDestroy == null)
			return;
		GameObject prefab;
		if (!prefabOf.TryGetValue(objectToDestroy, out prefab))
		{
			UnityEngine.Object.Destroy(objectToDestroy);
			return;
		}
		objectToDestroy.SetActiveRecursively(false);
		List<GameObject> pool;
		if (!free.TryGetValue(prefab, out pool))
		{
			pool = new List<GameObject>();
			free[prefab] = pool;
		}
		if (!pool.Contains(objectToDestroy))
			pool.Add(objectToDestroy);
	}
}
