/*
 * Register gives Host one builder for each of build indexes 0, 1 and 2, and Host.Load runs the
 * requested builder after clearing the scene. Each builder makes objects through small helpers
 * that parent, tag and equip them. It then sets some inspector fields by hand and passes each
 * script to Fill for the rest. Host.Wake does nothing while a scene loads, so every Awake runs
 * after its builder returns and sees those fields already set. The active state matters because
 * GameObject.Find sees only active objects.
 */
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

// The scenes are not Unity files: each builder makes just the objects that the scripts look up by
// name, path or tag, with the components they get, and fills the inspector fields they read.
public static class Scenes
{
	public static void Register()
	{
		// Program loads index 0 first; Application.LoadLevel reaches the other two.
		Host.Register(0, Intro);
		Host.Register(1, MainMenu);
		Host.Register(2, Match);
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
		// Fill replaces only fields that are still null, so the six panels set above keep their
		// values.
		Fill(manager);

		GameObject player = new GameObject("Player_Zombie");
		player.transform.position = new Vector3(1.0f, -4.42f, 0.0f);
		// There is one piece for each key of Game_Manager.ArmorDurability. Child puts each piece
		// at Player_Zombie's world point, (1, -4.42).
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

		// The difficulty buttons sit under a panel built inactive, so GameObject.Find sees them
		// only once that panel is shown.
		Button("Easy_Btn", manager.GameDifficultyGrpObj);
		Button("Medium_Btn", manager.GameDifficultyGrpObj);
		Button("Hard_Btn", manager.GameDifficultyGrpObj);

		Ui("Pin_Bkg", manager.GameRulesGrpObj).AddComponent<Image>();
		string[] rules = { "Timer", "Score", "Nightmare" };
		// The rules form a 3 by 3 grid: row picks the kind and column 1 to 3 the option.
		// Score_Rule_2_Btn (row 1, column 2) lands at local (200, 0), and Nightmare_Rule_3_Btn at
		// (300, -140).
		for(int row = 0; row < 3; row++)
		{
			for(int column = 1; column <= 3; column++)
			{
				GameObject rule = Button(rules[row] + "_Rule_" + column + "_Btn", manager.GameRulesGrpObj);
				rule.transform.localPosition = new Vector3(100.0f * column, 140.0f - 140.0f * row, 0.0f);
				// Nine objects share the name Text, so only a path such as Timer_Rule_1_Btn/Text
				// picks out one of them.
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
			// The tag drops the key's last two characters, so a key Chest_Protection_A would give
			// UI_Chest_Protection. A key shorter than two characters makes Substring throw.
			image.tag = "UI_" + item.Substring(0, item.Length - 2);
			image.AddComponent<Image>().sprite = Resources.Load<Sprite>(item);
		}
	}

	// Build index 2: the match, with every mode's props, the two zombies and the ball.
	static void Match()
	{
		MainCamera();
		// The player stands at x 5 and the enemy at x -5, each with its own armour set.
		Zombie("Player", 5.0f, "Chest_Protection_A", "L_R_Foot_Protection_A").AddComponent<Player_Manager>();
		Zombie("Enemy", -5.0f, "Chest_Protection_B", "L_R_Foot_Protection_B").AddComponent<Enemy_Manager>();

		GameObject ball = new GameObject("Ball");
		ball.transform.position = new Vector3(3.6f, 10.0f, 0.0f);
		ball.AddComponent<Rigidbody2D>();
		ball.AddComponent<ConstantForce2D>();
		ball.AddComponent<Animator>();
		ball.AddComponent<AudioSource>();
		Child("Shadow_A", ball);
		Child("Shadow_B", ball);
		Child("Arrow_Indicator_A", ball);
		Ball_Manager manager = ball.AddComponent<Ball_Manager>();
		// Arrays are filled by hand because Fill skips them: an array type is not a
		// UnityEngine.Object.
		manager.BallSpikesImpactSd = new[] { Resources.Load<AudioClip>("BallSpikesImpactSd_0"), Resources.Load<AudioClip>("BallSpikesImpactSd_1"), Resources.Load<AudioClip>("BallSpikesImpactSd_2"), Resources.Load<AudioClip>("BallSpikesImpactSd_3") };
		Fill(manager);

		UI_InGame_Manager inGame = new GameObject("UI_InGame_Manager").AddComponent<UI_InGame_Manager>();
		// There are five bonus slots, indexes 0 to 4, loaded as EffectsObj_n and BonusSd_n.
		inGame.EffectsObj = new GameObject[5];
		inGame.BonusSd = new AudioClip[5];
		for(int bonus = 0; bonus < 5; bonus++)
		{
			inGame.EffectsObj[bonus] = Resources.Load<GameObject>("EffectsObj_" + bonus);
			inGame.BonusSd[bonus] = Resources.Load<AudioClip>("BonusSd_" + bonus);
		}
		inGame.WinPopUpObj = Panel("Win_PopUp", false);
		// This coin text lives inside the hidden win popup, so an active-only Find reaches it only
		// after the popup is shown.
		Ui("Player_Coins_Txt", inGame.WinPopUpObj).AddComponent<Text>();
		inGame.LoosePopUpObj = Panel("Loose_PopUp", false);
		Fill(inGame);

		GameObject crouch = Ui("Crouch_Btn", null);
		// The crouch scrollbar starts centred at 0.5, and the slide command sets its value.
		crouch.AddComponent<Scrollbar>().value = 0.5f;
		Ui("Crouch_Btn_Handle", crouch).AddComponent<Image>();
		foreach(string name in new[] { "Walk_Forward_Btn", "Walk_Backward_Btn", "Shoot_Btn", "Game_Param_Timer_Bkg", "Game_Param_Score_Bkg", "Pause_Btn" })
		{
			Button(name, null);
		}
		Ui("Game_Param_Txt", null).AddComponent<Text>();
		Ui("Black_Bkg", null).AddComponent<Image>().enabled = false;

		foreach(string name in new[] { "Player_Football_Cage_Background", "Player_Football_Cage_Forground", "Enemy_Football_Cage_Background", "Enemy_Football_Cage_Forground", "Player_Basketball_Panel_Background", "Player_Basketball_Panel_Forground", "Enemy_Basketball_Panel_Background", "Enemy_Basketball_Panel_Forground", "Volleyball_Net_Forground" })
		{
			new GameObject(name).AddComponent<Animator>();
		}
		// Collider makes each prop, trigger and pickup a root object at the given world point.
		Collider("Training_Enemy", -5.0f, 0.0f).AddComponent<Animator>();
		Collider("Football_Cage_Nightmare_A_Player", 8.0f, 3.0f);
		Collider("Football_Cage_Nightmare_A_Enemy", -8.0f, 3.0f);
		Collider("Football_Cage_Props", 8.0f, 5.0f);
		Collider("Player_Zombie_Points_Trigger", 8.0f, 5.0f);
		Collider("Enemy_Zombie_Points_Trigger", -8.0f, 5.0f);
		Collider("Right_Limit_Basketball", 10.0f, 0.0f);
		Collider("Left_Limit_Basketball", -10.0f, 0.0f);
		Collider("Ground", 0.0f, 0.0f).tag = "Ground";
		// All five bonus pickups share the point (0, 8).
		foreach(string name in new[] { "Rage", "Speed", "Mega_Ball", "Slow_Motion", "Invincible" })
		{
			Collider(name, 0.0f, 8.0f);
		}
	}

	// A zombie at x with a chest and a foot under armour, an eye, a foot, hair, and a brain under
	// the head pieces; side is "Player" or "Enemy".
	static GameObject Zombie(string side, float x, string chestArmor, string footArmor)
	{
		// Every part not given another tag carries this side tag, for example Enemy_Zombie_Parts.
		string parts = side + "_Zombie_Parts";
		GameObject zombie = new GameObject(side + "_Zombie");
		zombie.transform.position = new Vector3(x, 0.0f, 0.0f);
		zombie.AddComponent<Animator>();
		zombie.AddComponent<AudioSource>();
		// Only the player zombie is tagged Player; the enemy keeps Untagged.
		if(side == "Player")
		{
			zombie.tag = "Player";
		}
		GameObject chest = Child("Pivot_Chest", zombie);
		// Chest, upper jaw, brain and right foot get disabled colliders, so a hit or enter command
		// naming them is refused. On the chest and right foot, the armour is what can be hit.
		Armor(chestArmor, Part("Chest", chest, parts, false), side);
		GameObject hinge = Child("Hinge_Head", chest);
		hinge.AddComponent<Rigidbody2D>();
		hinge.AddComponent<HingeJoint2D>();
		GameObject head = Child("Pivot_Head", hinge);
		Part("Hair", head, "Untagged", true);
		Part("L_Eye", head, parts, true);
		Part("Eyeball_" + side + "_Zombie", head, "Untagged", true);
		Part("Upper_Jaw_" + side + "_Zombie", head, parts, false);
		// Brain is a tag here. Front_Head and Back_Head are children of the brain, so deactivating
		// the brain hides them as well.
		GameObject brain = Part("Brain_" + side + "_Zombie", head, "Brain", false);
		Part("Front_Head", brain, parts, true);
		Part("Back_Head", brain, parts, true);
		Part("L_Foot", zombie, parts, true);
		Armor(footArmor, Part("R_Foot", zombie, parts, false), side);
		return zombie;
	}

	/// <summary>
	/// The hittable argument only sets the collider's enabled flag, which the hit and enter
	/// commands check.
	/// </summary>
	static GameObject Part(string name, GameObject parent, string tag, bool hittable)
	{
		GameObject part = Child(name, parent);
		part.tag = tag;
		part.AddComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>(name);
		part.AddComponent<Collider2D>().enabled = hittable;
		return part;
	}

	/// <summary>
	/// The piece becomes a child of the body part and is tagged Armor_Player or Armor_Enemy.
	/// </summary>
	static void Armor(string name, GameObject body, string side)
	{
		GameObject piece = Child(name, body);
		piece.tag = "Armor_" + side;
		piece.AddComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>(name + "_0");
		piece.AddComponent<Collider2D>();
		piece.AddComponent<Animation>().enabled = false;
		piece.AddComponent<Armor_Manager>();
	}

	static GameObject Collider(string name, float x, float y)
	{
		GameObject obj = new GameObject(name);
		obj.transform.position = new Vector3(x, y, 0.0f);
		obj.AddComponent<Collider2D>();
		return obj;
	}

	/// <summary>
	/// The MainCamera tag is what lets Camera.main find this object.
	/// </summary>
	static void MainCamera()
	{
		GameObject camera = new GameObject("Main Camera");
		camera.tag = "MainCamera";
		camera.AddComponent<Camera>();
		camera.AddComponent<AudioSource>();
		camera.AddComponent<AudioListener>();
	}

	/// <summary>
	/// A panel built inactive keeps its scripts asleep, because Wake skips inactive parts of a
	/// hierarchy until SetActive(true) is called.
	/// </summary>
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
		// The parent setter keeps the world position. A new object placed under Player_Zombie at
		// (1, -4.42) would therefore get local (-1, 4.42); resetting to zero puts it on the
		// parent.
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
			// Only null fields whose type derives from UnityEngine.Object are filled; fields
			// already set and arrays are left alone.
			if(field.GetValue(script) == null && typeof(Object).IsAssignableFrom(field.FieldType))
			{
				// This calls Resources.Load<T> with T set to the field's type, and Load is the
				// only method of that name in Resources. The placeholder is named after the field,
				// so WinA_Sd gets an AudioClip named WinA_Sd.
				field.SetValue(script, typeof(Resources).GetMethod("Load").MakeGenericMethod(field.FieldType).Invoke(null, new object[] { field.Name }));
			}
		}
	}
}
