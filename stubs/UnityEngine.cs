// Stand-in for UnityEngine (Unity 4), not the engine: only the members that the scripts call, and a
// small player loop (Player: scene, frames, clock, coroutines, messages) that a host drives in its
// place. Unity calls Awake, Start, LateUpdate and the like by name, on private methods too: so does this.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name;
		internal bool destroyed;

		public override string ToString()
		{
			return name;
		}

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			GameObject copy = ((GameObject)original).Clone(null);
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			return copy;
		}

		public static void Destroy(Object obj)
		{
			GameObject target = obj as GameObject;
			if (target == null || target.destroyed)
			{
				return;
			}
			foreach (GameObject g in target.Tree().ToList())
			{
				if (g.activeInHierarchy)
				{
					g.Call("OnDisable");
				}
				g.Call("OnDestroy");
				g.destroyed = true;
				Player.scene.Remove(g);
			}
			target.transform.parent = null;
		}

		public static void DontDestroyOnLoad(Object target)
		{
			((GameObject)target).kept = true;
		}
	}

	public class GameObject : Object
	{
		public Transform transform;
		public bool activeSelf = true;
		internal bool kept;
		internal List<Component> components = new List<Component>();

		public GameObject(string name)
		{
			this.name = name;
			transform = new Transform();
			transform.gameObject = this;
			Player.scene.Add(this);
		}

		public bool activeInHierarchy
		{
			get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public GameObject gameObject
		{
			get { return this; }
		}

		public Renderer renderer
		{
			get { return GetComponent<Renderer>(); }
		}

		/// <summary>
		/// Finds an active object by name, or by a path of names such as "Camera/gauche".
		/// </summary>
		public static GameObject Find(string name)
		{
			string[] path = name.Split('/');
			return Player.scene.FirstOrDefault(g => g.activeInHierarchy && g.Matches(path, path.Length - 1));
		}

		bool Matches(string[] path, int i)
		{
			return name == path[i] && (i == 0 || transform.parent != null && transform.parent.gameObject.Matches(path, i - 1));
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T c = new T();
			Add(c);
			return c;
		}

		void Add(Component c)
		{
			c.gameObject = this;
			components.Add(c);
			MonoBehaviour b = c as MonoBehaviour;
			if (b != null)
			{
				b.Call("Awake");
				if (activeInHierarchy)
				{
					b.Call("OnEnable");
				}
			}
		}

		public T GetComponent<T>() where T : Component
		{
			return components.OfType<T>().FirstOrDefault();
		}

		public T[] GetComponentsInChildren<T>() where T : Component
		{
			return Tree().SelectMany(g => g.components.OfType<T>()).ToArray();
		}

		public void SetActive(bool value)
		{
			List<GameObject> wasActive = Tree().Where(g => g.activeInHierarchy).ToList();
			activeSelf = value;
			foreach (GameObject g in Tree())
			{
				if (wasActive.Contains(g) != g.activeInHierarchy)
				{
					g.Call(g.activeInHierarchy ? "OnEnable" : "OnDisable");
				}
			}
		}

		/// <summary>
		/// Calls the method of that name on each of the object's scripts that has one.
		/// </summary>
		public void SendMessage(string methodName, object value)
		{
			Call(methodName, value);
		}

		internal void Call(string method, params object[] args)
		{
			foreach (MonoBehaviour b in components.OfType<MonoBehaviour>().ToList())
			{
				b.Call(method, args);
			}
		}

		/// <summary>
		/// This object, then its children and theirs.
		/// </summary>
		internal IEnumerable<GameObject> Tree()
		{
			yield return this;
			foreach (Transform child in transform.children.ToList())
			{
				foreach (GameObject g in child.gameObject.Tree())
				{
					yield return g;
				}
			}
		}

		internal GameObject Clone(Transform parent)
		{
			GameObject copy = new GameObject(name);
			copy.activeSelf = activeSelf;
			copy.transform.parent = parent;
			copy.transform.position = transform.position;
			foreach (Component c in components)
			{
				copy.Add(c.Copy());
			}
			foreach (Transform child in transform.children)
			{
				child.gameObject.Clone(copy.transform);
			}
			return copy;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;

		public Transform transform
		{
			get { return gameObject.transform; }
		}

		public Renderer renderer
		{
			get { return gameObject.renderer; }
		}

		public T GetComponent<T>() where T : Component
		{
			return gameObject.GetComponent<T>();
		}

		internal virtual Component Copy()
		{
			return (Component)MemberwiseClone();
		}
	}

	public class MonoBehaviour : Component
	{
		internal bool started;
		List<IEnumerator> routines = new List<IEnumerator>();

		/// <summary>
		/// Runs the routine to its first yield now, then on from each frame once its wait is over.
		/// </summary>
		public void StartCoroutine(IEnumerator routine)
		{
			if (routine.MoveNext())
			{
				routines.Add(routine);
			}
		}

		/// <summary>
		/// Nothing here schedules an Invoke, so there is never one to cancel.
		/// </summary>
		public void CancelInvoke(string methodName)
		{
		}

		internal void Resume()
		{
			foreach (IEnumerator routine in routines.ToList())
			{
				WaitForSeconds wait = routine.Current as WaitForSeconds;
				if ((wait == null || Time.time >= wait.until) && !routine.MoveNext())
				{
					routines.Remove(routine);
				}
			}
		}

		internal void Call(string method, params object[] args)
		{
			MethodInfo m = GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (m != null)
			{
				m.Invoke(this, BindingFlags.DoNotWrapExceptions, null, m.GetParameters().Length == 0 ? null : args, null);
			}
		}

		internal override Component Copy()
		{
			MonoBehaviour copy = (MonoBehaviour)base.Copy();
			copy.started = false;
			copy.routines = new List<IEnumerator>();
			return copy;
		}
	}

	public class Transform : Component
	{
		public Vector3 position;
		public Quaternion rotation { get; set; }
		internal List<Transform> children = new List<Transform>();
		Transform parentTransform;

		public Transform parent
		{
			get { return parentTransform; }
			set
			{
				if (parentTransform != null)
				{
					parentTransform.children.Remove(this);
				}
				parentTransform = value;
				if (value != null)
				{
					value.children.Add(this);
				}
			}
		}

		public Transform Find(string name)
		{
			return children.FirstOrDefault(c => c.gameObject.name == name);
		}

		public Transform FindChild(string name)
		{
			return Find(name);
		}
	}

	public class Renderer : Component
	{
		public Material sharedMaterial = new Material();

		public Material material
		{
			get { return sharedMaterial; }
			set { sharedMaterial = value; }
		}

		internal override Component Copy()
		{
			Renderer copy = (Renderer)base.Copy();
			copy.sharedMaterial = new Material();
			copy.sharedMaterial.mainTexture = sharedMaterial.mainTexture;
			return copy;
		}
	}

	public class Material : Object
	{
		public Texture mainTexture;
	}

	public class Texture : Object
	{
	}

	public class TextMesh : Component
	{
		public string text;
	}

	public struct Vector3
	{
		public float x, y, z;

		public Vector3(float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 operator +(Vector3 a, Vector3 b)
		{
			return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		}

		public static Vector3 operator *(Vector3 a, float d)
		{
			return new Vector3(a.x * d, a.y * d, a.z * d);
		}
	}

	/// <summary>
	/// A rotation kept as its Euler angles.
	/// </summary>
	public struct Quaternion
	{
		public Vector3 eulerAngles;
		public static Quaternion identity = new Quaternion();

		public static Quaternion Euler(Vector3 euler)
		{
			Quaternion q = new Quaternion();
			q.eulerAngles = euler;
			return q;
		}
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			Console.WriteLine(message);
		}
	}

	public static class Mathf
	{
		public static int RoundToInt(float f)
		{
			return (int)Math.Round(f);
		}
	}

	public static class Random
	{
		static System.Random random = new System.Random();

		/// <summary>
		/// A whole number from min up to max, max excluded.
		/// </summary>
		public static int Range(int min, int max)
		{
			return random.Next(min, max);
		}
	}

	public static class Time
	{
		public static float time;
		public static float deltaTime;
	}

	public class WaitForSeconds
	{
		internal float until;

		public WaitForSeconds(float seconds)
		{
			until = Time.time + seconds;
		}
	}

	/// <summary>
	/// Fetches a page over http or from a file URL; the fetch is done when the constructor returns.
	/// </summary>
	public class WWW
	{
		public string text = "";
		public string error;

		public WWW(string url)
		{
			try
			{
				Uri uri = new Uri(url);
				text = uri.IsFile ? File.ReadAllText(uri.LocalPath) : new HttpClient().GetStringAsync(uri).Result;
			}
			catch (Exception e)
			{
				error = e.GetBaseException().Message;
			}
		}
	}

	public static class Resources
	{
		static Dictionary<string, GameObject> prefabs = new Dictionary<string, GameObject>();

		public static Object Load(string path)
		{
			GameObject prefab;
			prefabs.TryGetValue(path, out prefab);
			return prefab;
		}

		/// <summary>
		/// Stand-in only: takes an object out of the scene and keeps it as the prefab of its name.
		/// </summary>
		public static void Register(GameObject prefab)
		{
			foreach (GameObject g in prefab.Tree())
			{
				Player.scene.Remove(g);
			}
			prefabs[prefab.name] = prefab;
		}
	}

	public static class Application
	{
		public static string loadedLevelName = "";
		static string next;

		/// <summary>
		/// Stand-in only: the host builds the scene of each name that LoadLevel is given.
		/// </summary>
		public static Action<string> buildLevel;

		/// <summary>
		/// Ends the current scene, but for the objects kept by DontDestroyOnLoad, at the start of
		/// the next frame, and builds the named one.
		/// </summary>
		public static void LoadLevel(string name)
		{
			next = name;
		}

		internal static void Load()
		{
			if (next == null)
			{
				return;
			}
			loadedLevelName = next;
			next = null;
			foreach (GameObject g in Player.scene.Where(g => g.transform.parent == null && !g.kept).ToList())
			{
				Object.Destroy(g);
			}
			if (buildLevel != null)
			{
				buildLevel(loadedLevelName);
			}
		}
	}

	/// <summary>
	/// Stand-in only, the engine's part: the scene's objects and the frames that run their scripts.
	/// </summary>
	public static class Player
	{
		public static List<GameObject> scene = new List<GameObject>();

		/// <summary>
		/// Loads a level that was asked for, then runs Start for new scripts, Update, the coroutines
		/// and LateUpdate, on active objects.
		/// </summary>
		public static void Frame(float deltaTime)
		{
			Application.Load();
			Time.deltaTime = deltaTime;
			Time.time += deltaTime;
			foreach (MonoBehaviour b in Live().Where(b => !b.started))
			{
				b.started = true;
				b.Call("Start");
			}
			foreach (MonoBehaviour b in Live())
			{
				b.Call("Update");
			}
			foreach (MonoBehaviour b in Live())
			{
				b.Resume();
			}
			foreach (MonoBehaviour b in Live())
			{
				b.Call("LateUpdate");
			}
		}

		/// <summary>
		/// Sends a message to every active object in the scene.
		/// </summary>
		public static void Broadcast(string methodName, object value)
		{
			foreach (GameObject g in scene.Where(g => g.activeInHierarchy).ToList())
			{
				if (!g.destroyed)
				{
					g.SendMessage(methodName, value);
				}
			}
		}

		/// <summary>
		/// Destroys every object, kept ones too, so that a new game starts from nothing.
		/// </summary>
		public static void Clear()
		{
			foreach (GameObject g in scene.Where(g => g.transform.parent == null).ToList())
			{
				Object.Destroy(g);
			}
		}

		static List<MonoBehaviour> Live()
		{
			return scene.Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<MonoBehaviour>()).ToList();
		}
	}
}
