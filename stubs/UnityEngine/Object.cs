// Stand-in for the Unity engine (a host that is not rebuilt): objects, components and their
// lifetime, with only the members the game's scripts call. No rendering and no physics.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		string objectName;
		internal bool destroyed;

		public virtual string name { get { return objectName; } set { objectName = value; } }

		internal virtual bool IsGone { get { return destroyed; } }

		static bool IsNull(Object o) { return (object)o == null || o.IsGone; }

		public static bool operator ==(Object a, Object b) { return IsNull(a) ? IsNull(b) : !IsNull(b) && ReferenceEquals(a, b); }
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public override bool Equals(object other) { return other is Object o ? this == o : other == null && IsNull(this); }
		public override int GetHashCode() { return base.GetHashCode(); }

		internal static GameObject Owner(Object o) { return o as GameObject ?? ((Component)o).gameObject; }

		/// Clones the whole object, with copies of its components, into the scene at the given place,
		/// and returns the clone of what it was given.
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			GameObject source = Owner(original);
			var copy = new GameObject(source.name + "(Clone)") { tag = source.tag, active = source.active };
			copy.components.Clear();
			foreach (Component c in source.components)
				copy.components.Add(c.CloneFor(copy));
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			Host.Awaken(copy);
			return original is GameObject ? copy : copy.components[source.components.IndexOf((Component)original)];
		}

		public static void Destroy(Object obj) { Host.destroyAtEndOfFrame.Add(obj); }
		public static void Destroy(Object obj, float t) { Host.destroyLater.Add(Tuple.Create(obj, Host.Time + t)); }
		public static void DontDestroyOnLoad(Object target) { Owner(target).kept = true; }
	}

	public class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool inScene, kept;

		public string tag { get; set; } = "Untagged";
		public bool active { get; set; } = true;

		/// A new object is in the scene; the host's templates (prefabs) come from Host.Prefab.
		public GameObject(string name) : this(name, true) { }

		internal GameObject(string name, bool inScene)
		{
			this.name = name;
			AddComponent<Transform>();
			if (inScene) Host.Add(this);
		}

		public static GameObject Find(string name) { return Host.scene.FirstOrDefault(o => o.active && o.name == name); }
		public static GameObject FindWithTag(string tag) { return Host.scene.FirstOrDefault(o => o.active && o.tag == tag); }

		public T AddComponent<T>() where T : Component, new()
		{
			var c = new T { gameObject = this };
			components.Add(c);
			return c;
		}

		public Component GetComponent(Type type) { return components.FirstOrDefault(type.IsInstanceOfType); }
		public T GetComponent<T>() where T : Component { return (T)GetComponent(typeof(T)); }

		public Transform transform { get { return GetComponent<Transform>(); } }
		public Animation animation { get { return GetComponent<Animation>(); } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public Camera camera { get { return GetComponent<Camera>(); } }
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		internal override bool IsGone { get { return destroyed || gameObject.destroyed; } }

		public Transform transform { get { return gameObject.transform; } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
		public Renderer renderer { get { return gameObject.renderer; } }
		/// Unity 4's flag on a component is its object's active flag.
		public bool active { get { return gameObject.active; } }

		public Component GetComponent(Type type) { return gameObject.GetComponent(type); }
		public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }

		/// Fields copied, references to other objects kept.
		internal virtual Component CloneFor(GameObject owner)
		{
			var c = (Component)MemberwiseClone();
			c.gameObject = owner;
			return c;
		}
	}

	public class Behaviour : Component { }

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started;

		internal override Component CloneFor(GameObject owner)
		{
			var c = (MonoBehaviour)base.CloneFor(owner);
			c.awoken = c.started = false;
			return c;
		}

		public void StartCoroutine(IEnumerator routine) { Host.Run(this, routine); }
	}

	public class Transform : Component
	{
		public Vector3 position { get; set; }
		public Quaternion rotation { get; set; } = Quaternion.identity;
		public Vector3 forward { get { return TransformDirection(Vector3.forward); } }
		public Vector3 TransformDirection(Vector3 direction) { return Quaternion.Rotate(rotation, direction); }
	}

	public class Rigidbody : Component
	{
		public Vector3 velocity { get; set; }
		/// There is no physics here: a force moves nothing.
		public void AddForce(Vector3 force) { }
	}

	public class Renderer : Component
	{
		public Material material { get; set; }
	}

	public class Camera : Behaviour { }
	public class Collider : Component { }
	public class Material : Object { }
	public class Texture : Object { }
	public class Texture2D : Texture { }
	public class AudioClip : Object { }

	/// No speaker here: what is played goes into Host.Sounds.
	public class AudioSource : Behaviour
	{
		public static void PlayClipAtPoint(AudioClip clip, Vector3 position) { Host.Sounds.Add(clip == null ? "(no clip)" : clip.name); }
		public void Play() { Host.Sounds.Add(gameObject.name); }
	}

	public enum WrapMode { Loop = 2, ClampForever = 8 }

	public class AnimationState
	{
		public int layer { get; set; }
		internal bool playing;
	}

	public class Animation : Behaviour
	{
		readonly Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();

		public WrapMode wrapMode { get; set; }
		public AnimationState this[string name] { get { return states.TryGetValue(name, out var s) ? s : null; } }

		/// Stops only the clips on the same layer as this one.
		public void Play(string name)
		{
			AnimationState state = this[name];
			if (state == null) return;
			foreach (AnimationState s in states.Values)
				if (s.layer == state.layer) s.playing = false;
			state.playing = true;
		}

		public void Stop()
		{
			foreach (AnimationState s in states.Values) s.playing = false;
		}

		/// The host's side: the clips the machine holds, and which of them play.
		public void AddClip(string name) { states[name] = new AnimationState(); }
		public bool IsPlaying(string name) { return this[name] != null && this[name].playing; }
	}
}
