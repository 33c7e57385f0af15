/*
 * Each launch method spawns one of five missile prefabs with this object's rotation.
 * LauncherMissaile places it at the object tagged Player; the other four place it at the object
 * tagged moipos. Every spawned missile ignores collisions with this object's collider, and layer
 * 10 is set to ignore collisions with itself.
 */
using UnityEngine;

[System.Serializable]
public class moiMissaileLauncher : MonoBehaviour
{
	
	public GameObject missile;
	public GameObject missileTwo;
	public GameObject missileThree;
	public GameObject missileFour;
	public GameObject missileFive;
	
	public GameObject Player;
    public string FindFirePos = "None";

	
	public float baseCoolTime = 0.1f;
	/// <summary>
	/// Each launch subtracts deltaTime and then resets it to baseCoolTime, so after any call it
	/// equals baseCoolTime.
	/// </summary>
	private float coolTime = 0.1f;

	public virtual void  LauncherMissaile ()
{
		coolTime -= Time.deltaTime;		
		{
			GameObject FirePos = GameObject.FindWithTag("Player");
			Vector3 moveDirection=new Vector3(0,0,0);
			// TransformPoint of the zero vector gives the tagged object's world position, which
			// becomes the spawn point.
			moveDirection = FirePos.transform.TransformPoint(moveDirection);
		    GameObject instantiatedMissile = Instantiate(missile,moveDirection, transform.rotation) as GameObject;
			// IgnoreCollision needs a collider on both the spawned missile and this object.
			Physics.IgnoreCollision(instantiatedMissile.collider,collider);
			// Turns off collisions among layer 10 objects globally; repeating it on each launch
			// changes nothing more.
			Physics.IgnoreLayerCollision(10,10);

			coolTime = baseCoolTime;
		}
	}
	public virtual void  LauncherMissaile2 ( Transform FirePos )
{
		coolTime -= Time.deltaTime;		
        // FindWithTag gives an active object tagged moipos; if there is none, the next line
        // throws.
        GameObject objFirePos = GameObject.FindWithTag("moipos");
        Vector3 moveDirection = new Vector3(0, 0, 0);
        moveDirection = objFirePos.transform.TransformPoint(moveDirection);
		GameObject instantiatedMissile = Instantiate(missileTwo,moveDirection, transform.rotation) as GameObject;
		Physics.IgnoreCollision(instantiatedMissile.collider,collider);
		Physics.IgnoreLayerCollision(10,10);
		coolTime = baseCoolTime;
		
	}
	
	public virtual void  LauncherMissaile3 (  ){
		coolTime -= Time.deltaTime;		

        GameObject objFirePos = GameObject.FindWithTag("moipos");
        Vector3 moveDirection = new Vector3(0, 0, 0);
        moveDirection = objFirePos.transform.TransformPoint(moveDirection);
		GameObject instantiatedMissile = Instantiate(missileThree,moveDirection, transform.rotation) as GameObject;
		Physics.IgnoreCollision(instantiatedMissile.collider,collider);
		Physics.IgnoreLayerCollision(10,10);
		coolTime = baseCoolTime;
		
	}
	
	public virtual void  LauncherMissaile4 (  ){		
		coolTime -= Time.deltaTime;		

        GameObject objFirePos = GameObject.FindWithTag("moipos");
        Vector3 moveDirection = new Vector3(0, 0, 0);
        moveDirection = objFirePos.transform.TransformPoint(moveDirection);
		GameObject instantiatedMissile = Instantiate(missileFour,moveDirection, transform.rotation) as GameObject;
		Physics.IgnoreCollision(instantiatedMissile.collider,collider);
		Physics.IgnoreLayerCollision(10,10);
		
		coolTime = baseCoolTime;
		
	}
	
	public virtual void  LauncherMissaile5 (  ){		
		coolTime -= Time.deltaTime;		

        GameObject objFirePos = GameObject.FindWithTag("moipos");
        Vector3 moveDirection = new Vector3(0, 0, 0);
        moveDirection = objFirePos.transform.TransformPoint(moveDirection);
		GameObject instantiatedMissile = Instantiate(missileFive,moveDirection, transform.rotation) as GameObject;
		Physics.IgnoreCollision(instantiatedMissile.collider,collider);
		Physics.IgnoreLayerCollision(10,10);
		
		coolTime = baseCoolTime;
		
	}
    public virtual void Main() {}
}
