/*
 * Activates the listed objects and this object's children when the player enters the trigger and
 * deactivates them on exit, one object per frame inside a coroutine. Null entries in affected are
 * skipped, and Main starts a deactivation pass.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

[System.Serializable]
public class EnemyArea : MonoBehaviour {
    public EnemyArea() {
		affected = new List<GameObject>() ;
	}
	
	public List<GameObject> affected ;
	
	public virtual void   OnTriggerEnter ( Collider other  ){
		if( other.tag == "Player" )
		{
			StartCoroutine(ActivateAffected(true));
		}
	}
	
	public virtual void   OnTriggerExit ( Collider other  ){
		if( other.tag == "Player" )
		{
			StartCoroutine(ActivateAffected(false));
		}
	}
	
	public virtual IEnumerator  ActivateAffected ( bool state  ){
		
		foreach (GameObject go  in  affected) {
			if( go == null )
				continue ;
			
			go.SetActiveRecursively(state);
			yield return null ;
		}
		
		foreach (Transform tr  in  transform) {
			tr.gameObject.SetActiveRecursively(state);
			yield return null ;
		}
	}
	
	
	public virtual void   Main (  ){
		StartCoroutine(ActivateAffected(false));
	}
}
