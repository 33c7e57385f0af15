/*
 * Chase state for NPCControl_Boss. Under 3 units from the player it requests ReachPlayerB, at 5 or
 * more it requests LostPlayerB, and in between it keeps following. Each Act slerps the facing
 * toward the player. Unless "attack01" is playing, it also moves the boss at 0.5 units/s, which is
 * slower than the Bet chaser.
 */
using UnityEngine;

public class ChasePlayerState_Boss : FSMState
{

    public ChasePlayerState_Boss()
    {
        stateID = StateID.ChasingPlayerB;
    }

    public override void Reason(GameObject player, GameObject npc)
    {
        // transition to attack when player is within range 
        if (Vector3.Distance(npc.transform.position,
          player.transform.position) < 3)
        {

            npc.GetComponent<NPCControl_Boss>().SetTransition(Transition.ReachPlayerB);

        }
        // transition to patrol if the player gets too far away
        else if (Vector3.Distance(npc.transform.position,
          player.transform.position) >= 5)
        {

            npc.GetComponent<NPCControl_Boss>().SetTransition(Transition.LostPlayerB);
        }

        // "idle" is played on every call, including while the boss is moving toward the player,
        // and after any transition request in this call.
        npc.animation.Play("idle");

    }

    public override void Act(GameObject player, GameObject npc)
    {
        // follow the player
        Vector3 velocity = npc.rigidbody.velocity;

        Vector3 moveDirection = player.transform.position - npc.transform.position;

        // rotate towards the player
        int rotSpeed = 2;
        Quaternion targetRot = Quaternion.LookRotation(moveDirection, Vector3.up);
        // With a 0.02 s fixed step the slerp factor is 0.04, so each step closes 4% of the
        // remaining angle.
        targetRot = Quaternion.Slerp(npc.transform.rotation, targetRot, Time.deltaTime * rotSpeed);
        targetRot.x = npc.transform.rotation.x;
        targetRot.z = npc.transform.rotation.z;
        npc.transform.rotation = targetRot;

        // While attack01 plays, the velocity is left unchanged, so the boss keeps whatever
        // velocity it already had.
        if (!npc.animation.IsPlaying("attack01"))
        {
            velocity = moveDirection.normalized * 0.5f;
            npc.rigidbody.velocity = velocity;
        }


    }
}
