/*
 * Patrol state for the Wisp monster: Act loops over the waypoints, moving at 0.5 units per second
 * and turning gradually toward the current one, and Reason requests SawPlayer when a forward ray
 * hits the player.
 */
using UnityEngine;

public class FollowPathState_Wisp:FSMState
{
	private int currentWayPoint;
	private Transform[] waypoints;

	public FollowPathState_Wisp(Transform[] wp)
	{
		waypoints=wp;
		currentWayPoint=0;
		stateID=StateID.FollowingPath;

	}

	public override void Reason (GameObject player, GameObject npc)
	{
		RaycastHit hit;
		// Only a forward ray is cast, and only to 8 units, so the player is never seen from
		// behind.
		if(Physics.Raycast(npc.transform.position,npc.transform.forward,out hit,8.0f) &&
		   hit.transform.gameObject.tag=="Player")
		{
			npc.GetComponent<NPCControl_Wisp> ().SetTransition (Transition.SawPlayer);
		}
	
		npc.animation.Play ("move");
	}
	
	
	public override void Act (GameObject player, GameObject npc)
	{
		
		Vector3 vel = npc.rigidbody.velocity;
		Vector3 moveDir =waypoints[currentWayPoint].position - npc.transform.position;
		
		// Reaching within 1 unit just advances the index, wrapping to 0 after the last waypoint.
		if(moveDir.magnitude < 1)
		{
			currentWayPoint++;
			if(currentWayPoint >= waypoints.Length)
				currentWayPoint = 0;
		}
		else
		{

			if(!npc.animation.IsPlaying("attack"))
			{	vel = moveDir.normalized * 0.5f;
				npc.rigidbody.velocity = vel;
			}
			
			int rot = 2;
			Quaternion rotate = Quaternion.LookRotation(moveDir, Vector3.up);
			Quaternion fixedRot = Quaternion.Slerp(npc.transform.rotation, rotate, Time.deltaTime * rot);
			fixedRot.x = npc.transform.rotation.x;
			fixedRot.z = npc.transform.rotation.z;
			npc.transform.rotation = fixedRot;
			
		}

	}
}
