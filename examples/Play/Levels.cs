// The three levels' scenes, built in code as the editor's scene files would hold them: objects
// with their names and tags, the game's scripts with their inspector values, fruit and burst
// templates, and blank placeholders (named clips, textures, materials, a skin) for art and sound.
using System;
using System.Linq;
using UnityEngine;

/// <summary>
/// Every builder creates its objects directly in the scene with new GameObject. It must therefore
/// run inside Host.Load, after the old scene is unloaded and before the new objects are awakened.
/// </summary>
public static class Levels
{
	/// <summary>
	/// These are the machine's 14 lamps in row order. Hermaton gives each name both an animation
	/// clip and a lamp object, Program.Show checks the clips by these names, and the suffix picks a
	/// lamp's unlit material in Machine.
	/// </summary>
	public static readonly string[] Lamps = {
		"lamp04Gender", "lamp05Gender", "lamp06Gender", "lamp07Gender",
		"lamp08Polarity", "lamp09Polarity", "lamp10Polarity", "lamp11Polarity", "lamp12Polarity", "lamp13Polarity",
		"lamp14Rhythm", "lamp15Rhythm", "lamp16Rhythm", "lamp17Rhythm" };

	/// Registers each level's builder, so that Application.LoadLevel of its name builds it again.
	public static void Register(bool arCamera)
	{
		Host.Levels["Shine"] = Shine;
		// The lambda captures arCamera, so a later Application.LoadLevel("AWE") rebuilds the level
		// with the camera chosen at Start.
		Host.Levels["AWE"] = () => AWE(arCamera);
		Host.Levels["Machine"] = Machine;
	}

	/// <summary>
	/// Placeholders carry only a name, because the stubs record a played clip by its name and
	/// Program.Show reads material names. Two calls with the same name give two distinct objects,
	/// which the stubs' == tells apart.
	/// </summary>
	static AudioClip Sound(string name) { return new AudioClip { name = name }; }
	static Material Look(string name) { return new Material { name = name }; }

	static GUISkin Skin()
	{
		// GetStyle finds a style by name among these four and returns null for any other name.
		return new GUISkin { name = "skin", customStyles = new[] { "home", "restart", "shoot", "play" }.Select(n => new GUIStyle { name = n }).ToArray() };
	}

	/// <summary>
	/// The public constructor puts the object in the scene at once. Host.Trigger passes this
	/// Collider to OnTriggerEnter.
	/// </summary>
	static GameObject Thing(string name, string tag, Vector3 position)
	{
		var thing = new GameObject(name) { tag = tag };
		thing.transform.position = position;
		thing.AddComponent<Collider>();
		return thing;
	}

	static void Music()
	{
		// AudioSource.Play records its object's name, so a Play on this source shows up as "music"
		// in the sounds.
		var player = new GameObject("music");
		player.AddComponent<AudioSource>();
		player.AddComponent<music>();
	}

	static void Wires()
	{
		// Both sit at z 10 like the lamps, as targets for "shoot wire1" and "shoot wire2".
		Thing("wire1", "Wire", new Vector3(-2, 1, 10));
		Thing("wire2", "Wire", new Vector3(9, 1, 10));
	}

	static GameObject Lamp(string name, Vector3 position, Material unlit, bool counted)
	{
		// Program.Show counts a lamp as lit when its material name ends in " lit". "bulb unlit"
		// ends in "nlit", so it counts as unlit.
		GameObject lamp = Thing(name, "Bulb", position);
		lamp.AddComponent<Renderer>().material = unlit;
		// Shine and AWE pass true here; Machine passes false, so its lamps get no healthDan.
		if (counted) lamp.AddComponent<healthDan>();
		return lamp;
	}

	/// The machine, with an animation clip for each of its 14 lamps, and the lamps in a row.
	static GameObject[] Hermaton(Func<string, Material> unlit, bool counted)
	{
		// AddClip makes a new state with playing false, so every clip starts stopped. Program.Show
		// finds this object by the name hermaton20.
		var clips = new GameObject("hermaton20").AddComponent<Animation>();
		foreach (string lamp in Lamps) clips.AddClip(lamp);
		// Lamp i sits at x = i - 6.5 and height 2, so the row runs from lamp04Gender at -6.5 (i 0)
		// to lamp17Rhythm at 6.5 (i 13). The unlit delegate is called once per lamp with that
		// lamp's name.
		return Lamps.Select((lamp, i) => Lamp(lamp, new Vector3(i - 6.5f, 2, 10), unlit(lamp), counted)).ToArray();
	}

	/// <summary>
	/// The burst is a prefab and not in the scene. Instantiate names each copy "burst(Clone)", the
	/// name Program.Show looks for.
	/// </summary>
	static Transform Burst() { return Host.Prefab("burst").transform; }

	/// <summary>
	/// Instantiate of a component returns the matching component of the clone. Cloning this
	/// Rigidbody therefore yields the new fruit's own Rigidbody.
	/// </summary>
	static Rigidbody Fruit(GameObject template)
	{
		template.AddComponent<Collider>();
		return template.AddComponent<Rigidbody>();
	}

