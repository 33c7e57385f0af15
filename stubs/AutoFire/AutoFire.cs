// Stand-in for the Unity sample script AutoFire (from the AngryBots demo, not shipped with the game's code):
// the weapon. While firing it spawns a SimpleBullet frequency times a second and hurts the Health that the
// ray from spawnPoint hits by damagePerSecond / frequency (and hands it to the hit monster's SetLife).
// OnStartFire/OnStopFire (sent by signals) switch firing.
using UnityEngine;

public class AutoFire : MonoBehaviour {
	public GameObject bulletPrefab;
	public Transform spawnPoint;
	public float frequency = 10;
	public float coneAngle = 1.5f;
	public bool firing = false;
	public float damagePerSecond = 20.0f;

	private float lastFireTime = -1;

	void Awake()
	{
		if (spawnPoint == null)
			spawnPoint = transform;
	}

	void Update()
	{
		if (!firing || Time.time <= lastFireTime + 1 / frequency)
			return;
		lastFireTime = Time.time;

		Quaternion coneRandomRotation = Quaternion.Euler(Random.Range(-coneAngle, coneAngle), Random.Range(-coneAngle, coneAngle), 0);
		GameObject go = Spawner.Spawn(bulletPrefab, spawnPoint.position, spawnPoint.rotation * coneRandomRotation);
		SimpleBullet bullet = go.GetComponent<SimpleBullet>();

		RaycastHit hitInfo;
		if (Physics.Raycast(spawnPoint.position, spawnPoint.forward, out hitInfo))
		{
			Health targetHealth = hitInfo.transform.GetComponent<Health>();
			if (targetHealth)
			{
				targetHealth.OnDamage(damagePerSecond / frequency, -spawnPoint.forward);
				// the game's monsters keep a life of their own in their controller (NPCControl_*.SetLife)
				hitInfo.transform.SendMessage("SetLife", (int)(damagePerSecond / frequency), SendMessageOptions.DontRequireReceiver);
			}
			if (bullet)
				bullet.dist = hitInfo.distance;
		}
		else if (bullet)
		{
			bullet.dist = 1000;
		}
	}

	void OnStartFire()
	{
		if (Time.timeScale == 0)
			return;
		firing = true;
	}

	void OnStopFire()
	{
		firing = false;
	}
}
