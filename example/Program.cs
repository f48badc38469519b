using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

// Does the host's part that Unity would: loads build index 0, then reads typed commands, one a
// line, and delivers them to the scripts as taps, collisions, animation events and frames.
public static class Program
{
	public static void Main()
	{
		Scenes.Register();
		Host.Load(0);
		string line;
		while(!Host.Quitting && (line = Console.ReadLine()) != null)
		{
			Execute(line);
		}
	}

	public static void Execute(string line)
	{
		string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		if(words.Length == 0)
		{
			return;
		}
		GameObject obj = words.Length > 1 ? Host.Find(words[1], words[0] == "show") : null;
		if(words.Length > 1 && obj == null && words[0] != "wait" && words[0] != "key" && words[0] != "tilt")
		{
			Host.Say("no object " + words[1]);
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
			Host.Run(Number(words[1]));
		}
		else if(words[0] == "key" && words.Length > 1)
		{
			Host.PressKey(Enum.Parse<KeyCode>(words[1]));
		}
		else if(words[0] == "tilt" && words.Length > 1)
		{
			Input.acceleration = new Vector3(Number(words[1]), 0.0f, 0.0f);
		}
		else if(words[0] == "slide" && words.Length > 2)
		{
			obj.GetComponent<Scrollbar>().value = Number(words[2]);
		}
		else if(words[0] == "show" && words.Length > 1)
		{
			Show(obj);
		}
		else if(words[0] == "prefs")
		{
			foreach(var pref in Host.Prefs)
			{
				Host.Say(pref.Key + " = " + pref.Value);
			}
			Host.Say("points: player " + Game_Manager.PlayerZombiePoints + " (_1 " + Game_Manager.PlayerZombiePoints_1 + ", _2 " + Game_Manager.PlayerZombiePoints_2 + "), enemy " + Game_Manager.EnemyZombiePoints + " (_1 " + Game_Manager.EnemyZombiePoints_1 + ", _2 " + Game_Manager.EnemyZombiePoints_2 + ")");
		}
		else
		{
			Host.Say("unknown command: " + line);
		}
	}

	static float Number(string text)
	{
		return float.Parse(text, CultureInfo.InvariantCulture);
	}

	// Whether it is active, where it is, and the plain state of each component.
	static void Show(GameObject obj)
	{
		Host.Say(obj.name + ": active " + obj.activeInHierarchy + ", position " + obj.transform.position + ", local " + obj.transform.localPosition + ", scale " + obj.transform.localScale);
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
