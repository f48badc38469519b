using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

// The scenes are not Unity files: each builder makes just the objects that the scripts look up by
// name, path or tag, with the components they get, and fills the inspector fields they read.
public static class Scenes
{
	public static void Register()
	{
		Host.Register(0, Intro);
		Host.Register(1, MainMenu);
	}

	// Build index 0: the intro animation, whose events call UI_Events_Manager.
	static void Intro()
	{
		GameObject intro = new GameObject("Intro");
		intro.AddComponent<Animator>();
		intro.AddComponent<UI_Events_Manager>();
	}

	// Build index 1: the main menu, its panels and the character that tries the armour on.
	static void MainMenu()
	{
		MainCamera();
		UI_Main_Manager manager = new GameObject("UI_Main_Manager").AddComponent<UI_Main_Manager>();
		manager.MainGameStartGrpObj = Panel("Main_Game_Start_Grp", true);
		manager.GameModeGrpObj = Panel("Game_Mode_Grp", false);
		manager.ShopGrpObj = Panel("Shop_Grp", false);
		manager.GameDifficultyGrpObj = Panel("Game_Difficulty_Grp", false);
		manager.GameRulesGrpObj = Panel("Game_Rules_Grp", false);
		manager.GameLoadingGrpObj = Panel("Game_Loading_Grp", false);
		Fill(manager);

		GameObject player = new GameObject("Player_Zombie");
		player.transform.position = new Vector3(1.0f, -4.42f, 0.0f);
		foreach(string item in Game_Manager.ArmorDurability.Keys)
		{
			GameObject piece = Child(item, player);
			piece.tag = "Armor_Player";
			piece.AddComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>(item + "_0");
			piece.AddComponent<Collider2D>();
		}

		// Outside the panels, since the menu finds them whichever panel is open.
		Button("Sound_Vibration_Btn", null).GetComponent<Image>().sprite = manager.SoundVibrationEnableSprite;
		Button("Shop_Btn", null);
		Button("CyvaLia_Logo_Btn", null);
		Ui("Player_Coins_Bkg", null).AddComponent<Image>();
		Ui("Player_Coins_Txt", null).AddComponent<Text>();
		Ui("Indicator_Btn", null).AddComponent<Image>();
		new GameObject("Stage_Bkg").AddComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("Stage_Bkg");

		Button("Easy_Btn", manager.GameDifficultyGrpObj);
		Button("Medium_Btn", manager.GameDifficultyGrpObj);
		Button("Hard_Btn", manager.GameDifficultyGrpObj);

		Ui("Pin_Bkg", manager.GameRulesGrpObj).AddComponent<Image>();
		string[] rules = { "Timer", "Score", "Nightmare" };
		for(int row = 0; row < 3; row++)
		{
			for(int column = 1; column <= 3; column++)
			{
				GameObject rule = Button(rules[row] + "_Rule_" + column + "_Btn", manager.GameRulesGrpObj);
				rule.transform.localPosition = new Vector3(100.0f * column, 140.0f - 140.0f * row, 0.0f);
				Ui("Text", rule).AddComponent<Text>();
			}
		}

		foreach(string tab in new[] { "Brain", "Chest", "Arm", "Hand", "Foot" })
		{
			Button(tab + "_Tab_Btn", manager.ShopGrpObj);
		}
		Ui("Price_Txt", manager.ShopGrpObj).AddComponent<Text>();
		Ui("Armor_Item_Durablility_Txt", manager.ShopGrpObj).AddComponent<Text>();
		Button("Buy_Equip_Btn", manager.ShopGrpObj);
		foreach(string item in Game_Manager.ArmorDurability.Keys)
		{
			GameObject image = Ui(item, manager.ShopGrpObj);
			image.tag = "UI_" + item.Substring(0, item.Length - 2);
			image.AddComponent<Image>().sprite = Resources.Load<Sprite>(item);
		}
	}

	static void MainCamera()
	{
		GameObject camera = new GameObject("Main Camera");
		camera.tag = "MainCamera";
		camera.AddComponent<Camera>();
		camera.AddComponent<AudioSource>();
		camera.AddComponent<AudioListener>();
	}

	static GameObject Panel(string name, bool active)
	{
		GameObject panel = Ui(name, null);
		panel.AddComponent<Animator>();
		panel.SetActive(active);
		return panel;
	}

	static GameObject Child(string name, GameObject parent)
	{
		GameObject obj = new GameObject(name);
		obj.transform.parent = parent == null ? null : parent.transform;
		obj.transform.localPosition = Vector3.zero;
		return obj;
	}

	static GameObject Ui(string name, GameObject parent)
	{
		GameObject obj = Child(name, parent);
		obj.AddComponent<RectTransform>();
		return obj;
	}

	static GameObject Button(string name, GameObject parent)
	{
		GameObject button = Ui(name, parent);
		button.AddComponent<Image>();
		button.AddComponent<Button>();
		return button;
	}

	// Each inspector field left empty gets a blank placeholder asset named after the field.
	static void Fill(MonoBehaviour script)
	{
		foreach(FieldInfo field in script.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
		{
			if(field.GetValue(script) == null && typeof(Object).IsAssignableFrom(field.FieldType))
			{
				field.SetValue(script, typeof(Resources).GetMethod("Load").MakeGenericMethod(field.FieldType).Invoke(null, new object[] { field.Name }));
			}
		}
	}
}
