// Stand-in for the Unity engine (UnityEngine, UnityEngine.SceneManagement): not Unity, only the members that the
// scripts call, and Engine, the part of the host that runs frames and clicks for the example and the tests.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name;

		// Copies a template or an object with its children and components; references inside it point at the copy.
		public static GameObject Instantiate (GameObject original)
		{
			Dictionary<object, object> map = new Dictionary<object, object> ();
			GameObject copy = Copy (original, map);
			foreach (KeyValuePair<object, object> pair in map)
			{
				if (!(pair.Key is Component) || pair.Key is Transform) {continue;}
				for (Type t = pair.Key.GetType (); t != typeof (MonoBehaviour) && t != typeof (Component); t = t.BaseType)
				{
					foreach (FieldInfo f in t.GetFields (BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					{
						object value = f.GetValue (pair.Key);
						f.SetValue (pair.Value, value != null && map.TryGetValue (value, out object inCopy) ? inCopy : value);
					}
				}
			}
			Engine.roots.Add (copy);
			foreach (GameObject o in copy.Tree ()) {o.inScene = true;}
			// Awake runs here on every behaviour of the copy, even under an inactive object,
			// whereas Unity calls Awake only once the object is active.
			foreach (MonoBehaviour b in Engine.Behaviours (copy.Tree ())) {b.Call ("Awake");}
			return copy;
		}

		static GameObject Copy (GameObject original, Dictionary<object, object> map)
		{
			GameObject copy = new GameObject (original.name) {activeSelf = original.activeSelf};
			copy.transform.position = original.transform.position;
			map [original] = copy;
			map [original.transform] = copy.transform;
			foreach (Component c in original.components.Skip (1)) {map [c] = copy.Attach ((Component)Activator.CreateInstance (c.GetType ()));}
			foreach (Transform child in original.transform.children) {Copy (child.gameObject, map).transform.SetParent (copy.transform);}
			return copy;
		}

		// Removes a scene object with its children; a template or null is left as it is.
		public static void Destroy (GameObject obj)
		{
			if (obj == null || !obj.inScene) {return;}
			List<GameObject> tree = obj.Tree ().ToList ();
			// Unlike Unity, which removes a destroyed object only after the current frame's
			// updates, the object leaves the scene and gets OnDestroy at once.
			Engine.roots.Remove (obj);
			obj.transform.SetParent (null);
			foreach (GameObject o in tree) {o.inScene = false;}
			foreach (MonoBehaviour b in Engine.Behaviours (tree)) {b.Call ("OnDestroy");}
		}

		// Only a scene root is kept through LoadScene, as in Unity.
		public static void DontDestroyOnLoad (GameObject target)
		{
			if (target.transform.parent == null) {target.keep = true;}
		}
	}

	public class GameObject : Object
	{
		internal List<Component> components = new List<Component> ();
		internal bool activeSelf = true, inScene, keep;
		public Transform transform;

		public GameObject (string name)
		{
			this.name = name;
			transform = AddComponent<Transform> ();
		}

		public bool activeInHierarchy
		{
			get {return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);}
		}

		/// <summary>
		/// Only sets the flag, while Unity also sends OnEnable or OnDisable to the object's
		/// behaviours.
		/// </summary>
		public void SetActive (bool value) {activeSelf = value;}

		public T AddComponent<T> () where T : Component, new() {return (T)Attach (new T ());}

		internal Component Attach (Component c)
		{
			c.gameObject = this;
			components.Add (c);
			return c;
		}

		public T GetComponent<T> () where T : Component {return components.OfType<T> ().FirstOrDefault ();}

		public static GameObject Find (string name) {return Engine.Objects ().FirstOrDefault (o => o.name == name);}

		internal IEnumerable<GameObject> Tree ()
		{
			return new[] {this}.Concat (transform.children.SelectMany (t => t.gameObject.Tree ()));
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;

		public Transform transform {get {return gameObject.transform;}}

		public T GetComponent<T> () where T : Component {return gameObject.GetComponent<T> ();}
	}

	public class Transform : Component
	{
		public Vector3 position;
		public Transform parent;
		internal List<Transform> children = new List<Transform> ();

		public void SetParent (Transform p)
		{
			if (parent != null) {parent.children.Remove (this);}
			parent = p;
			if (p != null) {p.children.Add (this);}
		}
	}

	public class MonoBehaviour : Component
	{
		internal bool started;
		internal Dictionary<IEnumerator, float> routines = new Dictionary<IEnumerator, float> ();

		/// <summary>
		/// The routine first runs at the next Step, whereas Unity's StartCoroutine runs it to its
		/// first yield at once and returns a Coroutine.
		/// </summary>
		public void StartCoroutine (IEnumerator routine) {routines [routine] = 0f;}

		internal void Call (string message)
		{
			MethodInfo m = GetType ().GetMethod (message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (m != null) {m.Invoke (this, BindingFlags.DoNotWrapExceptions, null, null, null);}
		}

		// Advances each coroutine by a frame; one that yielded a WaitForSeconds waits that long.
		internal void Step ()
		{
			foreach (IEnumerator r in routines.Keys.ToArray ())
			{
				if ((routines [r] -= Time.deltaTime) > 0f) {continue;}
				if (!r.MoveNext ()) {routines.Remove (r);}
				else {routines [r] = r.Current is WaitForSeconds ? ((WaitForSeconds)r.Current).seconds : 0f;}
			}
		}

		internal bool Live () {return gameObject.inScene && gameObject.activeInHierarchy;}
	}

	public class Sprite : Object {}

	public class SpriteRenderer : Component
	{
		public Sprite sprite;
	}

	public class AudioSource : Component
	{
		public bool isPlaying;

		public void Play () {isPlaying = true;}
	}

	public class TextMesh : Component
	{
		public string text;
	}

	public class WaitForSeconds
	{
		internal float seconds;

		public WaitForSeconds (float seconds) {this.seconds = seconds;}
	}

	public struct Vector3
	{
		public float x, y, z;

		public static Vector3 zero = new Vector3 (0f, 0f, 0f);

		public Vector3 (float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		// A critically damped spring: it reaches the target in about smoothTime and stays there.
		public static Vector3 SmoothDamp (Vector3 current, Vector3 target, ref Vector3 velocity, float smoothTime)
		{
			return new Vector3 (Damp (current.x, target.x, ref velocity.x, smoothTime), Damp (current.y, target.y, ref velocity.y, smoothTime), Damp (current.z, target.z, ref velocity.z, smoothTime));
		}

		static float Damp (float current, float target, ref float velocity, float smoothTime)
		{
			float omega = 2f / smoothTime, x = omega * Time.deltaTime;
			float decay = 1f / (1f + x + 0.48f * x * x + 0.235f * x * x * x);
			float change = current - target, temp = (velocity + omega * change) * Time.deltaTime;
			velocity = (velocity - omega * temp) * decay;
			return target + (change + temp) * decay;
		}
	}

	public static class Time
	{
		/// <summary>
		/// A fixed sixtieth of a second, unlike Unity, where deltaTime is the measured length of
		/// the last frame.
		/// </summary>
		public const float deltaTime = 1f / 60f;
	}

	public static class Debug
	{
		public static void Log (object message) {Console.WriteLine (message);}
	}

	// Kept in one file in the working directory, read on first use and written at each Set.
	public static class PlayerPrefs
	{
		const string path = "PlayerPrefs.txt";
		internal static Dictionary<string, string> prefs = File.Exists (path) ? File.ReadAllLines (path).Select (l => l.Split ('\t', 2)).ToDictionary (p => p [0], p => p [1]) : new Dictionary<string, string> ();

		public static int GetInt (string key, int defaultValue)
		{
			return prefs.TryGetValue (key, out string value) ? int.Parse (value) : defaultValue;
		}

		public static string GetString (string key, string defaultValue)
		{
			return prefs.TryGetValue (key, out string value) ? value : defaultValue;
		}

		public static void SetInt (string key, int value) {SetString (key, value.ToString ());}

		public static void SetString (string key, string value)
		{
			prefs [key] = value;
			File.WriteAllLines (path, prefs.Select (p => p.Key + "\t" + p.Value));
		}
	}

	public static class Application
	{
		public static event Action quitting;

		public static void OpenURL (string url) {Console.WriteLine ("Open " + url);}

		public static void Quit ()
		{
			// Only raises quitting, and the process goes on, unlike a Unity player, which exits.
			if (quitting != null) {quitting ();}
		}
	}

	// The host's part: the scene's objects, a frame, and a tap on an object.
	public static class Engine
	{
		internal static List<GameObject> roots = new List<GameObject> ();

		public static List<GameObject> Objects ()
		{
			return roots.ToArray ().SelectMany (r => r.Tree ()).Where (o => o.activeInHierarchy).ToList ();
		}

		internal static List<MonoBehaviour> Behaviours (IEnumerable<GameObject> objects)
		{
			return objects.SelectMany (o => o.components.OfType<MonoBehaviour> ()).ToList ();
		}

		public static void Frame ()
		{
			List<GameObject> objects = Objects ();
			foreach (AudioSource a in objects.SelectMany (o => o.components.OfType<AudioSource> ())) {a.isPlaying = false;}
			List<MonoBehaviour> behaviours = Behaviours (objects);
			foreach (MonoBehaviour b in behaviours)
			{
				if (b.Live () && !b.started)
				{
					b.started = true;
					b.Call ("Start");
				}
				if (b.Live ()) {b.Call ("Update");}
			}
			foreach (MonoBehaviour b in behaviours.Where (b => b.Live ())) {b.Step ();}
		}

		public static void Click (GameObject target)
		{
			foreach (string message in new[] {"OnMouseDown", "OnMouseUp", "OnMouseUpAsButton"})
			{
				foreach (MonoBehaviour b in Behaviours (new[] {target})) {b.Call (message);}
			}
		}
	}
}

namespace UnityEngine.SceneManagement
{
	public static class SceneManager
	{
		public static string activeScene;
		public static event Action<string> sceneLoaded;

		// Destroys the roots that DontDestroyOnLoad did not mark; the host puts the named scene's objects in.
		public static void LoadScene (string sceneName)
		{
			// The old roots go and the new scene's objects arrive at once, unlike Unity, where
			// LoadScene completes in the next frame.
			foreach (GameObject root in Engine.roots.ToArray ())
			{
				if (!root.keep) {Object.Destroy (root);}
			}
			activeScene = sceneName;
			if (sceneLoaded != null) {sceneLoaded (sceneName);}
		}
	}
}
