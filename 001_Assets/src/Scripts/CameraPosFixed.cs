/*
 * When a collider tagged Player enters this trigger, sets the assigned camera's field of view to
 * 27.2.
 */
using UnityEngine;

[System.Serializable]
public class CameraPosFixed : MonoBehaviour {
	
	public Camera CamObj ;
	
	
	public virtual void   OnTriggerEnter ( Collider other  ){
		if( other.tag == "Player" )
		{
			CamObj.fieldOfView = 27.2f ;
			Debug.Log( "test" );
		}
	}
	
	
	public virtual void   Update (  ){
	}
    public virtual void Main() {}
}
