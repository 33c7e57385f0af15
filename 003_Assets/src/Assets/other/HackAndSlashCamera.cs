using UnityEngine;

// The camera behind the player. While the player stands in a view zone (ObjdgScript, ObjtScript, GlobalDefine)
// CollisionChks holds it still; CameraSetUp puts it back behind the player.
public class HackAndSlashCamera : MonoBehaviour {

	public Transform target;
	public string playerTagName = "Player";
	public float walkDistance = 10.0f;
	public float height = 8.0f;
	public bool CollisionChks;

	void Start () {
		CameraSetUp();
	}

	void LateUpdate () {
		if(!CollisionChks)
			CameraSetUp();
	}

	public void CameraSetUp () {
		if(target == null) {
			GameObject go = GameObject.FindGameObjectWithTag(playerTagName);
			if(go == null)
				return;
			target = go.transform;
		}
		transform.position = new Vector3(target.position.x, target.position.y + height, target.position.z - walkDistance);
		transform.rotation = Quaternion.LookRotation(target.position - transform.position);
	}
}
