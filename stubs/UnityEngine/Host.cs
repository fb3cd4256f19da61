// Stand-in for the Unity engine (a host that is not rebuilt): the small driver that the host's
// side (the example, the tests) uses. It runs frames on simulated time, calls the scripts'
// messages by name, runs coroutines, sends clicks, keys, collisions and triggers, loads levels
// with the builders the host registers, and keeps the record of what was played and shown.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Host
	{
		public const double FrameTime = 0.05;

		internal static readonly List<GameObject> scene = new List<GameObject>();
		internal static readonly List<Object> destroyAtEndOfFrame = new List<Object>();
		internal static readonly List<Tuple<Object, double>> destroyLater = new List<Tuple<Object, double>>();
		static readonly List<Routine> routines = new List<Routine>();
		internal static Tuple<float, float> click;
		internal static KeyCode? keyDown, keyNext;
		internal static string pendingLevel;
		static int frame;

		/// Simulated seconds since the host started.
		public static double Time { get; private set; }
		/// What each level holds, built the way the editor's scene file would load it.
		public static readonly Dictionary<string, Action> Levels = new Dictionary<string, Action>();
		public static readonly List<string> Sounds = new List<string>();
		public static readonly List<string> LevelsLoaded = new List<string>();
		public static int Vibrations;
		public static bool Quit;
		/// What the last GUI pass drew.
		public static readonly List<Drawn> Drawn = new List<Drawn>();

		public static IEnumerable<GameObject> Scene { get { return scene; } }

		class Routine
		{
			public MonoBehaviour owner;
			public IEnumerator steps;
			public double wakeAt;
			public int notBefore;
		}

		/// Back to an empty world with an empty record.
		public static void Reset()
		{
			foreach (var list in new IList[] { scene, destroyAtEndOfFrame, destroyLater, routines, Sounds, LevelsLoaded, Drawn }) list.Clear();
			Levels.Clear();
			click = null;
			keyDown = keyNext = null;
			pendingLevel = null;
			Vibrations = frame = 0;
			Time = 0;
			Quit = false;
		}

		/// A template object (a prefab): not in the scene, only cloned by Instantiate.
		public static GameObject Prefab(string name) { return new GameObject(name, false); }

		internal static void Add(GameObject o)
		{
			o.inScene = true;
			scene.Add(o);
		}

		/// Unloads the scene but for what was kept with DontDestroyOnLoad, then builds the level,
		/// if the host has it, and wakes what it holds.
		public static void Load(string level)
		{
			foreach (GameObject o in scene.Where(o => !o.kept).ToList()) Remove(o);
			LevelsLoaded.Add(level);
			Action build;
			if (Levels.TryGetValue(level, out build)) build();
			foreach (GameObject o in scene.ToList()) Awaken(o);
		}

		internal static void Awaken(GameObject o)
		{
			if (!o.active || !o.inScene) return;
			foreach (MonoBehaviour b in o.components.OfType<MonoBehaviour>().ToList())
				if (!b.awoken)
				{
					b.awoken = true;
					Send(b, "Awake");
				}
		}

		static bool Live(MonoBehaviour b) { return b != null && b.gameObject.inScene && b.gameObject.active; }

		/// One frame: Start where due, Update, the coroutines that are due, one GUI pass, then the
		/// destroys and the level load that the frame asked for.
		public static void Frame()
		{
			frame++;
			Time += FrameTime;
			keyDown = keyNext;
			keyNext = null;
			foreach (GameObject o in scene.ToList()) Awaken(o);
			List<MonoBehaviour> behaviours = scene.Where(o => o.active).SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();
			foreach (MonoBehaviour b in behaviours)
				if (Live(b) && !b.started)
				{
					b.started = true;
					Send(b, "Start");
				}
			foreach (MonoBehaviour b in behaviours)
				if (Live(b)) Send(b, "Update");
			foreach (Routine r in routines.ToList())
				if (frame >= r.notBefore && Time >= r.wakeAt - 1e-9) Step(r);
			Drawn.Clear();
			foreach (MonoBehaviour b in behaviours)
				if (Live(b)) Send(b, "OnGUI");
			click = null;
			keyDown = null;
			foreach (var later in destroyLater.Where(d => d.Item2 <= Time + 1e-9).ToList())
			{
				destroyLater.Remove(later);
				destroyAtEndOfFrame.Add(later.Item1);
			}
			foreach (Object o in destroyAtEndOfFrame.ToList())
			{
				if (o is GameObject) Remove((GameObject)o);
				else if ((object)o != null) { o.destroyed = true; ((Component)o).gameObject.components.Remove((Component)o); }
			}
			destroyAtEndOfFrame.Clear();
			if (pendingLevel != null)
			{
				string level = pendingLevel;
				pendingLevel = null;
				Load(level);
			}
		}

		static void Remove(GameObject o)
		{
			o.destroyed = true;
			o.inScene = false;
			scene.Remove(o);
		}

		/// Frames until that many simulated seconds have passed.
		public static void Wait(double seconds)
		{
			double end = Time + seconds;
			while (Time < end - 1e-9) Frame();
		}

		/// A click at a point of the screen, seen by the next GUI pass.
		public static void Click(float x, float y) { click = Tuple.Create(x, y); }

		/// Clicks the middle of the on-screen part of the button last drawn with that style; false
		/// when no such button is drawn.
		public static bool ClickButton(string style)
		{
			Drawn button = Drawn.LastOrDefault(d => d.style == style);
			if (button == null) return false;
			Rect r = button.rect;
			float left = Math.Max(r.x, 0), right = Math.Min(r.x + r.width, Screen.width);
			float top = Math.Max(r.y, 0), bottom = Math.Min(r.y + r.height, Screen.height);
			Click((left + right) / 2, (top + bottom) / 2);
			return true;
		}

		/// A key pressed for the next frame.
		public static void PressKey(KeyCode key) { keyNext = key; }

		/// What the physics engine would report: the two objects touch at a point, and the scripts of
		/// both get OnCollisionEnter with the other object.
		public static void Collide(GameObject a, GameObject b, Vector3 point, Vector3 normal)
		{
			var contacts = new[] { new ContactPoint { point = point, normal = normal } };
			Send(a, "OnCollisionEnter", new Collision { gameObject = b, contacts = contacts });
			Send(b, "OnCollisionEnter", new Collision { gameObject = a, contacts = contacts });
		}

		/// The receiver's collider enters the other object's trigger.
		public static void Trigger(GameObject receiver, GameObject other)
		{
			Send(receiver, "OnTriggerEnter", other.GetComponent<Collider>());
		}

		static void Send(GameObject o, string message, object argument)
		{
			if (!o.active || !o.inScene) return;
			foreach (MonoBehaviour b in o.components.OfType<MonoBehaviour>().ToList()) Send(b, message, argument);
		}

		/// Calls the message by name, whatever its access; one that returns IEnumerator runs as a
		/// coroutine. An exception is written out and the frame goes on, as in the engine.
		static void Send(MonoBehaviour b, string message, params object[] arguments)
		{
			MethodInfo method = b.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (method == null) return;
			object result = null;
			try { result = method.Invoke(b, method.GetParameters().Length == 0 ? null : arguments); }
			catch (TargetInvocationException e) { Console.Error.WriteLine(b.GetType().Name + "." + message + ": " + e.InnerException); }
			if (result is IEnumerator) Run(b, (IEnumerator)result);
		}

		internal static void Run(MonoBehaviour owner, IEnumerator steps)
		{
			var r = new Routine { owner = owner, steps = steps };
			routines.Add(r);
			Step(r);
		}

		/// Runs a coroutine to its next yield; it stops once its object is destroyed.
		static void Step(Routine r)
		{
			bool more = false;
			if (r.owner != null)
			{
				try { more = r.steps.MoveNext(); }
				catch (Exception e) { Console.Error.WriteLine(r.owner.GetType().Name + " coroutine: " + e); }
			}
			if (!more) { routines.Remove(r); return; }
			var wait = r.steps.Current as WaitForSeconds;
			r.wakeAt = Time + (wait == null ? 0 : wait.seconds);
			r.notBefore = frame + 1;
		}
	}
}
