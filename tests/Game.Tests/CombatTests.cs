using System.Linq;
using UnityEngine;
using Xunit;

public class CombatTests : Play
{
	/// <summary>The dungeon that a gate adds to MainGame.</summary>
	void Dungeon(string level) { Application.LoadLevelAdditive(level); Do("frames 2"); }

	/// <summary>Runs frames until the condition holds (at most n); whether it did.</summary>
	bool Until(System.Func<bool> done, int n = 400) { for (int i = 0; i < n; i++) { if (done()) return true; Do("frames 1"); } return done(); }

	[Theory]
	[InlineData("Dengeon_Morina", "Helium")]
	[InlineData("Dengeon_Morina", "Ore")]
	[InlineData("Dengeon_Morina", "Deker")]
	[InlineData("Dengeon_Morina", "Kelter")]
	[InlineData("Dengeon_Moel", "Bet")]
	[InlineData("Dengeon_Moel", "botdari")]
	[InlineData("Dengeon_Moel", "MobA")]
	[InlineData("Dengeon_Moel", "moi")]
	public void EachFamilySeesChasesAndHitsThePlayer(string level, string name)
	{
		Enter();
		Dungeon(level);
		Do("move Player " + name + "Path0");
		Assert.True(Until(() => Drawn("BgDamageEff")));
		Assert.True(Health.health < Health.maxHealth);
	}
}
