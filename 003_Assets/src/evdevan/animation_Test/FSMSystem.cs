using System.Collections.Generic;

// The monster's state machine: the first state added is the current one.
public class FSMSystem
{
	private List<FSMState> states = new List<FSMState>();
	private FSMState currentState;
	public FSMState CurrentState { get { return currentState; } }

	public void AddState(FSMState s)
	{
		if(s == null)
			return;
		foreach(FSMState state in states)
			if(state.ID == s.ID)
				return;
		states.Add(s);
		if(currentState == null)
			currentState = s;
	}

	// moves to the state that the current state maps the transition to; an unmapped one changes nothing
	public void PerformTransition(Transition trans)
	{
		if(currentState == null)
			return;
		StateID id = currentState.GetOutputState(trans);
		if(id == StateID.NullStateID)
			return;
		foreach(FSMState state in states)
		{
			if(state.ID == id)
			{
				currentState = state;
				return;
			}
		}
	}
}
