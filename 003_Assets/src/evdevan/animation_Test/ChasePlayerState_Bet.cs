/*
 * Chase state for NPCControl_Bet. Under 3 units from the player it requests ReachPlayerS to
 * attack, at 5 or more it requests LostPlayerS to return to the path, and between 3 and 5 it keeps
 * chasing. Each Act turns the NPC gradually toward the player. Unless "attack_A" is playing, Act
 * also sets the velocity to 2 units/s toward the player.
 */
using UnityEngine;

public class ChasePlayerState_Bet : FSMState
{

    public ChasePlayerState_Bet()
    {
        stateID = StateID.ChasingPlayerS;
    }

    public override void Reason(GameObject player, GameObject npc)
    {
        // transition to attack when player is within range 
        if (Vector3.Distance(npc.transform.position,
          player.transform.position) < 3)
        {

            npc.GetComponent<NPCControl_Bet>().SetTransition(Transition.ReachPlayerS);

        }
        // transition to patrol if the player gets too far away
        else if (Vector3.Distance(npc.transform.position,
          player.transform.position) >= 5)
        {

            npc.GetComponent<NPCControl_Bet>().SetTransition(Transition.LostPlayerS);
        }

        // This line runs after any transition request, so "move" is played even on the call that
        // switches state.
        npc.animation.Play("move");

    }

    public override void Act(GameObject player, GameObject npc)
    {
        // follow the player
        Vector3 velocity = npc.rigidbody.velocity;

        Vector3 moveDirection = player.transform.position - npc.transform.position;

        // rotate towards the player
        int rotSpeed = 2;
        Quaternion targetRot = Quaternion.LookRotation(moveDirection, Vector3.up);
        // Act runs from FixedUpdate, so with a 0.02 s step the factor is 0.02 × 2 = 0.04, and each
        // step covers 4% of the remaining turn.
        targetRot = Quaternion.Slerp(npc.transform.rotation, targetRot, Time.deltaTime * rotSpeed);
        // Overwriting the interpolated quaternion's x and z with the current ones keeps the turn
        // mainly about the vertical axis.
        targetRot.x = npc.transform.rotation.x;
        targetRot.z = npc.transform.rotation.z;
        npc.transform.rotation = targetRot;

        if (!npc.animation.IsPlaying("attack_A"))
        {
            velocity = moveDirection.normalized * 2.0f;
            npc.rigidbody.velocity = velocity;

        }


    }
}
