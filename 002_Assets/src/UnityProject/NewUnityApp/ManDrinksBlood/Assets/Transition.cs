/// <summary>
/// The S and B variants are separate transitions with their own values, 7 to 14.
/// </summary>
public enum Transition
{
	NullTransition = 0,
	SawPlayer = 1,
	LostPlayer = 2,
	AttackPlayer = 3,
	SufferPlayer = 4,
	ReachPlayer = 5,
	Hit = 6,
	SawPlayerS = 7,
	LostPlayerS = 8,
	ReachPlayerS = 9,
	HitPlayerS = 10,
	SawPlayerB = 11,
	LostPlayerB = 12,
	ReachPlayerB = 13,
	HitPlayerB = 14,
}
