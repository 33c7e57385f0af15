// Stand-in for the Unity sample script SimpleBullet (from the AngryBots demo, not shipped with the game's code):
// the visible bullet that AutoFire spawns. It flies forward at speed and goes back to the Spawner pool when its
// lifeTime is over or it has flown dist (the distance to what AutoFire's ray hit). ProgressBar sets speed and lifeTime.
using UnityEngine;

public class SimpleBullet : MonoBehaviour {
	public float speed = 10;
	public float lifeTime = 0.5f;
	public float dist = 10000;

	private float spawnTime;

	void OnEnable()
	{
		spawnTime = Time.time;
	}

	void Update()
	{
		transform.position += transform.forward * speed * Time.deltaTime;
		dist -= speed * Time.deltaTime;
		if (Time.time > spawnTime + lifeTime || dist < 0)
			Spawner.Destroy(gameObject);
	}
}
