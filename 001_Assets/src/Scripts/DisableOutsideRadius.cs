/*
 * Keeps its parent object active only while the player is inside this sphere trigger by swapping
 * parenting. Disable puts the target under this trigger and deactivates it; Enable reactivates the
 * target and hangs the trigger beneath it.
 */
using UnityEngine;

[RequireComponent(typeof(SphereCollider))]
[System.Serializable]
public class DisableOutsideRadius : MonoBehaviour {
	
	private GameObject target ;
	private SphereCollider sphereCollider ;
	private float activeRadius ;
	
	public virtual void   Awake (  ){
		target = transform.parent.gameObject;
		sphereCollider = (SphereCollider)GetComponent(typeof(SphereCollider));
		activeRadius = sphereCollider.radius;
		Disable();
	}
	
	public virtual void   OnTriggerEnter ( Collider other  ){
		// The parent check passes only in the disabled arrangement, so a second enter does
		// nothing.
		if( other.tag == "Player" && target.transform.parent == transform.transform )
		{
			Enable();
		}
	}
	
	public virtual void   OnTriggerExit ( Collider other  ){
		if( other.tag == "Player" )
		{
			Disable();
		}
	}
	
	public virtual void   Disable (  ){
		// The trigger is moved out first, so deactivating the target leaves the trigger itself
		// active.
		transform.parent = target.transform.parent ;
		target.transform.parent = transform ;
		target.SetActiveRecursively(false);
		sphereCollider.radius = activeRadius ;
	}
	
	public virtual void   Enable (  ){
		target.transform.parent = transform.parent ;
		target.SetActiveRecursively(true);

		transform.parent = target.transform;
		
		// A radius 10% larger while active, e.g. 10 becomes 11, so leaving takes more distance
		// than entering.
		sphereCollider.radius = activeRadius * 1.1f ;
	}
    public virtual void Main() {}
}
