/*
 * Holds two inspector-assigned music clips; its Update and Main methods do nothing.
 */
using UnityEngine;

[System.Serializable]
public class BackgroundSound : MonoBehaviour {
	
	public AudioClip DunBgmSound;
	public AudioClip TownBgmSound;

	public virtual void   Update (  ){
	}
    public virtual void Main() {}
}
