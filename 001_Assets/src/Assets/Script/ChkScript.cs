/*
 * When an object tagged Player enters this trigger, asks CameraObj to run CameraSetup2. ChkCam is
 * a flag that OnTest sets and GetChkCam reads.
 */
using UnityEngine;

[System.Serializable]
public class ChkScript : MonoBehaviour {

	public bool ChkCam = false;
	public GameObject CameraObj;
	
	// Update is called once per frame
	public virtual void Update () {
	
	}
	
	public virtual void OnTriggerEnter (Collider other) {
		if(other.gameObject.tag == "Player"){
		Debug.Log("enemy");
		
		// DontRequireReceiver means nothing fails if no script on CameraObj has CameraSetup2.
		// CameraObj itself must still be assigned.
		CameraObj.SendMessage("CameraSetup2", SendMessageOptions.DontRequireReceiver);
		}
	}
	
	public virtual void OnTest () {
		ChkCam = true;
	}
	
	public virtual bool GetChkCam () {
		return ChkCam;
	}
}
