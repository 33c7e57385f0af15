/*
 * Patrol state for NPCControl. It loops through the waypoints at 2 units/s and turns toward each
 * one. Reason casts a 15-unit ray forward and requests SawPlayer when the first object hit is
 * tagged Player, and it keeps "move" playing.
 */
using UnityEngine;

public class FollowPathState : FSMState{
		
  private int currentWayPoint;
  private Transform[] waypoints;

  public FollowPathState(Transform[] wp)
  {
    waypoints = wp;
    currentWayPoint = 0;
    stateID = StateID.FollowingPath;
  }

  public override void Reason(GameObject player, GameObject npc)
  {
	RaycastHit hit;
    if( Physics.Raycast(npc.transform.position, npc.transform.forward, out hit, 15) )
    {
      if( hit.transform.gameObject.tag == "Player" ){
       	npc.GetComponent<NPCControl>().SetTransition(Transition.SawPlayer);
      }
    }
	
	npc.animation.Play ("move");
  }

  public override void Act(GameObject player, GameObject npc)
  {
    // follow the path
    
	Vector3 velocity = npc.rigidbody.velocity;
	// An empty waypoint array throws here.
	Vector3 moveDirection = waypoints[currentWayPoint].position - npc.transform.position;

    // Within 1 unit the index advances and the velocity read above is written back unchanged, so
    // the NPC coasts for that step.
    if (moveDirection.magnitude < 1) {
      currentWayPoint++;
      if (currentWayPoint >= waypoints.Length) {
        currentWayPoint = 0;
      }
    }
    else {
      velocity = moveDirection.normalized * 2.0f; 

      // rotate towards the waypoint
		int rotSpeed = 2; 
		Quaternion targetRot = Quaternion.LookRotation(moveDirection, Vector3.up);
		targetRot = Quaternion.Slerp(npc.transform.rotation, targetRot, Time.deltaTime * rotSpeed);
		targetRot.x = npc.transform.rotation.x;
		targetRot.z = npc.transform.rotation.z;
		npc.transform.rotation = targetRot;			
										

    }

	// The velocity is written back on both branches; only the turning branch replaces it with a
	// fresh 2 units/s heading.
	npc.rigidbody.velocity = velocity;
	
	
	
  }
}
