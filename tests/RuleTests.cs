// The rules and branches that play rests on, where a fault would really show.
using System.Linq;
using UnityEngine;
using Xunit;

public class RuleTests
{
	/// <summary>
	/// Covers the boundary where lives reach exactly zero.
	/// </summary>
	[Theory, InlineData("Shine"), InlineData("AWE")]
	public void ThrowingIsAllowedAtZeroLivesNotBelow(string level)
	{
		Player.Start(level, false);
		// Six wire hits take 6 lives to 0. A throw at 0 still succeeds, but after it the shoot
		// button is gone.
		for (int i = 0; i < 6; i++) Player.Shoot("wire1");
		Assert.Equal(0, PlayTests.Lives(level));
		Assert.Null(Player.Shoot("wire2"));
		Assert.Equal("no shoot button on the screen", Player.Shoot("wire2"));
	}

	[Theory, InlineData("Shine"), InlineData("AWE")]
	public void OneUnlitBulbIsNoWin(string level)
	{
		Player.Start(level, false);
		string[] bulbs = PlayTests.Bulbs(level);
		// This lights every bulb except the last one.
		foreach (string bulb in bulbs.Take(bulbs.Length - 1)) Player.Shoot(bulb);
		// A full second passes, longer than the 0.1 s the win check needs in PlayTests, and still
		// there is no win.
		Player.Wait(1);
		Assert.False(PlayTests.Find("health").GetComponent<healthCounter>().allBulbsActive);
		Assert.DoesNotContain("winning message", Host.Sounds);
		Assert.True(PlayTests.OnScreen("shoot"));
	}

	[Fact]
	public void AweFruitLeavesFromTheArCameraWhenItIsActive()
	{
		// With the second argument true, the fruit's starting point moves from the VR camera to
		// the AR camera.
		Player.Start("AWE", true);
		Player.Click("shoot");
		Assert.Equal(PlayTests.Find("AR camera").transform.position, GameObject.FindWithTag("fruit").transform.position);
	}
}
