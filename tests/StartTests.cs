/*
 * Starts a new game, checks that the Logo scene draws both logo textures, then waits for the
 * stable scene to open.
 */
using UnityEngine;
using Xunit;

public class StartTests
{
	[Fact]
	public void LogoShowsThenOpensTheStable()
	{
		GameHarness.NewGame(false);
		Player.Frame();
		Assert.Equal("Logo", Player.Scene);
		Assert.True(GameHarness.Shows("texture Logo2"));
		Assert.True(GameHarness.Shows("texture icon_512x512"));
		GameHarness.RunUntil(() => Player.Scene == "HorseInfo", 20);
		Assert.Empty(Player.Errors);
	}
}
