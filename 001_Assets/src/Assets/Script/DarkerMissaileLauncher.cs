/*
 * Spawns missile prefabs at a fire point, facing the way this object faces. Each launcher method
 * hands its prefab to Fire, which places the missile, keeps it from hitting this object and resets
 * the cool time.
 */
using UnityEngine;

[System.Serializable]
public class DarkerMissaileLauncher : MonoBehaviour {

	public GameObject missile;
	public GameObject missileTwo;
	public GameObject missileThree;
	public GameObject missileFour;
	public string FindFirePos = "None";
	public float baseCoolTime = 0.1f;
	private float coolTime = 0.1f;

	// the fire point: the object tagged FindFirePos, else the darker itself
	Vector3 FirePosition () {
		GameObject obj = GameObject.FindWithTag (FindFirePos);
		if(obj == null)
			return transform.position;
		// TransformPoint of the origin gives the tagged object's position in world space.
		return obj.transform.TransformPoint(new Vector3(0, 0, 0));
	}

	GameObject Fire (GameObject prefab) {
		coolTime -= Time.deltaTime;
		GameObject go = Instantiate(prefab, FirePosition(), transform.rotation) as GameObject;
		Physics.IgnoreCollision(go.collider, transform.collider);
		// This turns off collisions between any two objects on layer 10 for the whole scene, not
		// only for this missile.
		Physics.IgnoreLayerCollision(10, 10);
		coolTime = baseCoolTime;
		return go;
	}

	public virtual void LauncherMissaile () {
		Destroy(Fire(missile), 0.4f);
	}

	public virtual void LauncherMissaile2 (Transform FirePos) {
		Fire(missileTwo);
	}

	public virtual void LauncherMissaile3 () {
		Fire(missileThree);
	}

	public virtual void LauncherMissaile4 () {
		Fire(missileFour);
	}
}
