/*
 * Works like the Betpos launcher but spawns at the first active object tagged Betpos01.
 * LauncherMissaile fires only when the shared coolTime falls below zero. The other four variants
 * fire unconditionally and reset coolTime to baseCoolTime.
 */
using UnityEngine;

[System.Serializable]
public class BetMissaileLauncher02 : MonoBehaviour {

	public GameObject missile;
	public GameObject missileTwo;
	public GameObject missileThree;
	public GameObject missileFour;
	public GameObject missileFive;
	public GameObject Player;
	public string FindFirePos = "None";
	public float baseCoolTime = 0.1f;
	private float coolTime = 0.1f;

	public virtual void LauncherMissaile () {
		coolTime -= Time.deltaTime;
		// If no active object has this tag, obj is null and a firing call fails when it reads
		// obj.transform.
		GameObject obj = GameObject.FindWithTag ("Betpos01");
		// Each call subtracts deltaTime. With baseCoolTime 0.1 and 0.02-second frames, the sixth
		// call or so fires and then resets the countdown.
		if(coolTime < 0)
		{
			Vector3 pos = new Vector3(0, 0, 0);
			pos = obj.transform.TransformPoint(pos);           
	  	  GameObject go = Instantiate(missile, pos, transform.rotation) as GameObject;         
	  	  	  // Only this gated missile is removed after 1.3 seconds.
	  	  	  Destroy(go, 1.3f);
	       	  Physics.IgnoreCollision(go.collider, transform.collider); 
	       	  // Layer 10 collisions are switched off globally, not just between the two colliders.
	       	  Physics.IgnoreLayerCollision(10, 10);   	   	 
	       	  coolTime = baseCoolTime;
		}
	}
	
	public virtual void LauncherMissaile2 (Transform FirePos) {
		coolTime -= Time.deltaTime;
		GameObject obj = GameObject.FindWithTag ("Betpos01");
		Vector3 pos = new Vector3(0, 0, 0);
		pos = obj.transform.TransformPoint(pos);  
	  GameObject go = Instantiate(missileTwo, pos, transform.rotation) as GameObject;         
	  	  Physics.IgnoreCollision(go.collider, transform.collider); 
	  	  Physics.IgnoreLayerCollision(10, 10);   	   	 
		  // This reset also holds back the gated LauncherMissaile until coolTime runs down again.
		  coolTime = baseCoolTime;
	}

	public virtual void LauncherMissaile3 () {
		coolTime -= Time.deltaTime;
		GameObject obj = GameObject.FindWithTag ("Betpos01");
		Vector3 pos = new Vector3(0, 0, 0);
		pos = obj.transform.TransformPoint(pos);  
	  GameObject go = Instantiate(missileThree, pos, transform.rotation) as GameObject;         
	  	  Physics.IgnoreCollision(go.collider, transform.collider); 
	  	  Physics.IgnoreLayerCollision(10, 10);   	   	 
		  coolTime = baseCoolTime;
	}
	
	public virtual void LauncherMissaile4 () {
		coolTime -= Time.deltaTime;
		GameObject obj = GameObject.FindWithTag ("Betpos01");
		Vector3 pos = new Vector3(0, 0, 0);
		pos = obj.transform.TransformPoint(pos);  
	  GameObject go = Instantiate(missileFour, pos, transform.rotation) as GameObject;         
	  	  Physics.IgnoreCollision(go.collider, transform.collider); 
	  	  Physics.IgnoreLayerCollision(10, 10);   	   	 
		  coolTime = baseCoolTime;
	}
	
	public virtual void LauncherMissaile5 () {
		coolTime -= Time.deltaTime;
		GameObject obj = GameObject.FindWithTag ("Betpos01");
		Vector3 pos = new Vector3(0, 0, 0);
		pos = obj.transform.TransformPoint(pos);  
	  GameObject go = Instantiate(missileFive, pos, transform.rotation) as GameObject;         
	  	  Physics.IgnoreCollision(go.collider, transform.collider); 
	  	  Physics.IgnoreLayerCollision(10, 10);   	   	 
		  coolTime = baseCoolTime;
	}
}
