using UnityEngine;
using System.Collections.Generic;

// One state of a monster's state machine: its ID and the transitions that lead out of it.
public abstract class FSMState
{
	protected Dictionary<Transition, StateID> map = new Dictionary<Transition, StateID>();
	protected StateID stateID;
	public StateID ID { get { return stateID; } }

	public void AddTransition(Transition trans, StateID id)
	{
		if(trans == Transition.NullTransition || id == StateID.NullStateID || map.ContainsKey(trans))
			return;
		map.Add(trans, id);
	}

	// the state that this transition leads to, NullStateID when it is not mapped
	public StateID GetOutputState(Transition trans)
	{
		StateID id;
		if(map.TryGetValue(trans, out id))
			return id;
		return StateID.NullStateID;
	}

	public abstract void Reason(GameObject player, GameObject npc);
	public abstract void Act(GameObject player, GameObject npc);
}
