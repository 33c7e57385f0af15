/*
 * Attack state for NPCControl_Bet, which picks its behaviour from distance bands to the player on
 * each Reason call. Beyond 4 units it requests SawPlayerS to return to chasing. Between 2.1 and 4
 * it moves toward the player at 1.5 units/s and also requests SawPlayerS. From 0.2 up to 2.1 it
 * stops and plays "attack_A". Act only turns the NPC to face the player.
 */
using UnityEngine;

public class AttackPlayerState_Bet : FSMState
{
    public BetMissaileLauncher missaile;
    public AttackPlayerState_Bet(BetMissaileLauncher missaile)
    {
        stateID = StateID.AttackingPlayerS;
        this.missaile = missaile;
    }


    public override void Reason(GameObject player, GameObject npc)
    {
        // Bands are tested from far to near. A distance of 3 fails "> 4", passes "> 2.1" and
        // moves. At 0.2 or closer no branch runs, so the current animation and velocity stay as
        // they were.
        if (Vector3.Distance(npc.transform.position,
          player.transform.position) > 4)
        {

            npc.GetComponent<NPCControl_Bet>().SetTransition(Transition.SawPlayerS);

        }
        else if (Vector3.Distance(npc.transform.position,
          player.transform.position) > 2.1f)
        {


            npc.animation.Play("move");
            Vector3 velocity = player.transform.position - npc.transform.position;
           
            npc.rigidbody.velocity = velocity.normalized * 1.5f;

            npc.GetComponent<NPCControl_Bet>().SetTransition(Transition.SawPlayerS);
            Debug.Log("attack01_move");
        }
        else if (Vector3.Distance(npc.transform.position,
                  player.transform.position) > 1.8f)
        {
 
            // The 1.8–2.1 and 0.2–1.8 bands act the same: zero velocity, then "attack_A", whose
            // event in NPCControl_Bet launches the missile.
            npc.animation.Play("attack_A");

            Vector3 velocity = npc.rigidbody.velocity * 0;
            npc.rigidbody.velocity = velocity;

            Debug.Log("attack_A");

        }
        else if (Vector3.Distance(npc.transform.position,
                  player.transform.position) > 0.2f)
        {

            npc.animation.Play("attack_A");
            Vector3 velocity = npc.rigidbody.velocity * 0;
            npc.rigidbody.velocity = velocity;

            Debug.Log("attack_A");

        }
    }

    public override void Act(GameObject player, GameObject npc)
    {

        Vector3 velocity = npc.rigidbody.velocity;
        Vector3 moveDirection = player.transform.position - npc.transform.position;

        npc.transform.rotation = Quaternion.LookRotation(moveDirection);

    }
}
