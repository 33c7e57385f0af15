/*
 * Removes its object through Spawner.Destroy once lifeTime seconds have passed since each enable,
 * or when dist drops below zero.
 */
using UnityEngine;

[System.Serializable]
public class BulletDestroy : MonoBehaviour {
	
	public float lifeTime = 0.5f;
	public float dist = 10000;
	
	private float spawnTime ;
	
	private Transform tr ;
	
	
	public virtual void   OnEnable (  ){
		spawnTime =  Time.time;
	}
		
	
	public virtual void   Update (  ){
		if( Time.time > spawnTime + lifeTime || dist < 0 )
			Spawner.Destroy(gameObject);
	}
    public virtual void Main() {}
}
