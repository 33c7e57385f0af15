/*
 * Hit-reaction state for NPCControl_Bet. Each Reason call stops the NPC and blends in "suffer".
 * The state is left through the BigImpact event 0.9 s into that clip, which requests SawPlayerS.
 */
using UnityEngine;

public class SufferPlayerState_Bet : FSMState
{
    
    public SufferPlayerState_Bet()
    {
        stateID = StateID.SufferdPlayerS;
    }

    public override void Reason(GameObject player, GameObject npc)
    {
        Debug.Log("suffer");

        Vector3 velocity = npc.rigidbody.velocity * 0;
        npc.rigidbody.velocity = velocity;

        npc.animation.Blend("suffer");

    }

    public override void Act(GameObject player, GameObject npc)
    {

    }
}
