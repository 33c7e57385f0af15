/*
 * Clears bCoinDengeonChk on Awake and logs when an object tagged Player enters its trigger;
 * bFindCry is not read here.
 */
using UnityEngine;

[System.Serializable]
public class CrystalCoin : MonoBehaviour {

	public bool bCoinDengeonChk = false;
	public bool bFindCry  = false;
	public virtual void Awake () {
		bCoinDengeonChk = false;
	}
	
	// Update is called once per frame
	public virtual void Update () {
	
	}
	
	public virtual void OnTriggerEnter (Collider other) {
		// With no braces, the tag check governs only the log call.
		if(other.gameObject.tag =="Player")
		Debug.Log("enemy000");
		
	}
}
