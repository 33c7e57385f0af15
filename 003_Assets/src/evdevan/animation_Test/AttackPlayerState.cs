/*
 * Attack state for the NPCControl enemy. Each Reason call keeps "attack_A" playing and hands
 * control back to chasing with SawPlayer once the player is more than 8 units away. Act only turns
 * the NPC to face the player. Missiles are fired by the NormalAttacks animation event that
 * NPCControl adds to attack_A.
 */
using UnityEngine;

public class AttackPlayerState: FSMState
{
  public MobMissaileLauncher missaile;

  public AttackPlayerState(MobMissaileLauncher missaile)
  {
    stateID = StateID.AttackingPlayer;
    this.missaile = missaile;
  }

  public override void Reason(GameObject player, GameObject npc)
  {
	// 8 is the same distance below which ChasePlayerState requests ReachPlayer, so the two states
	// hand over at a single boundary.
	if (Vector3.Distance(npc.transform.position, 
      player.transform.position) > 8) {
		
		npc.GetComponent<NPCControl>().SetTransition(Transition.SawPlayer);
      	
    }
    
	if (!npc.animation.IsPlaying("attack_A"))
	{
	    npc.animation.Play ("attack_A");
		Debug.Log("yrdy");
		
	}

  }		

  public override void Act(GameObject player, GameObject npc)
  {
	
    Vector3 velocity = npc.rigidbody.velocity;
    Vector3 moveDirection = player.transform.position - npc.transform.position;

      npc.transform.rotation = Quaternion.LookRotation (moveDirection);
  }
}
