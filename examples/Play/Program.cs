// Starts a level and plays it on typed commands, one a line; after each it prints what the
// player would see and hear.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;

/// What a player does, as the example's commands and the tests drive the game.
public static class Player
{
	/// <summary>
	/// The host's state is static, and Reset also empties the level table that Register refills.
	/// The single Frame runs Start and a first OnGUI, so Host.Drawn holds buttons before any click.
	/// </summary>
	public static void Start(string level, bool arCamera)
	{
		Host.Reset();
		Levels.Register(arCamera);
		Host.Load(level);
		Host.Frame();
	}

	/// One frame; when it loads a level, one more, so that the new level is on the screen.
	static void Step()
	{
		// LevelsLoaded grows when the frame ended by loading a level. The new objects have not had
		// Start or OnGUI yet, so one more frame draws them.
		int loaded = Host.LevelsLoaded.Count;
		Host.Frame();
		if (Host.LevelsLoaded.Count > loaded) Host.Frame();
	}

	/// Presses the shoot button; the fruit thrown flies for a frame and hits the target.
	public static string Shoot(string target)
	{
		GameObject aim = GameObject.Find(target);
		if (aim == null) return "no object named " + target;
		// Comparing the count before and after the click shows whether a fruit was thrown. The
		// scene list appends, so the last fruit-tagged object is the newest one.
		int thrown = Host.Scene.Count(o => o.tag == "fruit");
		if (!Click("shoot")) return "no shoot button on the screen";
		if (Host.Scene.Count(o => o.tag == "fruit") == thrown) return "no fruit was thrown";
		GameObject fruit = Host.Scene.Last(o => o.tag == "fruit");
		// The fruit flies for one frame and then hits the target. The contact point is the
		// target's position and the normal is the fruit's backward direction, and the second Step
		// lets the scripts react.
		Step();
		Host.Collide(fruit, aim, aim.transform.position, fruit.transform.forward * -1);
		Step();
		return null;
	}

	/// The camera's collider enters the target.
	public static string Touch(string target)
	{
		GameObject aim = GameObject.Find(target);
		if (aim == null) return "no object named " + target;
		// The receiver is the first active object tagged MainCamera.
		Host.Trigger(GameObject.FindWithTag("MainCamera"), aim);
		Step();
		return null;
	}

	public static bool Click(string style)
	{
		// ClickButton reads the previous GUI pass, and the click is consumed by the OnGUI pass of
		// the frame that Step runs.
		if (!Host.ClickButton(style)) return false;
		Step();
		return true;
	}

	public static string Key(string name)
	{
		KeyCode key;
		// The key counts as down only during the next frame, which Step runs.
		if (!Enum.TryParse(name, out key)) return "no key named " + name;
		Host.PressKey(key);
		Step();
		return null;
	}

	/// <summary>
	/// This runs whole 0.05-second frames without Step's extra frame after a load; for example,
	/// "wait 1" runs 20 frames.
	/// </summary>
	public static void Wait(double seconds) { Host.Wait(seconds); }
}

static class Program
{
	/// <summary>
	/// These record how much of each growing Host record Show has already printed, so each Show
	/// prints only what is new.
	/// </summary>
	static int soundsSeen, levelsSeen, vibrationsSeen;
	static bool quitSeen;
	/// <summary>
	/// Bursts can leave the scene, so they are remembered by reference; a count could not tell new
	/// bursts from old ones.
	/// </summary>
	static readonly HashSet<GameObject> burstsSeen = new HashSet<GameObject>();

