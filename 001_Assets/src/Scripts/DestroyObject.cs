/*
 * OnSignal starts a timer of 4.3 seconds when the object's Health is named Ore and 1.5 seconds
 * otherwise, and disables any linked DisableOutsideRadius at once. Once the time passes, Update
 * moves the object back to its Health InitPos and deactivates it, unless the object is tagged
 * Player.
 */
using UnityEngine;

[System.Serializable]
public class DestroyObject : MonoBehaviour {
    public DestroyObject() {
		bDeadActive = false;
	}
	
	
	
	public GameObject objectToDestroy ;
	public Health health ;
	public DisableOutsideRadius Radiusclass;
	
	public virtual void   Awake (  ){
		health = (Health)objectToDestroy.GetComponent("Health");
	}
	
	public float fChkDeadTime ;
	public bool bDeadActive;
	
	public virtual void   OnSignal (  ){
		if( health.Name == "Ore" )
			fChkDeadTime = Time.time + 4.3F ;
		else
			fChkDeadTime = Time.time + 1.5F ;
		
		bDeadActive = true ;
		
		if( Radiusclass!=null )
			Radiusclass.Disable();
		
	}
	
	
	public virtual void   Update (  ){
		if( bDeadActive == true && objectToDestroy.tag != "Player" )
		{
			if( fChkDeadTime < Time.time )
			{
				objectToDestroy.transform.position = health.InitPos;
				objectToDestroy.SetActiveRecursively(false);
				bDeadActive = false ;
			}
		}
	}
    public virtual void Main() {}
}
