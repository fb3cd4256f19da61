// One short test for each thing the player does, on the levels as the example builds them,
// played as a player would: shoot, touch, click, key, wait.
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Plays each level through the Player and Host helpers and checks scene objects, sounds,
/// vibrations, drawn GUI items and loaded levels. Unity's overloaded == treats destroyed objects as
/// null, so the tests compare with == null rather than Assert.Null.
/// </summary>
public class PlayTests
{
	internal static GameObject Find(string name) { return GameObject.Find(name); }
	internal static bool OnScreen(string style) { return Host.Drawn.Any(d => d.style == style); }
	/// <summary>
	/// Shine names its 48 bulbs with a two-digit suffix, so i = 7 gives "bulb07". Every other level
	/// uses the lamp list from Levels.
	/// </summary>
	internal static string[] Bulbs(string level) { return level == "Shine" ? Enumerable.Range(1, 48).Select(i => "bulb" + i.ToString("00")).ToArray() : Levels.Lamps; }
	/// <summary>
	/// Shine keeps its life count on the camera's spawnFruit. Other levels keep it on the
	/// GameLogic_script of "game logic".
	/// </summary>
	internal static int Lives(string level) { return level == "Shine" ? Find("camera").GetComponent<spawnFruit>().lifeLine : Find("game logic").GetComponent<GameLogic_script>().lifeLine; }
	/// <summary>
	/// The Machine level keeps lifeLine in a non-public instance field of gameLogic, so it is read
	/// through reflection.
	/// </summary>
	static int MachineLives() { return (int)typeof(gameLogic).GetField("lifeLine", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(Find("camera").GetComponent<gameLogic>()); }

	[Theory, InlineData("Shine", "camera"), InlineData("AWE", "VR camera")]
	public void ThrowAFruit(string level, string thrower)
	{
		// The second Start argument is false here. RuleTests passes true to exercise the active AR
		// camera.
		Player.Start(level, false);
		Assert.True(Player.Click("shoot"));
		GameObject fruit = GameObject.FindWithTag("fruit");
		Assert.Equal("throw", Host.Sounds.Single());
		// The fruit appears at the thrower's position, which is the plain camera in Shine and the
		// VR camera in AWE.
		Assert.Equal(Find(thrower).transform.position, fruit.transform.position);
		// These waits bracket the fruit's lifetime: it still exists at 3.9 s and is gone by 4.1 s.
		Player.Wait(3.9);
		Assert.True(fruit != null);
		Player.Wait(0.2);
		Assert.True(fruit == null);
	}

	[Theory, InlineData("Shine", "bulb01"), InlineData("AWE", "lamp04Gender")]
	public void LightABulb(string level, string bulb)
	{
		Player.Start(level, false);
		// Shoot returns null when the shot went through and a message string when it could not be
		// made.
		Assert.Null(Player.Shoot(bulb));
		healthDan lamp = Find(bulb).GetComponent<healthDan>();
		Assert.True(lamp.ActivateBulb);
		Assert.Equal(1, lamp.points);
		Assert.EndsWith(" lit", lamp.renderer.material.name);
		// Exactly one burst clone must exist, and it sits on the lamp that was hit.
		Assert.Equal(lamp.transform.position, Host.Scene.Single(o => o.name == "burst(Clone)").transform.position);
		Assert.Contains("lamp hit", Host.Sounds);
		// The fruit is removed as soon as it hits a bulb.
		Assert.True(GameObject.FindWithTag("fruit") == null);
	}

	[Theory, InlineData("Shine"), InlineData("AWE")]
	public void HitAWire(string level)
	{
		Player.Start(level, false);
		Assert.Null(Player.Shoot("wire1"));
		Assert.Equal(new[] { "throw", "wire hit" }, Host.Sounds);
		Assert.Equal(1, Host.Vibrations);
		// Lives start at 6, as the restart check below shows, so one wire hit leaves 5, with one
		// life icon drawn per life.
		Assert.Equal(5, Lives(level));
		Assert.Equal(5, Host.Drawn.Count(d => d.texture == "life"));
		GameObject fruit = GameObject.FindWithTag("fruit");
		Player.Wait(5);
		Assert.True(fruit == null);
	}

	[Theory, InlineData("Shine"), InlineData("AWE")]
	public void WinALevel(string level)
	{
		Player.Start(level, false);
		foreach (string bulb in Bulbs(level)) Player.Shoot(bulb);
		// This short wait gives the win check time to run after the last bulb is lit.
		Player.Wait(0.1);
		Assert.True(Find("health").GetComponent<healthCounter>().allBulbsActive);
		Assert.Contains("winning message", Host.Sounds);
		Assert.Contains("winning sound", Host.Sounds);
		Assert.False(OnScreen("shoot"));
		Assert.True(Player.Click("home"));
		Assert.Equal("Vuforia-2-AboutScreen", Host.LevelsLoaded.Last());
	}

	[Theory, InlineData("Shine", false), InlineData("AWE", false), InlineData("AWE", true)]
	public void FailAndRestartALevel(string level, bool noArCameraInInspector)
	{
		Player.Start(level, false);
		// Clearing cameraPositionAR covers the case where no AR camera is assigned in the
		// inspector.
		if (noArCameraInInspector) Find("game logic").GetComponent<GameLogic_script>().cameraPositionAR = null;
		// Seven wire hits take 6 lives to -1, because a throw is still allowed at zero lives.
		for (int i = 0; i < 7; i++) Player.Shoot("wire1");
		Assert.Equal(-1, Lives(level));
		Assert.Equal("end", Host.Sounds.Last());
		// Once the game is over the shoot button is no longer drawn, so Shoot reports that instead
		// of firing.
		Assert.Equal("no shoot button on the screen", Player.Shoot("wire1"));
		Assert.True(Player.Click("restart"));
		Assert.Equal(level, Host.LevelsLoaded.Last());
		Assert.Equal(6, Lives(level));
		Assert.True(OnScreen("shoot"));
		// Restarting must not play the end sound a second time.
		Assert.Equal(1, Host.Sounds.Count(s => s == "end"));
	}

	[Fact]
	public void GoHomeFromShine()
	{
		Player.Start("Shine", false);
		Assert.True(Player.Click("home"));
		Assert.Equal("Vuforia-2-AboutScreen", Host.LevelsLoaded.Last());
	}

	[Fact]
	public void AweLampsStayLitTogether()
	{
		Player.Start("AWE", false);
		Player.Shoot("lamp04Gender");
		Player.Shoot("lamp05Gender");
		Animation clips = Find("hermaton20").animation;
		Assert.True(clips.IsPlaying("lamp04Gender") && clips.IsPlaying("lamp05Gender"));
		// Putting the two clips on different layers lets them play together instead of one
		// replacing the other.
		Assert.NotEqual(clips["lamp04Gender"].layer, clips["lamp05Gender"].layer);
		Assert.Equal(WrapMode.ClampForever, clips.wrapMode);
	}

	[Fact]
	public void LightAllMachineLampsAndWin()
	{
		Player.Start("Machine", false);
		foreach (string lamp in Levels.Lamps)
		{
			// The Machine level is played by touching lamps rather than throwing fruit.
			Assert.Null(Player.Touch(lamp));
			Assert.EndsWith(" lit", Find(lamp).renderer.material.name);
			Assert.True(Find("hermaton20").animation.IsPlaying(lamp));
			// Each lamp gets one second to play out before the next touch.
			Player.Wait(1);
		}
		// The winning message comes first, and the winning sound follows one second later.
		Assert.Equal("winning message", Host.Sounds.Last());
		Player.Wait(1);
		Assert.Equal("winning sound", Host.Sounds.Last());
		Assert.All(Levels.Lamps, lamp => Assert.True(Find("hermaton20").animation.IsPlaying(lamp)));
		Assert.True(Player.Click("play"));
		Assert.Equal("Vuforia-2-AboutScreen", Host.LevelsLoaded.Last());
	}

	[Fact]
	public void FourthBodyHitResetsTheMachine()
	{
		Player.Start("Machine", false);
		Player.Touch("lamp04Gender");
		// The first three body hits take the machine's lives from 3 to 0 without ending the game.
		for (int hit = 1; hit <= 3; hit++)
		{
			Player.Touch("body");
			Player.Wait(1);
		}
		Assert.Equal(3, Host.Vibrations);
		Assert.Equal(0, MachineLives());
		Assert.DoesNotContain("end", Host.Sounds);
		Assert.Equal("gender lit", Find("lamp04Gender").renderer.material.name);
		Player.Touch("body");
		Player.Wait(1);
		// The fourth hit plays "machine hit" then "end", restores 3 lives, unlights every lamp and
		// stops the lamp animation.
		Assert.Equal(new[] { "machine hit", "end" }, Host.Sounds.Skip(Host.Sounds.Count - 2));
		Assert.Equal(3, MachineLives());
		Assert.All(Levels.Lamps, lamp => Assert.EndsWith(" unlit", Find(lamp).renderer.material.name));
		Assert.False(Find("hermaton20").animation.IsPlaying("lamp04Gender"));
	}

	[Fact]
	public void LeaveTheMachineLevel()
	{
		Player.Start("Machine", false);
		Player.Touch("lamp04Gender");
		// Escape returns null from Key and sets Host.Quit.
		Assert.Null(Player.Key("Escape"));
		Assert.True(Host.Quit);
		// The lamp reference is taken before the level load so its material can be checked
		// afterwards.
		GameObject lamp = Find("lamp04Gender");
		Assert.True(Player.Click("home"));
		Assert.Equal("0", Host.LevelsLoaded.Last());
		Assert.Equal("gender unlit", lamp.renderer.material.name);
	}

	[Fact]
	public void MusicSurvivesLevelLoadsAndSoundsTheButtons()
	{
		Player.Start("Machine", false);
		GameObject music = Find("music");
		Player.Click("home");
		// The music object must be the same instance after the load, not a new copy.
		Assert.True(music != null && Find("music") == music);
		Assert.Equal("music", Host.Sounds.Last());
	}
}
