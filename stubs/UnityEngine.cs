// Stand-in for the Unity engine: what the scripts, the iTween stand-in and the example use.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	/// <summary>Base of engine objects; a destroyed one counts as false, as in Unity.</summary>
	public class Object
	{
		public string name;
		internal bool destroyed;

		public static implicit operator bool(Object o) => o != null && !o.destroyed;
	}

	public class GameObject : Object
	{
		public Transform transform = new Transform();
		public bool activeSelf { get; private set; } = true;
		internal List<Component> components = new();

		public GameObject(string name)
		{
			this.name = name;
			Engine.objects.Add(this);
		}

		public void SetActive(bool value) => activeSelf = value;

		public T GetComponent<T>() where T : Component => components.Find(c => c is T) as T;

		public T AddComponent<T>() where T : Component, new()
		{
			// Awake is not called here but later by Engine.StartScene, whereas Unity calls Awake
			// during AddComponent on an active object.
			T component = new T { gameObject = this };
			components.Add(component);
			return component;
		}

		public void SendMessage(string methodName, object value) => components.ForEach(c => Engine.Call(c, methodName, value));
	}

	public class Transform
	{
		public Vector3 localPosition, localScale = Vector3.one;
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }

		public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();
	}

	public class MonoBehaviour : Component
	{
		public void Invoke(string methodName, float time) => Engine.invokes.Add((Time.time + time, this, methodName));
	}

	public record struct Vector3(float x, float y, float z)
	{
		public static Vector3 one => new Vector3(1, 1, 1);

		public override string ToString() => $"({x}, {y}, {z})";
	}

	public class AudioClip : Object { }

	public class AudioSource : Component
	{
		public AudioClip clip;
		public bool loop;

		public void Play() => Debug.Log("Play " + clip.name + (loop ? " (loop)" : ""));
	}

	public static class Debug
	{
		public static void Log(object message) => Console.WriteLine(message);
		public static void LogError(object message) => Console.Error.WriteLine(message);
	}

	public static class Time
	{
		public static float timeScale = 1, deltaTime, time;
	}

	public static class PlayerPrefs
	{
		/// <summary>
		/// Values live only in memory for the process, whereas Unity's PlayerPrefs are saved
		/// between runs.
		/// </summary>
		static Dictionary<string, int> ints = new();

		public static void SetInt(string key, int value) => ints[key] = value;
		public static int GetInt(string key) => ints.GetValueOrDefault(key);
	}

	/// <summary>The engine's own part, not Unity API: the loaded scene and its frames.</summary>
	public static class Engine
	{
		public static string scene;
		public static List<GameObject> objects = new();
		internal static List<(float at, MonoBehaviour target, string method)> invokes = new();

		/// <summary>Awake on every behaviour of the scene built since LoadScene, then Start.</summary>
		public static void StartScene()
		{
			// Awake and Start go to every component, inactive objects included, whereas Unity
			// skips objects that are inactive.
			Component[] all = objects.SelectMany(o => o.components).ToArray();
			foreach (string method in new[] { "Awake", "Start" })
				foreach (Component component in all)
					Call(component, method);
		}

		/// <summary>Frames for the given real seconds: due invokes, then Update on active objects.</summary>
		public static void Frames(float seconds)
		{
			DateTime start = DateTime.Now;
			for (float last = 0, now; last < seconds; last = now)
			{
				System.Threading.Thread.Sleep(16);
				now = (float)(DateTime.Now - start).TotalSeconds;
				Time.deltaTime = (now - last) * Time.timeScale;
				Time.time += Time.deltaTime;
				foreach (var due in invokes.FindAll(i => i.at <= Time.time))
					if (invokes.Remove(due))
						Call(due.target, due.method);
				foreach (GameObject o in objects.Where(o => o.activeSelf).ToArray())
					foreach (Component component in o.components.ToArray())
						Call(component, "Update");
			}
		}

		internal static void Call(object target, string method, params object[] args) =>
			target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(target, args);
	}
}

namespace UnityEngine.UI
{
	public class Image : Component
	{
		public float fillAmount = 1;
	}

	public class Button : Component
	{
		public bool interactable = true;
	}
}

namespace UnityEngine.SceneManagement
{
	public static class SceneManager
	{
		public static void LoadScene(string sceneName)
		{
			Debug.Log("LoadScene " + sceneName);
			// The scene changes at once, whereas Unity's LoadScene takes effect on the next frame;
			// no scene content is loaded, only the name is kept.
			Engine.scene = sceneName;
			foreach (GameObject o in Engine.objects)
				foreach (Object dropped in o.components.Append<Object>(o))
					dropped.destroyed = true;
			Engine.objects.Clear();
			Engine.invokes.Clear();
		}
	}
}
