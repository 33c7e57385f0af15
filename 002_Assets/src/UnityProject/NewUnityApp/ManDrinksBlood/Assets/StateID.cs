public enum StateID
{
	NullStateID = 0,
	FollowingPath = 1,
	ChasingPlayer = 2,
	AttackingPlayer = 3,
	SufferPlayer = 4,
}
