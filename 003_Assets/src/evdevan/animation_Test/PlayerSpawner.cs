/*
 * At start it loads the "Town_Morina" scene additively unless an object with that tag already
 * exists. It then moves Player to this spawner's position and sets the camera's field of view to
 * 33. In the editor a red half-unit cube marks the spawn point.
 */
using UnityEngine;

public class PlayerSpawner : MonoBehaviour {
    public GameObject Player;
    public Camera CamObj;
    public GameObject LoadTownMap;
    
    public Color gizmoColor = Color.red;

	// Use this for initialization
	void Start () {
	 	
		LoadTownMap = GameObject.FindGameObjectWithTag("Town_Morina");
		
		// Additive loading keeps the current scene. The tag check loads the town only when none of
		// its tagged objects is present.
		if(LoadTownMap == null){
			Application.LoadLevelAdditive("Town_Morina");			
		}
		
		
		spawnPlayer();
		CamObj.fieldOfView = 33;
	
	}
	
	void OnDrawGizmos () {
		Gizmos.color = gizmoColor;
		Gizmos.DrawCube(transform.position, new Vector3(0.5F, 0.5F, 0.5F));
	
	}
	
	void spawnPlayer(){
        Player.transform.position = this.gameObject.transform.position;
		CamObj.fieldOfView = 33;
	
	}
	
	
	
}
