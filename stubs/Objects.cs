// Stand-in for the part of Unity's API that the game scripts call: objects, components, scripts
// and coroutines. Not Unity; nothing here draws or simulates physics.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public virtual string name { get; set; }

		// A copy of a GameObject with its components and children, as a root object.
		public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
		{
			if(original == null)
			{
				throw new ArgumentException("The Object you want to instantiate is null.");
			}
			// Only a GameObject can be copied here: any other original gives null and the call
			// throws, while Unity also clones a component together with its GameObject.
			GameObject copy = (original as GameObject).Copy(null);
			copy.name = copy.name + "(Clone)";
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			Host.Add(copy);
			return copy as T;
		}

		/// <summary>
		/// This removes a GameObject at once and ignores anything else, whereas Unity destroys
		/// later in the frame and also destroys components.
		/// </summary>
		public static void Destroy(Object obj)
		{
			(obj as GameObject)?.Remove();
		}

		/// <summary>
		/// A component passed here is ignored, whereas Unity would remove it after the delay.
		/// </summary>
		public static void Destroy(Object obj, float seconds)
		{
			if(obj is GameObject gameObject)
			{
				Host.Timers.Add(new KeyValuePair<GameObject, float>(gameObject, seconds));
			}
		}
	}

	public class GameObject : Object
	{
		internal readonly List<Component> Components = new List<Component>();
		internal bool Destroyed;
		public Transform transform { get; private set; }
		public string tag = "Untagged";
		public int layer;
		public bool activeSelf { get; private set; } = true;

		public GameObject(string name) : this(name, true)
		{
		}

		// Assets (prefabs) are made outside the scene and enter it only as copies.
		internal GameObject(string name, bool inScene)
		{
			this.name = name;
			transform = new Transform();
			transform.Attach(this);
			if(inScene)
			{
				Host.Add(this);
			}
		}

		public bool activeInHierarchy
		{
			get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive(bool value)
		{
			activeSelf = value;
			if(value)
			{
				Host.Wake(this);
			}
			else
			{
				foreach(MonoBehaviour script in transform.GetComponentsInChildren<MonoBehaviour>(true))
				{
					script.StopAllCoroutines();
				}
			}
		}

		public T GetComponent<T>() where T : class
		{
			return Components.OfType<T>().FirstOrDefault();
		}

		public T[] GetComponents<T>() where T : class
		{
			return Components.OfType<T>().ToArray();
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T();
			if(component is Transform replacement)
			{
				// A RectTransform takes the place of the plain Transform, as in Unity.
				replacement.Take(transform);
				Components.Remove(transform);
				transform = replacement;
			}
			component.Attach(this);
			Host.Wake(this);
			return component;
		}

		// Calls the method on every script of the object, public or not, as the engine does for
		// button taps, animation events and collisions.
		public void SendMessage(string methodName, object value = null)
		{
			bool received = false;
			foreach(MonoBehaviour script in Components.OfType<MonoBehaviour>().ToList())
			{
				MethodInfo method = script.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
				if(method == null)
				{
					continue;
				}
				received = true;
				ParameterInfo[] parameters = method.GetParameters();
				object[] args = parameters.Length == 0 ? null : new object[] { value is string text && parameters[0].ParameterType != typeof(string) ? Convert.ChangeType(text, parameters[0].ParameterType) : value };
				Host.Call(script, method, args);
			}
			if(!received)
			{
				Host.Say("SendMessage " + methodName + " has no receiver on " + name);
			}
		}

		// Active objects only; a name with '/' matches the end of the object's hierarchy path.
		public static GameObject Find(string name)
		{
			return Host.Find(name, false);
		}

		public static GameObject FindGameObjectWithTag(string tag)
		{
			return FindGameObjectsWithTag(tag).FirstOrDefault();
		}

		public static GameObject[] FindGameObjectsWithTag(string tag)
		{
			// A tag that is not defined just finds nothing in this stub, unlike Unity, which
			// throws.
			return Host.Objects.Where(obj => obj.activeInHierarchy && obj.tag == tag).ToArray();
		}

		internal string Path()
		{
			return transform.parent == null ? name : transform.parent.gameObject.Path() + "/" + name;
		}

		internal GameObject Copy(Transform parent)
		{
			GameObject copy = new GameObject(name, false);
			copy.transform.parent = parent;
			copy.tag = tag;
			copy.layer = layer;
			copy.activeSelf = activeSelf;
			foreach(Component component in Components)
			{
				if(component is Transform original)
				{
					if(original is RectTransform)
					{
						copy.AddComponent<RectTransform>();
					}
					copy.transform.localPosition = original.localPosition;
					copy.transform.rotation = original.rotation;
					copy.transform.localScale = original.localScale;
				}
				else
				{
					component.Copy().Attach(copy);
				}
			}
			foreach(Transform child in transform.Children.ToList())
			{
				child.gameObject.Copy(copy.transform);
			}
			return copy;
		}

		internal void Remove()
		{
			foreach(Transform child in transform.Children.ToList())
			{
				child.gameObject.Remove();
			}
			SetActive(false);
			Destroyed = true;
			transform.parent = null;
			Host.Objects.Remove(this);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; private set; }

		public Transform transform
		{
			get { return gameObject.transform; }
		}

		public string tag
		{
			get { return gameObject.tag; }
		}

		public override string name
		{
			get { return gameObject.name; }
			set { gameObject.name = value; }
		}

		public T GetComponent<T>() where T : class
		{
			return gameObject.GetComponent<T>();
		}

		public T[] GetComponentsInChildren<T>(bool includeInactive = false) where T : class
		{
			List<T> found = new List<T>();
			if(includeInactive || gameObject.activeInHierarchy)
			{
				found.AddRange(gameObject.Components.OfType<T>());
			}
			foreach(Transform child in transform.Children)
			{
				found.AddRange(child.GetComponentsInChildren<T>(includeInactive));
			}
			return found.ToArray();
		}

		internal void Attach(GameObject owner)
		{
			gameObject = owner;
			owner.Components.Add(this);
		}

		// The copy keeps every field value of this component.
		internal virtual Component Copy()
		{
			// This is a shallow copy: fields that point at objects in the original hierarchy still
			// point there, whereas Unity's Instantiate redirects them to the matching copies.
			return (Component)MemberwiseClone();
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool Awoken;
		internal bool Started;
		List<IEnumerator> routines = new List<IEnumerator>();
		Dictionary<IEnumerator, float> waits = new Dictionary<IEnumerator, float>();

		internal override Component Copy()
		{
			MonoBehaviour copy = (MonoBehaviour)base.Copy();
			copy.Awoken = false;
			copy.Started = false;
			copy.routines = new List<IEnumerator>();
			copy.waits = new Dictionary<IEnumerator, float>();
			return copy;
		}

		// Finds the (private) IEnumerator method by name and runs it to its first yield.
		public void StartCoroutine(string methodName, object value = null)
		{
			MethodInfo method = GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			IEnumerator routine = (IEnumerator)method.Invoke(this, method.GetParameters().Length == 0 ? null : new object[] { value });
			routines.Add(routine);
			Step(routine);
		}

		public void StopAllCoroutines()
		{
			routines.Clear();
		}

		internal void StepCoroutines()
		{
			foreach(IEnumerator routine in routines.ToList())
			{
				if(routines.Contains(routine))
				{
					waits[routine] -= Time.deltaTime;
					if(waits[routine] <= 0.0001f)
					{
						Step(routine);
					}
				}
			}
		}

		void Step(IEnumerator routine)
		{
			bool more;
			try
			{
				more = routine.MoveNext();
			}
			catch(Exception error)
			{
				Host.Say("exception in " + GetType().Name + ": " + error.Message);
				more = false;
			}
			if(more)
			{
				WaitForSeconds wait = routine.Current as WaitForSeconds;
				waits[routine] = wait == null ? 0.0f : wait.Seconds;
			}
			else
			{
				routines.Remove(routine);
			}
		}
	}

	public class WaitForSeconds
	{
		internal readonly float Seconds;

		public WaitForSeconds(float seconds)
		{
			Seconds = seconds;
		}
	}

	public class Transform : Component
	{
		internal readonly List<Transform> Children = new List<Transform>();
		Transform parentTransform;
		public Vector3 localPosition;
		public Quaternion rotation = Quaternion.identity;
		public Vector3 localScale = new Vector3(1.0f, 1.0f, 1.0f);

		// World position is the parent's plus the local one; rotation and scale are only stored.
		public Vector3 position
		{
			get { return parentTransform == null ? localPosition : parentTransform.position + localPosition; }
			set { localPosition = parentTransform == null ? value : value - parentTransform.position; }
		}

		// Keeps the world position, as Unity does.
		public Transform parent
		{
			get { return parentTransform; }
			set
			{
				Vector3 world = position;
				parentTransform?.Children.Remove(this);
				parentTransform = value;
				parentTransform?.Children.Add(this);
				position = world;
			}
		}

		internal void Take(Transform other)
		{
			localPosition = other.localPosition;
			rotation = other.rotation;
			localScale = other.localScale;
			parentTransform = other.parentTransform;
			parentTransform?.Children.Remove(other);
			parentTransform?.Children.Add(this);
			Children.AddRange(other.Children);
			foreach(Transform child in other.Children)
			{
				child.parentTransform = this;
			}
		}
	}

	public class RectTransform : Transform
	{
	}
}
