/*
 * Each frame turns its object so its forward axis points at the main camera's position.
 */
using UnityEngine;

[System.Serializable]
public class Billboard : MonoBehaviour {
	
	public Transform GaugeTransform ;
	
	public virtual void   Awake (  ){
	}
	
	public virtual void   Update (  ){
		transform.LookAt(Camera.main.transform.position);
	}
    public virtual void Main() {}
}
