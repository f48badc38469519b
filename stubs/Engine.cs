// Stand-in for the part of Unity's API that the game scripts call: values, assets, components and
// the engine's static services. Not Unity; sounds, triggers, URLs and the like are printed lines.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public struct Vector3
	{
		public float x;
		public float y;
		public float z;

		public Vector3(float x, float y, float z = 0.0f)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 zero { get { return new Vector3(0.0f, 0.0f, 0.0f); } }
		public static Vector3 up { get { return new Vector3(0.0f, 1.0f, 0.0f); } }
		public static Vector3 right { get { return new Vector3(1.0f, 0.0f, 0.0f); } }
		public static Vector3 left { get { return new Vector3(-1.0f, 0.0f, 0.0f); } }

		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator -(Vector3 a) { return new Vector3(-a.x, -a.y, -a.z); }
		public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }

		public static float Distance(Vector3 a, Vector3 b)
		{
			Vector3 d = a - b;
			return (float)Math.Sqrt(d.x * d.x + d.y * d.y + d.z * d.z);
		}

		public override string ToString()
		{
			return string.Format(System.Globalization.CultureInfo.InvariantCulture, "({0:0.##}, {1:0.##}, {2:0.##})", x, y, z);
		}
	}

	public struct Quaternion
	{
		public float x;
		public float y;
		public float z;
		public float w;

		public static Quaternion identity { get { return new Quaternion { w = 1.0f }; } }
	}

	public struct Color32
	{
		public byte r;
		public byte g;
		public byte b;
		public byte a;

		public Color32(byte r, byte g, byte b, byte a)
		{
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}
	}

	/// <summary>
	/// Only None and Escape exist here, so the key command accepts no other key; Unity's KeyCode
	/// has a member for every key.
	/// </summary>
	public enum KeyCode
	{
		None,
		Escape
	}

	public static class Time
	{
		public static float deltaTime;
		public static float timeScale = 1.0f;
	}

	// The host sets the tilt and the key down for a frame.
	public static class Input
	{
		/// <summary>
		/// This is settable here so that the host can tilt the device; in Unity it is read-only.
		/// </summary>
		public static Vector3 acceleration;

		public static bool GetKeyDown(KeyCode key)
		{
			return Host.PressedKey == key;
		}
	}

	// Kept in memory; the host reads and writes them through Host.Prefs.
	public static class PlayerPrefs
	{
		internal static readonly SortedDictionary<string, object> Values = new SortedDictionary<string, object>();

		public static bool HasKey(string key) { return Values.ContainsKey(key); }
		public static int GetInt(string key) { return Values.TryGetValue(key, out object value) && value is int number ? number : 0; }
		public static string GetString(string key, string defaultValue = "") { return Values.TryGetValue(key, out object value) && value is string text ? text : defaultValue; }
		public static void SetInt(string key, int value) { Values[key] = value; }
		public static void SetString(string key, string value) { Values[key] = value; }
		public static void DeleteAll() { Values.Clear(); }
	}

	// Missing art: every asset is a blank placeholder named after the path's last part, and a
	// GameObject stays out of the scene until it is instantiated.
	public static class Resources
	{
		/// <summary>
		/// Unlike Unity, which returns null when no asset sits at the path, this stub always
		/// returns a new blank object of type T.
		/// </summary>
		public static T Load<T>(string path) where T : Object
		{
			string name = path.Substring(path.LastIndexOf('/') + 1);
			Object asset = typeof(T) == typeof(GameObject) ? new GameObject(name, false) : (Object)Activator.CreateInstance(typeof(T));
			asset.name = name;
			return (T)asset;
		}
	}

	public static class Random
	{
		static readonly System.Random generator = new System.Random();

		public static int Range(int min, int max)
		{
			return generator.Next(min, max);
		}
	}

	public static class Application
	{
		public static void LoadLevel(int index)
		{
			Host.Load(index);
		}

		public static void OpenURL(string url)
		{
			Host.Say("url opened: " + url);
		}

		public static void Quit()
		{
			Host.Say("quit");
			Host.Quitting = true;
		}
	}

	public static class Screen
	{
		public static int sleepTimeout;
	}

	public static class SleepTimeout
	{
		public const int NeverSleep = -1;
	}

	public static class Handheld
	{
		public static void Vibrate()
		{
			Host.Say("vibration");
		}
	}

	public class Sprite : Object
	{
	}

	public class AudioClip : Object
	{
	}

	public class PhysicsMaterial2D : Object
	{
	}

	public class SpriteRenderer : Behaviour
	{
		public Sprite sprite;
	}

	public class Collider2D : Behaviour
	{
	}

	// The host delivers collisions; the physics engine is not rebuilt.
	public class Collision2D
	{
		public Collider2D collider { get; private set; }

		public Collision2D(Collider2D collider)
		{
			this.collider = collider;
		}
	}

	public class Rigidbody2D : Component
	{
		public float gravityScale = 1.0f;
		public bool isKinematic;
		public Vector3 velocity;
		public float mass = 1.0f;
		// Host side: the forces and torque added so far.
		public Vector3 totalForce;
		public float totalTorque;

		/// <summary>
		/// Forces and torque are only summed in this stub and never move the body, whereas Unity's
		/// physics applies them.
		/// </summary>
		public void AddForce(Vector3 force)
		{
			totalForce = totalForce + force;
		}

		public void AddTorque(float torque)
		{
			totalTorque += torque;
		}
	}

	public class ConstantForce2D : Behaviour
	{
		public Vector3 force;
	}

	public class HingeJoint2D : Behaviour
	{
	}

	public class Animator : Behaviour
	{
		public void SetTrigger(string name)
		{
			Host.Say("trigger " + gameObject.name + ": " + name);
		}
	}

	public class Animation : Behaviour
	{
	}

	public class AudioSource : Behaviour
	{
		public void PlayOneShot(AudioClip clip)
		{
			Host.Say("sound " + gameObject.name + ": " + clip.name);
		}
	}

	public class AudioListener : Behaviour
	{
	}

	public class Camera : Behaviour
	{
		// The active object tagged MainCamera.
		public static Camera main
		{
			get { return GameObject.FindGameObjectWithTag("MainCamera")?.GetComponent<Camera>(); }
		}
	}
}