	static int Main(string[] args)
	{
		// A missing level becomes the empty string, which fails the check below. The camera choice
		// is passed to Register, but only AWE uses it.
		string level = args.Length > 0 ? args[0] : "";
		string camera = args.Length > 1 ? args[1] : "VR";
		if (!new[] { "Shine", "AWE", "Machine" }.Contains(level) || (camera != "VR" && camera != "AR"))
		{
			Console.Error.WriteLine("usage: dotnet run --project examples/Play -- Shine|AWE|Machine [VR|AR]");
			return 2;
		}
		Player.Start(level, camera == "AR");
		Console.WriteLine("level " + level + (level == "AWE" ? ", " + camera + " camera" : "") + "; commands: shoot <object>, touch <object>, click <style>, key <KeyCode>, wait <seconds>");
		Show();
		string line;
		while ((line = Console.ReadLine()) != null)
		{
			// Empty parts are dropped, so "shoot  bulb01" gives two words. Blank lines are
			// skipped, and any words after the second are ignored.
			string[] words = line.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
			if (words.Length == 0) continue;
			// When input is redirected the command is echoed, so the transcript shows what was
			// typed.
			if (Console.IsInputRedirected) Console.WriteLine("> " + line);
			string argument = words.Length > 1 ? words[1] : "";
			string error = null;
			double seconds;
			switch (words[0])
			{
				case "shoot": error = Player.Shoot(argument); break;
				case "touch": error = Player.Touch(argument); break;
				case "click": if (!Player.Click(argument)) error = "no button with style \"" + argument + "\" on the screen"; break;
				case "key": error = Player.Key(argument); break;
				case "wait":
					// Parsing uses the invariant culture, so "0.5" means half a second whatever
					// the machine's locale.
					if (double.TryParse(argument, NumberStyles.Float, CultureInfo.InvariantCulture, out seconds)) Player.Wait(seconds);
					else error = "wait takes a number of seconds";
					break;
				default: error = "unknown command " + words[0] + " (shoot, touch, click, key, wait)"; break;
			}
			// After an error nothing is shown. Anything the failed command caused, such as sounds
			// from a click that threw no fruit, prints with the next Show.
			if (error != null) Console.WriteLine(error);
			else Show();
		}
		return 0;
	}

	/// What the player sees and hears now: what happened since the last command, then the screen.
	static void Show()
	{
		// For example, with 3 sounds seen and 5 recorded, only the last 2 are printed.
		if (Host.Sounds.Count > soundsSeen) Console.WriteLine("  sounds: " + string.Join(", ", Host.Sounds.Skip(soundsSeen)));
		soundsSeen = Host.Sounds.Count;
		// Vibrations is a count, so several vibrations since the last Show still print one line.
		if (Host.Vibrations > vibrationsSeen) Console.WriteLine("  the phone vibrates");
		vibrationsSeen = Host.Vibrations;
		// Add returns false for a burst already printed, so each burst is printed once.
		foreach (GameObject burst in Host.Scene.Where(o => o.name == "burst(Clone)" && burstsSeen.Add(o)))
			Console.WriteLine("  burst at " + burst.transform.position);
		foreach (string level in Host.LevelsLoaded.Skip(levelsSeen)) Console.WriteLine("  level loaded: " + level);
		levelsSeen = Host.LevelsLoaded.Count;
		if (Host.Quit && !quitSeen) Console.WriteLine("  the application quits");
		quitSeen = Host.Quit;
		// Drawn holds only the last GUI pass, so this shows the current screen. Entries without a
		// style are textures.
		Console.WriteLine("  screen: buttons [" + string.Join(", ", Host.Drawn.Where(d => d.style != null).Select(d => d.style)) + "], "
			+ Host.Drawn.Count(d => d.texture == "life") + " life icons, " + Host.Scene.Count(o => o.tag == "fruit") + " fruit in the air");
		// Any object with a Renderer counts as a lamp, lit when its material name ends in " lit".
		List<GameObject> lamps = Host.Scene.Where(o => o.renderer != null).ToList();
		List<string> lit = lamps.Where(o => o.renderer.material.name.EndsWith(" lit")).Select(o => o.name).ToList();
		if (lamps.Count > 0) Console.WriteLine("  lit " + lit.Count + "/" + lamps.Count + (lit.Count > 0 ? ": " + string.Join(" ", lit) : ""));
		GameObject machine = GameObject.Find("hermaton20");
		if (machine == null) return;
		// Each clip name from Lamps is tested with IsPlaying. The wrap mode is printed only when
		// something plays.
		List<string> playing = Levels.Lamps.Where(machine.animation.IsPlaying).ToList();
		Console.WriteLine("  machine plays: " + (playing.Count == 0 ? "nothing" : string.Join(" ", playing) + " (" + machine.animation.wrapMode + ")"));
	}
}
