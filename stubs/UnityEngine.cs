// Stand-in for the Unity engine: a plain, headless version of the members that the game's scripts
// call, not the engine itself. Nothing is drawn or heard; a sound or particle system that plays
// says so in its state. The host (example/) registers the scenes, feeds the input and runs the
// frame loop through Engine.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public struct Vector3
	{
		public float x, y, z;
		public Vector3 (float x, float y, float z = 0f) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 operator + (Vector3 a, Vector3 b) => new Vector3 (a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator - (Vector3 a, Vector3 b) => new Vector3 (a.x - b.x, a.y - b.y, a.z - b.z);
		public static Vector3 operator * (Vector3 a, float k) => new Vector3 (a.x * k, a.y * k, a.z * k);
		public static implicit operator Vector3 (Vector2 v) => new Vector3 (v.x, v.y, 0f);
		public override string ToString () => $"({x:0.###}, {y:0.###}, {z:0.###})";
	}

	public struct Vector2
	{
		public float x, y;
		public Vector2 (float x, float y) { this.x = x; this.y = y; }
		public static implicit operator Vector2 (Vector3 v) => new Vector2 (v.x, v.y);
		public override string ToString () => $"({x:0.###}, {y:0.###})";
	}

	/// <summary>Holds its Euler angles only: the stand-in turns nothing by it.</summary>
	public struct Quaternion
	{
		public Vector3 eulerAngles;
		public static Quaternion identity => default;
	}

	public struct Color
	{
		public float r, g, b, a;
		public Color (float r, float g, float b, float a = 1f) { this.r = r; this.g = g; this.b = b; this.a = a; }
		public static Color white => new Color (1f, 1f, 1f);
		public override string ToString () => $"RGBA({r:0.###}, {g:0.###}, {b:0.###}, {a:0.###})";
	}

	public struct Bounds
	{
		public Vector3 min, max;
		/// <summary>
		/// Only x and y are tested here; Unity's Bounds.Contains also checks z.
		/// </summary>
		public bool Overlaps (Bounds o) => min.x < o.max.x && o.min.x < max.x && min.y < o.max.y && o.min.y < max.y;
		public bool Contains (Vector3 p) => min.x <= p.x && p.x <= max.x && min.y <= p.y && p.y <= max.y;
		public override string ToString () => min + ".." + max;
		internal static Bounds Of (Transform t, Vector3 size)
		{
			Vector3 s = t.lossyScale, c = t.position;
			var half = new Vector3 (Math.Abs (s.x * size.x) / 2f, Math.Abs (s.y * size.y) / 2f);
			return new Bounds { min = c - half, max = c + half };
		}
	}

	public static class Mathf
	{
		public static float Clamp (float v, float min, float max) => v < min ? min : v > max ? max : v;
		public static float Lerp (float a, float b, float t) => a + (b - a) * Clamp (t, 0f, 1f);
	}

	/// <summary>
	/// Only Escape exists here, unlike Unity's KeyCode, which names every key.
	/// </summary>
	public enum KeyCode { Escape }

	[AttributeUsage (AttributeTargets.Class, AllowMultiple = true)]
	public class RequireComponent : Attribute
	{
		public Type m_Type0;
		public RequireComponent (Type type) { m_Type0 = type; }
	}

	[AttributeUsage (AttributeTargets.Field)]
	public class HideInInspector : Attribute { }

	/// <summary>
	/// No == operator is defined, so a destroyed object still differs from null, unlike Unity,
	/// where it compares equal to null.
	/// </summary>
	public class Object
	{
		internal static int ids;
		internal int id = ++ids;
		internal bool destroyed;
		public virtual string name { get; set; }

		public static void Destroy (Object obj, float t = 0f)
		{
			if (obj != null)
				Engine.doomed.Add ((obj, Time.time + t));
		}

		public static void DontDestroyOnLoad (Object target)
		{
			((target as Component)?.gameObject ?? (GameObject)target).kept = true;
		}

		/// <summary>Copies a GameObject with its components and children.</summary>
		public static T Instantiate<T> (T original, Vector3 position, Quaternion rotation) where T : Object
		{
			// Only a GameObject can be copied here, since a component fails the cast; Unity copies
			// the component's object and returns the copy's component. Script fields are copied
			// shallowly, so references into the original hierarchy are not moved onto the copy as
			// Unity does.
			GameObject copy = ((GameObject)(Object)original).Copy (null);
			copy.name = original.name + "(Clone)";
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			return (T)(Object)copy;
		}

		public static T FindObjectOfType<T> () where T : Object
		{
			foreach (GameObject g in Engine.objects)
				if (g.activeInHierarchy)
					foreach (Component c in g.components)
						if (c is T t)
							return t;
			return null;
		}

		public override string ToString () => name;
	}

	public class GameObject : Object
	{
		public readonly Transform transform;
		internal readonly List<Component> components = new List<Component> ();
		internal bool kept;
		bool active = true;
		public string tag = "Untagged";

		public GameObject (string name)
		{
			this.name = name;
			transform = new Transform { gameObject = this };
			Engine.objects.Add (this);
		}

		public bool activeSelf => active;
		public bool activeInHierarchy => active && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
		/// <summary>
		/// Only the flag changes here; Unity also calls OnEnable or OnDisable on the scripts.
		/// </summary>
		public void SetActive (bool value) { active = value; }

		public static GameObject Find (string name) => Engine.objects.FirstOrDefault (g => g.name == name && g.activeInHierarchy);

		public T GetComponent<T> () where T : Component => (T)components.FirstOrDefault (c => c is T);

		public T[] GetComponents<T> () where T : Component => components.OfType<T> ().ToArray ();

		public T AddComponent<T> () where T : Component, new() => (T)AddComponent (typeof (T));

		internal Component AddComponent (Type type)
		{
			foreach (RequireComponent r in type.GetCustomAttributes<RequireComponent> ())
				if (!components.Any (r.m_Type0.IsInstanceOfType))
					AddComponent (r.m_Type0);
			var c = (Component)Activator.CreateInstance (type);
			c.gameObject = this;
			components.Add (c);
			return c;
		}

		/// <summary>Calls the method on every MonoBehaviour of this object, with the argument if one is given.</summary>
		public void SendMessage (string methodName, object value = null)
		{
			// Unlike Unity, an inactive object still gets the message, and a method that no script
			// has is skipped without the error that Unity logs.
			foreach (MonoBehaviour b in components.OfType<MonoBehaviour> ().ToList ())
				Engine.Call (b, methodName, value);
		}

		internal GameObject Copy (Transform parent)
		{
			var g = new GameObject (name) { tag = tag, active = active };
			g.transform.localPosition = transform.localPosition;
			g.transform.localScale = transform.localScale;
			g.transform.rotation = transform.rotation;
			g.transform.SetParentLocal (parent);
			foreach (Component c in components) {
				Component k = c.Copy ();
				k.gameObject = g;
				if (k is MonoBehaviour b)
					b.started = false;
				g.components.Add (k);
			}
			foreach (Transform child in transform.children.ToList ())
				child.gameObject.Copy (g.transform);
			return g;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public override string name { get => gameObject.name; set => gameObject.name = value; }
		public Transform transform => gameObject.transform;
		public T GetComponent<T> () where T : Component => gameObject.GetComponent<T> ();
		internal Component Copy ()
		{
			var c = (Component)MemberwiseClone ();
			c.id = ++Object.ids;
			return c;
		}
	}

	/// <summary>Position and scale compose down the hierarchy; rotation is kept but turns no child.</summary>
	public class Transform : Component
	{
		Transform _parent;
		internal readonly List<Transform> children = new List<Transform> ();
		public Vector3 localPosition;
		public Vector3 localScale = new Vector3 (1f, 1f, 1f);
		public Quaternion rotation;

		public Vector3 lossyScale => _parent == null ? localScale : Mul (_parent.lossyScale, localScale);

		public Vector3 position {
			get { return _parent == null ? localPosition : _parent.position + Mul (_parent.lossyScale, localPosition); }
			set {
				if (_parent == null) {
					localPosition = value;
					return;
				}
				Vector3 s = _parent.lossyScale, d = value - _parent.position;
				localPosition = new Vector3 (s.x == 0 ? 0 : d.x / s.x, s.y == 0 ? 0 : d.y / s.y, s.z == 0 ? d.z : d.z / s.z);
			}
		}

		public Vector3 eulerAngles {
			get { return rotation.eulerAngles; }
			set { rotation.eulerAngles = value; }
		}

		/// <summary>Setting the parent keeps the world position.</summary>
		public Transform parent {
			get { return _parent; }
			set {
				Vector3 p = position;
				SetParentLocal (value);
				position = p;
			}
		}

		public int childCount => children.Count;
		public Transform GetChild (int index) => children [index];

		internal void SetParentLocal (Transform value)
		{
			_parent?.children.Remove (this);
			_parent = value;
			value?.children.Add (this);
		}

		static Vector3 Mul (Vector3 a, Vector3 b) => new Vector3 (a.x * b.x, a.y * b.y, a.z * b.z);
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class Coroutine
	{
		internal MonoBehaviour owner;
		internal IEnumerator routine;
		internal float wait;
		internal int frame;
	}

	public class WaitForSeconds
	{
		internal float seconds;
		public WaitForSeconds (float seconds) { this.seconds = seconds; }
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool started;

		/// <summary>
		/// A name that matches no method gives null and starts nothing, where Unity logs an error.
		/// </summary>
		public Coroutine StartCoroutine (string methodName) => StartCoroutine ((IEnumerator)Engine.Call (this, methodName, null));

		/// <summary>Runs the routine at once up to its first yield; the frame loop carries it on.</summary>
		public Coroutine StartCoroutine (IEnumerator routine)
		{
			if (routine == null)
				return null;
			var c = new Coroutine { owner = this, routine = routine, frame = Time.frameCount };
			if (Engine.Resume (c))
				Engine.coroutines.Add (c);
			return c;
		}

		public static void print (object message) => Debug.Log (message);
	}

	public class Renderer : Component
	{
		public int sortingOrder;
		/// <summary>
		/// The bounds are always a unit box scaled by the object, unlike Unity, where they follow
		/// the drawn mesh or sprite.
		/// </summary>
		public Bounds bounds => Bounds.Of (transform, new Vector3 (1f, 1f, 1f));
	}

	public class SpriteRenderer : Renderer
	{
		public Sprite sprite;
		public Color color = Color.white;
	}

	/// <summary>Art is a blank placeholder: a sprite is its name.</summary>
	public class Sprite : Object { }

	public class ParticleSystem : Component
	{
		public bool isPlaying { get; private set; }
		public void Play () { isPlaying = true; }
	}

	public class AudioSource : Behaviour
	{
		public float volume = 1f;
		public bool isPlaying { get; private set; }
		public bool paused { get; private set; }
		public void Play () { isPlaying = true; paused = false; }
		/// <summary>
		/// The delay is ignored and the sound plays at once, where Unity starts it after the delay.
		/// </summary>
		public void PlayDelayed (float delay) { Play (); }
		public void Stop () { isPlaying = false; paused = false; }
		public void Pause () { paused = isPlaying; isPlaying = false; }
	}

	public class Animator : Behaviour { }

	/// <summary>Overlaps are told in x and y, the collider's size scaled by its object's.</summary>
	public class Collider : Behaviour
	{
		public Vector3 size = new Vector3 (1f, 1f, 1f);
		public Bounds bounds => Bounds.Of (transform, size);
	}

	public class BoxCollider : Collider { }

	/// <summary>The main orthographic camera: 1024 x 768 pixels, 5 world units from the centre to the top.</summary>
	public class Camera : Object
	{
		public static Camera main { get; } = new Camera ();
		public float orthographicSize = 5f;
		public Vector3 position = new Vector3 (0f, 0f, -10f);
		public float pixelWidth = 1024f, pixelHeight = 768f;

		public Vector3 ScreenToWorldPoint (Vector3 p)
		{
			float k = 2f * orthographicSize / pixelHeight;
			return new Vector3 (position.x + (p.x - pixelWidth / 2f) * k, position.y + (p.y - pixelHeight / 2f) * k, position.z + p.z);
		}

		public Vector3 WorldToScreenPoint (Vector3 p)
		{
			float k = pixelHeight / (2f * orthographicSize);
			return new Vector3 ((p.x - position.x) * k + pixelWidth / 2f, (p.y - position.y) * k + pixelHeight / 2f, p.z - position.z);
		}
	}

	public static class Input
	{
		public static Vector3 mousePosition => Engine.mouse;
		public static bool GetMouseButtonDown (int button) => button == 0 && Engine.mouseDown;
		/// <summary>True only on the frame that the key goes down.</summary>
		public static bool GetKeyDown (KeyCode key) => Engine.keysDown.Contains (key);
	}

	public static class Time
	{
		/// <summary>
		/// The frame length is fixed here, where Unity's deltaTime varies with the real frame time.
		/// </summary>
		public static float deltaTime => Engine.frameTime;
		public static float time { get; internal set; }
		public static int frameCount { get; internal set; }
	}

	public static class Cursor
	{
		public static bool visible { get; set; } = true;
	}

	public static class Debug
	{
		public static void Log (object message) => Engine.Out.WriteLine (message);
	}

	public static class Application
	{
		public static int loadedLevel { get; internal set; }

		/// <summary>The scene is loaded at the end of the frame.</summary>
		public static void LoadLevel (int index) { Engine.pending = index; }

		public static void LoadLevel (string name)
		{
			int i = Engine.Scenes.FindIndex (s => s.name == name);
			if (i < 0)
				Debug.Log ("Level '" + name + "' couldn't be loaded because it has not been added to the build settings.");
			else
				LoadLevel (i);
		}

		/// <summary>There is no browser: the address is printed.</summary>
		public static void OpenURL (string url) => Debug.Log ("OpenURL: " + url);
	}

	/// <summary>
	/// The host's hook into the stand-in: the scenes in build order, the input and the frame loop.
	/// Each frame: Start, triggers, mouse messages, Update, coroutines, Tick (add-ons such as the
	/// tweens), then the objects destroyed and the scene loaded at its end.
	/// </summary>
	public static class Engine
	{
		public static TextWriter Out = Console.Out;
		public static readonly List<(string name, Action build)> Scenes = new List<(string, Action)> ();
		public static event Action Tick;
		public static float frameTime = 1f / 60f;
		public static Vector3 mouse;
		public static bool mouseHeld;
		public static readonly HashSet<KeyCode> keys = new HashSet<KeyCode> ();

		internal static readonly List<GameObject> objects = new List<GameObject> ();
		internal static readonly List<Coroutine> coroutines = new List<Coroutine> ();
		internal static readonly List<(Object obj, float at)> doomed = new List<(Object, float)> ();
		internal static int? pending;
		internal static bool mouseDown;
		internal static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode> ();
		static readonly HashSet<KeyCode> keysWas = new HashSet<KeyCode> ();
		static bool mouseWas;
		static GameObject pressed;
		static HashSet<(int, int)> touching = new HashSet<(int, int)> ();
		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo> ();

		public static IEnumerable<GameObject> All => objects;

		/// <summary>Empties the world and loads scene 0, as the game starts.</summary>
		public static void Start ()
		{
			foreach (GameObject g in objects)
				g.destroyed = true;
			objects.Clear ();
			coroutines.Clear ();
			doomed.Clear ();
			touching.Clear ();
			keys.Clear ();
			keysWas.Clear ();
			pressed = null;
			mouseHeld = mouseWas = false;
			Load (0);
		}

		public static void Step ()
		{
			Time.time += frameTime;
			Time.frameCount++;
			// Only Start and Update are called on scripts; Awake, OnEnable, LateUpdate and Unity's
			// other messages never run.
			foreach (MonoBehaviour b in Live<MonoBehaviour> ())
				if (!b.started) {
					b.started = true;
					Call (b, "Start", null);
				}
			Triggers ();
			mouseDown = mouseHeld && !mouseWas;
			if (mouseDown) {
				pressed = Pick ();
				pressed?.SendMessage ("OnMouseDown");
			} else if (mouseHeld && pressed != null && !pressed.destroyed)
				pressed.SendMessage ("OnMouseDrag");
			if (!mouseHeld && mouseWas && pressed != null) {
				if (!pressed.destroyed)
					pressed.SendMessage ("OnMouseUp");
				pressed = null;
			}
			mouseWas = mouseHeld;
			keysDown.Clear ();
			keysDown.UnionWith (keys.Except (keysWas));
			keysWas.Clear ();
			keysWas.UnionWith (keys);
			foreach (MonoBehaviour b in Live<MonoBehaviour> ())
				if (b.started)
					Call (b, "Update", null);
			foreach (Coroutine c in coroutines.ToList ())
				if (c.frame != Time.frameCount && (c.wait -= frameTime) <= 1e-4f && !Resume (c))
					coroutines.Remove (c);
			Tick?.Invoke ();
			EndOfFrame ();
		}

		/// <summary>The enabled components of type T on the active objects.</summary>
		static List<T> Live<T> () where T : Behaviour => objects.Where (g => g.activeInHierarchy).SelectMany (g => g.components.OfType<T> ()).Where (b => b.enabled).ToList ();

		/// <summary>Carries a coroutine to its next yield; false once it has ended or its object is gone.</summary>
		internal static bool Resume (Coroutine c)
		{
			if (c.owner.destroyed || c.owner.gameObject.destroyed)
				return false;
			try {
				if (!c.routine.MoveNext ())
					return false;
			} catch (Exception e) {
				Report (e, c.owner, "coroutine");
				return false;
			}
			c.wait = c.routine.Current is WaitForSeconds w ? w.seconds : 0f;
			return true;
		}

		/// <summary>Calls a script's method by name, as the engine does; an exception is printed and the game goes on.</summary>
		internal static object Call (object target, string name, object arg)
		{
			Type type = target.GetType ();
			if (!methods.TryGetValue ((type, name), out MethodInfo m)) {
				for (Type t = type; m == null && t != null; t = t.BaseType)
					m = t.GetMethods (BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly).FirstOrDefault (x => x.Name == name);
				methods [(type, name)] = m;
			}
			if (m == null)
				return null;
			try {
				return m.Invoke (target, m.GetParameters ().Length == 0 ? null : new [] { arg });
			} catch (TargetInvocationException e) {
				Report (e.InnerException, target, name);
				return null;
			}
		}

		static void Report (Exception e, object target, string where)
		{
			Out.WriteLine (e.GetType ().Name + ": " + e.Message + " (" + target.GetType ().Name + "." + where + ")");
		}

		/// <summary>The object whose enabled collider lies under the pointer, the nearest to the camera first.</summary>
		static GameObject Pick ()
		{
			Vector3 p = Camera.main.ScreenToWorldPoint (mouse);
			return Live<Collider> ().Where (c => c.bounds.Contains (p)).Select (c => c.gameObject)
				.OrderBy (g => g.transform.position.z).ThenByDescending (g => objects.IndexOf (g)).FirstOrDefault ();
		}

		/// <summary>Sends OnTriggerEnter to both objects when two colliders begin to overlap.</summary>
		static void Triggers ()
		{
			List<Collider> all = Live<Collider> ();
			var now = new HashSet<(int, int)> ();
			var begun = new List<(Collider, Collider)> ();
			// Any two overlapping colliders count here, where Unity sends OnTriggerEnter only when
			// one is a trigger and one has a Rigidbody; OnTriggerExit and OnTriggerStay are never
			// sent.
			foreach (Collider a in all.Where (c => c.gameObject.components.Any (x => x is MonoBehaviour))) {
				Bounds ab = a.bounds;
				foreach (Collider b in all) {
					if (a.gameObject == b.gameObject || !ab.Overlaps (b.bounds))
						continue;
					var key = a.id < b.id ? (a.id, b.id) : (b.id, a.id);
					if (now.Add (key) && !touching.Contains (key))
						begun.Add ((a, b));
				}
			}
			touching = now;
			foreach ((Collider a, Collider b) in begun) {
				a.gameObject.SendMessage ("OnTriggerEnter", b);
				b.gameObject.SendMessage ("OnTriggerEnter", a);
			}
		}

		static void EndOfFrame ()
		{
			foreach (var d in doomed.Where (d => d.at <= Time.time + 1e-4f).ToList ()) {
				doomed.Remove (d);
				if (d.obj is GameObject g)
					Remove (g);
				else if (d.obj is Component c) {
					c.destroyed = true;
					c.gameObject.components.Remove (c);
				}
			}
			if (pending is int level) {
				pending = null;
				foreach (GameObject g in objects.Where (g => g.transform.parent == null && !g.kept).ToList ())
					Remove (g);
				Load (level);
			}
		}

		static void Remove (GameObject g)
		{
			foreach (Transform child in g.transform.children.ToList ())
				Remove (child.gameObject);
			g.destroyed = true;
			foreach (Component c in g.components)
				c.destroyed = true;
			g.transform.SetParentLocal (null);
			objects.Remove (g);
		}

		static void Load (int level)
		{
			Application.loadedLevel = level;
			Out.WriteLine ("Loaded scene " + level + " " + Scenes [level].name);
			Scenes [level].build ();
		}
	}
}

namespace UnityEngine.UI
{
	public class ScrollRect : Component
	{
		public float horizontalNormalizedPosition { get; set; }
		public float verticalNormalizedPosition { get; set; }
	}
}

namespace UnityEngine.EventSystems
{
	public class EventSystem : Object
	{
		public static EventSystem current { get; } = new EventSystem ();
		/// <summary>
		/// This is a writable field; Unity's is read-only and set through SetSelectedGameObject.
		/// </summary>
		public GameObject currentSelectedGameObject;
	}
}

namespace UnityEngine.SocialPlatforms
{
	public interface ISocialPlatform { }
}
