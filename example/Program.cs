using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

// Does the host's part that Unity would: loads build index 0, then reads typed commands, one a
// line, and delivers them to the scripts as taps, collisions, animation events and frames.
public static class Program
{
	// The optional argument is a prefs file: its keys are loaded before build index 0, and every
	// key is written back to it when the run ends, as Unity keeps PlayerPrefs on disk.
	public static void Main(string[] args)
	{
		string prefsFile = args.Length > 0 ? args[0] : null;
		if(prefsFile != null && File.Exists(prefsFile))
		{
			foreach(string[] pref in File.ReadAllLines(prefsFile).Where(text => text.Contains('=')).Select(text => text.Split('=', 2)))
			{
				string value = pref[1].Trim();
				Host.Prefs[pref[0].Trim()] = int.TryParse(value, NumberStyles.Integer, CultureInfo.InvariantCulture, out int number) ? number : value;
			}
		}
		Scenes.Register();
		Host.Load(0);
		string line;
		while(!Host.Quitting && (line = Console.ReadLine()) != null)
		{
			Execute(line);
		}
		if(prefsFile != null)
		{
			File.WriteAllLines(prefsFile, PrefLines());
		}
	}

	public static void Execute(string line)
	{
		string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		if(words.Length == 0)
		{
			return;
		}
		// show takes the rest of the line as the name, which may have a space (Main Camera).
		string name = words[0] == "show" ? string.Join(' ', words.Skip(1)) : words.ElementAtOrDefault(1);
		GameObject obj = words.Length > 1 ? Host.Find(name, words[0] == "show") : null;
		if(words.Length > 1 && obj == null && words[0] != "wait" && words[0] != "key" && words[0] != "tilt")
		{
			Host.Say("no object " + name);
			return;
		}
		if(words[0] == "call" && words.Length > 2)
		{
			obj.SendMessage(words[2], words.Length > 3 ? words[3] : null);
		}
		else if((words[0] == "hit" || words[0] == "enter") && words.Length > 2)
		{
			// The physics engine's part: only an active, enabled collider touches the ball.
			Collider2D other = GameObject.Find(words[2])?.GetComponent<Collider2D>();
			if(other == null || !other.enabled)
			{
				Host.Say("no collider on " + words[2]);
			}
			else if(words[0] == "hit")
			{
				obj.SendMessage("OnCollisionEnter2D", new Collision2D(other));
			}
			else
			{
				obj.SendMessage("OnTriggerEnter2D", other);
			}
		}
		else if(words[0] == "wait" && words.Length > 1)
		{
			if(Number(words[1], out float seconds))
			{
				Host.Run(seconds);
			}
		}
		else if(words[0] == "key" && words.Length > 1)
		{
			if(Enum.TryParse(words[1], out KeyCode key) && Enum.IsDefined(key))
			{
				Host.PressKey(key);
			}
			else
			{
				Host.Say("no key " + words[1]);
			}
		}
		else if(words[0] == "tilt" && words.Length > 1)
		{
			if(Number(words[1], out float x))
			{
				Input.acceleration = new Vector3(x, 0.0f, 0.0f);
			}
		}
		else if(words[0] == "slide" && words.Length > 2)
		{
			Scrollbar scrollbar = obj.GetComponent<Scrollbar>();
			if(scrollbar == null)
			{
				Host.Say("no scrollbar on " + name);
			}
			else if(Number(words[2], out float value))
			{
				scrollbar.value = value;
			}
		}
		// The physics engine's part: where a body's flight has taken it.
		else if(words[0] == "move" && words.Length > 3)
		{
			if(Number(words[2], out float x) && Number(words[3], out float y))
			{
				obj.transform.position = new Vector3(x, y, obj.transform.position.z);
			}
		}
		else if(words[0] == "show" && words.Length > 1)
		{
			Show(obj);
		}
		else if(words[0] == "prefs")
		{
			foreach(string pref in PrefLines())
			{
				Host.Say(pref);
			}
			Host.Say("points: player " + Game_Manager.PlayerZombiePoints + " (_1 " + Game_Manager.PlayerZombiePoints_1 + ", _2 " + Game_Manager.PlayerZombiePoints_2 + "), enemy " + Game_Manager.EnemyZombiePoints + " (_1 " + Game_Manager.EnemyZombiePoints_1 + ", _2 " + Game_Manager.EnemyZombiePoints_2 + ")");
		}
		else
		{
			Host.Say("unknown command: " + line);
		}
	}

	// A number the example can't read gets one line, and the session goes on.
	static bool Number(string text, out float number)
	{
		bool read = float.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out number);
		if(!read)
		{
			Host.Say("not a number: " + text);
		}
		return read;
	}

	// One line for each stored key, as the prefs command prints them and the prefs file holds them.
	static string[] PrefLines()
	{
		return Host.Prefs.Select(pref => pref.Key + " = " + pref.Value).ToArray();
	}

	// Whether it is active, where it is, and the plain state of each component.
	static void Show(GameObject obj)
	{
		Host.Say(Game_Manager.GetGameObjectPath(obj.transform) + ": active " + obj.activeInHierarchy + ", position " + obj.transform.position + ", local " + obj.transform.localPosition + ", scale " + obj.transform.localScale);
		foreach(Component component in obj.GetComponents<Component>().Where(component => !(component is Transform)))
		{
			string state = string.Join(", ", component.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance)
				.Select(field => new { field.Name, Value = field.GetValue(component) })
				.Where(field => field.Value is ValueType || field.Value is string || field.Value is Sprite)
				.Select(field => field.Name + " " + (field.Value is Sprite sprite ? sprite.name : field.Value is Color32 color ? color.r + "/" + color.g + "/" + color.b + "/" + color.a : field.Value)));
			Host.Say("  " + component.GetType().Name + ": " + state);
		}
	}
}
