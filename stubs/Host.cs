// Stand-in host for the game scripts, not Unity API: it holds the scene, loads the scenes that
// the host registered by build index, runs the player loop in fixed frames and prints one line
// for each thing a player would see or hear, keeping the lines for tests to read.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Host
	{
		public static readonly List<string> Lines = new List<string>();
		const float FrameStep = 0.02f;
		public static bool Quitting;
		internal static readonly List<GameObject> Objects = new List<GameObject>();
		internal static readonly List<KeyValuePair<GameObject, float>> Timers = new List<KeyValuePair<GameObject, float>>();
		internal static KeyCode PressedKey = KeyCode.None;
		static readonly Dictionary<int, Action> scenes = new Dictionary<int, Action>();
		static bool loading;

		public static IDictionary<string, object> Prefs
		{
			get { return PlayerPrefs.Values; }
		}

		// A name with '/' matches the end of the object's hierarchy path.
		public static GameObject Find(string name, bool includeInactive)
		{
			return Objects.FirstOrDefault(obj => (includeInactive || obj.activeInHierarchy) && (name.Contains("/") ? ("/" + obj.Path()).EndsWith("/" + name) : obj.name == name));
		}

		public static void Register(int buildIndex, Action buildScene)
		{
			scenes[buildIndex] = buildScene;
		}

		// Replaces the scene: every object goes, the builder makes the new ones, then their
		// scripts wake, as when Unity opens a scene.
		public static void Load(int buildIndex)
		{
			foreach(GameObject obj in Objects.ToList())
			{
				obj.Remove();
			}
			Timers.Clear();
			Say("scene " + buildIndex + " loaded");
			loading = true;
			scenes[buildIndex]();
			loading = false;
			foreach(GameObject obj in Objects.ToList())
			{
				Wake(obj);
			}
		}

		// Forgets the scene, the stored prefs, the printed lines and the time scale.
		public static void Reset()
		{
			Objects.Clear();
			Timers.Clear();
			Lines.Clear();
			PlayerPrefs.DeleteAll();
			Time.timeScale = 1.0f;
			Input.acceleration = new Vector3(0.0f, 0.0f, 0.0f);
			Quitting = false;
		}

		public static void Run(float seconds)
		{
			for(int frame = 0; frame < Math.Round(seconds / FrameStep); frame++)
			{
				Frame();
			}
		}

		public static void PressKey(KeyCode key)
		{
			PressedKey = key;
			Frame();
			PressedKey = KeyCode.None;
		}

		// One frame: Start where due, Update, coroutines, LateUpdate, then timed destroys.
		static void Frame()
		{
			Time.deltaTime = FrameStep * Time.timeScale;
			List<MonoBehaviour> scripts = Objects.SelectMany(obj => obj.Components.OfType<MonoBehaviour>()).ToList();
			foreach(MonoBehaviour script in scripts.Where(Live).ToList())
			{
				if(script.enabled && !script.Started)
				{
					script.Started = true;
					Call(script, "Start");
				}
			}
			foreach(MonoBehaviour script in scripts)
			{
				if(Live(script) && script.enabled && script.Started)
				{
					Call(script, "Update");
				}
			}
			foreach(MonoBehaviour script in scripts)
			{
				if(Live(script))
				{
					script.StepCoroutines();
				}
			}
			foreach(MonoBehaviour script in scripts)
			{
				if(Live(script) && script.enabled && script.Started)
				{
					Call(script, "LateUpdate");
				}
			}
			for(int i = Timers.Count - 1; i >= 0; i--)
			{
				Timers[i] = new KeyValuePair<GameObject, float>(Timers[i].Key, Timers[i].Value - Time.deltaTime);
			}
			foreach(KeyValuePair<GameObject, float> timer in Timers.Where(timer => timer.Value <= 0.0001f).ToList())
			{
				Timers.Remove(timer);
				if(!timer.Key.Destroyed)
				{
					timer.Key.Remove();
				}
			}
		}

		static bool Live(MonoBehaviour script)
		{
			return !script.gameObject.Destroyed && script.gameObject.activeInHierarchy;
		}

		internal static void Add(GameObject obj)
		{
			Objects.Add(obj);
			foreach(Transform child in obj.transform.Children)
			{
				Add(child.gameObject);
			}
			if(obj.transform.parent == null)
			{
				Wake(obj);
			}
		}

		// Awake for each script not yet awake on the active part of the object's hierarchy.
		internal static void Wake(GameObject obj)
		{
			if(loading || !Objects.Contains(obj))
			{
				return;
			}
			foreach(MonoBehaviour script in obj.transform.GetComponentsInChildren<MonoBehaviour>())
			{
				if(!script.Awoken)
				{
					script.Awoken = true;
					Call(script, "Awake");
				}
			}
		}

		static void Call(MonoBehaviour script, string methodName)
		{
			MethodInfo method = script.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
			if(method != null)
			{
				Call(script, method, null);
			}
		}

		// An exception in a script is printed and the frame goes on, as in Unity's console.
		internal static void Call(MonoBehaviour script, MethodInfo method, object[] args)
		{
			try
			{
				method.Invoke(script, args);
			}
			catch(TargetInvocationException error)
			{
				Say("exception in " + script.GetType().Name + "." + method.Name + ": " + error.InnerException.GetType().Name + ": " + error.InnerException.Message);
			}
		}

		public static void Say(string line)
		{
			Lines.Add(line);
			Console.WriteLine(line);
		}
	}
}
