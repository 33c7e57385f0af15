/*
 * Builds a minimal scene by hand and steps NPCControl_oak's state machine through SetTransition.
 * The scene has a player far away, a spawner, and an oak with one waypoint. The current state is
 * read from the private fsm field by reflection.
 */
using System.Reflection;
using UnityEngine;
using Xunit;

public class MonsterTests : Play
{
	static StateID Current(NPCControl_oak oak)
	{
		var fsm = (FSMSystem)typeof(NPCControl_oak).GetField("fsm", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(oak);
		return fsm.CurrentState.ID;
	}

	[Fact]
	public void AMappedTransitionMovesTheStateMachineAndAnUnmappedOneChangesNothing()
	{
		Engine.Reset();
		NPCControl_oak oak = null;
		Engine.Build(() =>
		{
			// The player is placed far from the oak, so after one frame the oak is following its
			// path.
			new GameObject("Player") { tag = "Player" }.transform.position = new Vector3(100, 0, 100);
			new GameObject("Spawner") { tag = "Spawner" };
			var mob = new GameObject("oak");
			mob.AddComponent<Rigidbody>();
			mob.AddComponent<Animation>();
			var waypoint = new GameObject("waypoint");
			oak = mob.AddComponent<NPCControl_oak>();
			oak.path = new[] { waypoint.transform };
		});
		Program.Frames(1);
		Assert.Equal(StateID.FollowingPath, Current(oak));
		// From FollowingPath, LostPlayer has no mapping and changes nothing. Hit leads to
		// Suffering, and SawPlayer from Suffering leads back to FollowingPath.
		oak.SetTransition(Transition.LostPlayer);
		Assert.Equal(StateID.FollowingPath, Current(oak));
		oak.SetTransition(Transition.Hit);
		Assert.Equal(StateID.Suffering, Current(oak));
		oak.SetTransition(Transition.SawPlayer);
		Assert.Equal(StateID.FollowingPath, Current(oak));
	}
}
