public enum Transition
{
	NullTransition = 0,
	SawPlayer = 1,
	LostPlayer = 2,
	AttackPlayer = 3,
	SufferPlayer = 4,
}