	public static void Shine()
	{
		Music();
		// This makes an 8 by 6 grid: bulb i sits at column i % 8 and row i / 8. For example, i 10
		// becomes bulb11 at (2, 1, 10), and every bulb gets its own "bulb unlit" material.
		GameObject[] bulbs = Enumerable.Range(0, 48).Select(i => Lamp("bulb" + (i + 1).ToString("00"), new Vector3(i % 8, i / 8, 10), Look("bulb unlit"), true)).ToArray();
		Wires();
		// This object is also handed to the thrower as health, so both scripts reach the same
		// healthCounter.
		var counter = new GameObject("health").AddComponent<healthCounter>();
		counter.Shine_Level = true;
		counter.bulbs = bulbs;
		var camera = new GameObject("camera") { tag = "MainCamera" };
		camera.AddComponent<Camera>();
		camera.AddComponent<AudioSource>();
		GameObject fruit = Host.Prefab("fruit");
		// The hit script sits on the template, and CloneFor copies fields by reference. Every
		// thrown fruit therefore shares the sounds, burst and material set here.
		var hit = fruit.AddComponent<FruitcollisionDetection>();
		hit.impactSiteSound = Sound("wire hit");
		hit.impactLampSound = Sound("lamp hit");
		hit.explosionPrefab = Burst();
		hit.BulbMaterial = Look("bulb lit");
		hit.game = camera.camera;
		var thrower = camera.AddComponent<spawnFruit>();
		thrower.fruit = Fruit(fruit);
		thrower.health = counter.gameObject;
		// This is the same string Register uses as this level's key.
		thrower.SceneName = "Shine";
		thrower.TargetImage = new Texture { name = "target" };
		thrower.throwSound = Sound("throw");
		thrower.endSound = Sound("end");
		thrower.winningSound = Sound("winning sound");
		thrower.winningMessage = Sound("winning message");
		thrower.customSkin = Skin();
		// Program.Show counts textures named "life" as life icons.
		thrower.lifeImage = new[] { new Texture2D { name = "life" } };
	}

	public static void AWE(bool arCamera)
	{
		Music();
		// The delegate makes a separate "lamp unlit" material for each lamp.
		GameObject[] lamps = Hermaton(lamp => Look("lamp unlit"), true);
		Wires();
		var counter = new GameObject("health").AddComponent<healthCounter>();
		counter.AWE_Level = true;
		counter.bulb_AWE = lamps;
		// Only one of the two cameras is active. Find, FindWithTag and the host's messages skip
		// inactive objects, but the thrower holds both cameras directly.
		var vr = new GameObject("VR camera") { tag = "VRCamera", active = !arCamera };
		vr.transform.position = new Vector3(0, 1.6f, 0);
		vr.AddComponent<Camera>();
		var ar = new GameObject("AR camera") { tag = "ARCamera", active = arCamera };
		ar.transform.position = new Vector3(0, 1.2f, -3);
		ar.AddComponent<Camera>();
		// Unlike in Shine, the thrower here sits on an object without a Camera, and hit.game is
		// that GameObject.
		var logic = new GameObject("game logic");
		logic.AddComponent<AudioSource>();
		GameObject fruit = Host.Prefab("fruit");
		var hit = fruit.AddComponent<FruitCollision_AWE>();
		hit.impactSiteSound = Sound("wire hit");
		hit.impactLampSound = Sound("lamp hit");
		hit.explosionPrefab = Burst();
		hit.BulbMaterial = Look("lamp lit");
		hit.game = logic;
		var thrower = logic.AddComponent<GameLogic_script>();
		thrower.fruit = Fruit(fruit);
		thrower.health = counter.gameObject;
		thrower.SceneName = "AWE";
		thrower.TargetImage = new Texture { name = "target" };
		thrower.throwSound = Sound("throw");
		thrower.endSound = Sound("end");
		thrower.winningSound = Sound("winning sound");
		thrower.winningMessage = Sound("winning message");
		thrower.cameraPositionVR = vr.camera;
		thrower.cameraPositionAR = ar.camera;
		thrower.customSkin = Skin();
		thrower.lifeImage = new[] { new Texture2D { name = "life" } };
	}

	public static void Machine()
	{
		Music();
		// Player.Touch finds this object by its MainCamera tag and sends OnTriggerEnter to its
		// scripts.
		var camera = new GameObject("camera") { tag = "MainCamera" };
		camera.AddComponent<Camera>();
		camera.AddComponent<Collider>();
		var logic = camera.AddComponent<gameLogic>();
		logic.impactLamp = Sound("lamp hit");
		logic.impactMachine = Sound("machine hit");
		logic.endSound = Sound("end");
		logic.winningSound = Sound("winning sound");
		logic.winningMessage = Sound("winning message");
		// The fields ending in 01 hold the unlit materials, and the lamps below get those.
		logic.materialGender = Look("gender lit");
		logic.materialGender01 = Look("gender unlit");
		logic.materialPolarity = Look("polarity lit");
		logic.materialPolarity01 = Look("polarity unlit");
		logic.materialRhythm = Look("rhythm lit");
		logic.materialRhythm01 = Look("rhythm unlit");
		logic.customSkin = Skin();
		// The delegate reads logic's fields while Hermaton runs, so those fields must already be
		// set. A lamp ending in Gender gets "gender unlit", one ending in Polarity gets "polarity
		// unlit", and all others get "rhythm unlit", one shared object per group.
		Hermaton(lamp => lamp.EndsWith("Gender") ? logic.materialGender01 : lamp.EndsWith("Polarity") ? logic.materialPolarity01 : logic.materialRhythm01, false);
		// This target sits at the centre of the lamp row, below it at height 0.
		Thing("body", "machineBody", new Vector3(0, 0, 10));
	}
}
