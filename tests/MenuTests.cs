/*
 * Checks the main menu by loading scene 1 and pressing its buttons through typed call commands. It
 * covers stored settings, panel changes, shop try-on, buying, rule labels, loading timing and ads.
 * Ads counts the host's "ad shown" lines, which StartAppWrapper prints only when a loaded ad is
 * shown, so each count is ads actually displayed.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// Each main-menu feature through the example's scenes and the real scripts.
public class MenuTests
{
	// A first run of the menu, one frame in.
	static void Menu()
	{
		Host.Reset();
		Scenes.Register();
		Host.Load(1);
		Host.Run(0.02f);
	}

	// The match tests type their commands and look objects up through these two as well.
	internal static void Do(params string[] commands)
	{
		foreach(string command in commands)
		{
			// Commands run in the given order, so a wait lets the earlier calls' timed effects
			// play out before the later commands run.
			Program.Execute(command);
		}
	}

	internal static T Get<T>(string name) where T : class
	{
		// Passing true also finds inactive objects, which GameObject.Find would miss, so hidden
		// panels and popups can still be checked.
		return Host.Find(name, true).GetComponent<T>();
	}

	static bool Active(string name)
	{
		// activeInHierarchy is false when any parent is inactive, so an object inside a hidden
		// group reads as inactive.
		return Host.Find(name, true).activeInHierarchy;
	}

	static int Ads()
	{
		return Host.Lines.Count(line => line == "ad shown");
	}

	[Fact]
	public void LaunchStoresDefaultsShowsEquippedArmourAndAnAdFollowsCoinsAndQuits()
	{
		Menu();
		// A first launch stores these defaults, wears only the equipped chest plate and shows one
		// ad.
		Assert.Equal("Football_Deathmatch", PlayerPrefs.GetString("PlayerSettings_GameMode"));
		Assert.Equal("Tutorial", PlayerPrefs.GetString("PlayerSettings_GameDifficulty"));
		Assert.Equal("Timer", PlayerPrefs.GetString("PlayerSettings_GameRules"));
		Assert.Equal(5, PlayerPrefs.GetInt("PlayerSettings_GameParam"));
		Assert.Equal(100100100, PlayerPrefs.GetInt("PlayerSettings_PlayerCoins"));
		Assert.Equal("Chest_Protection_A", PlayerPrefs.GetString("PlayerSettings_PurshasedArmor"));
		Assert.True(PlayerPrefs.HasKey("PlayerSettings_AdsShop"));
		Assert.True(Get<SpriteRenderer>("Player_Zombie/Chest_Protection_A").enabled);
		Assert.False(Get<SpriteRenderer>("Player_Zombie/Chest_Protection_B").enabled);
		Assert.False(Get<Collider2D>("Player_Zombie/Brain_Protection_A").enabled);
		Assert.Equal(1, Ads());

		// The coin label follows PlayerPrefs within one frame, and Escape quits.
		PlayerPrefs.SetInt("PlayerSettings_PlayerCoins", 42);
		Host.Run(0.02f);
		Assert.Equal("42", Get<Text>("Player_Coins_Txt").text);
		Do("key Escape");
		Assert.Equal("quit", Host.Lines.Last());

		// Reloading with vibration setting 2 gives the disabled sprite and a muted listener.
		PlayerPrefs.SetInt("PlayerSettings_SoundVibration", 2);
		Host.Load(1);
		Assert.Equal("SoundDisableSprite", Get<Image>("Sound_Vibration_Btn").sprite.name);
		Assert.False(Get<AudioListener>("Main Camera").enabled);
	}

	[Fact]
	public void StartButtonGivesWayToTheModePanel()
	{
		Menu();
		Do("call UI_Main_Manager MainGameStartBtnFCT");
		Assert.False(Active("Main_Game_Start_Grp"));
		Assert.True(Active("Game_Mode_Grp"));
	}

	[Fact]
	public void ModeChoiceStoresTheModeOpensDifficultyLocksItAndShowsAnAdEveryThirdTime()
	{
		Menu();
		// The mode panel stays for 0.3 s, and the difficulty panel is open by 0.5 s. In Basketball
		// the Hard button is dimmed to alpha 130 and Easy is disabled.
		Do("call UI_Main_Manager MainGameStartBtnFCT", "call UI_Main_Manager GameModeBasketballDeathmatchBtnFCT", "wait 0.3");
		Assert.True(Active("Game_Mode_Grp"));
		Do("wait 0.2");
		Assert.Equal("Basketball_Deathmatch", PlayerPrefs.GetString("PlayerSettings_GameMode"));
		Assert.True(Active("Game_Difficulty_Grp"));
		Assert.Equal(130, Get<Image>("Hard_Btn").color.a);
		Assert.False(Get<Button>("Easy_Btn").enabled);

		// The second mode choice adds no ad and the third adds one, on top of the launch ad.
		Do("call UI_Main_Manager GameDifficultyBackBtnFCT", "call UI_Main_Manager GameModeVolleyballDeathmatchBtnFCT", "wait 0.5");
		Assert.Equal("Volleyball_Deathmatch", PlayerPrefs.GetString("PlayerSettings_GameMode"));
		Assert.Equal(1, Ads());
		Do("call UI_Main_Manager GameDifficultyBackBtnFCT", "call UI_Main_Manager GameModeFootballDeathmatchBtnFCT");
		Assert.Equal("Football_Deathmatch", PlayerPrefs.GetString("PlayerSettings_GameMode"));
		Assert.True(Active("Game_Difficulty_Grp"));
		Assert.Equal(2, Ads());
	}

	[Fact]
	public void SoundButtonCyclesItsSpriteAndTheListener()
	{
		Menu();
		// The setting cycles 0, 1, 2, 0. Value 1 shows SoundEnableSprite, 2 mutes the listener,
		// and 0 shows SoundVibrationEnableSprite with the listener on.
		Do("call UI_Main_Manager SoundVibrationBtnFCT");
		Assert.Equal(1, PlayerPrefs.GetInt("PlayerSettings_SoundVibration"));
		Assert.Equal("SoundEnableSprite", Get<Image>("Sound_Vibration_Btn").sprite.name);
		Do("call UI_Main_Manager SoundVibrationBtnFCT");
		Assert.Equal(2, PlayerPrefs.GetInt("PlayerSettings_SoundVibration"));
		Assert.False(Get<AudioListener>("Main Camera").enabled);
		Do("call UI_Main_Manager SoundVibrationBtnFCT");
		Assert.Equal(0, PlayerPrefs.GetInt("PlayerSettings_SoundVibration"));
		Assert.Equal("SoundVibrationEnableSprite", Get<Image>("Sound_Vibration_Btn").sprite.name);
		Assert.True(Get<AudioListener>("Main Camera").enabled);
	}

	[Fact]
	public void MoreGamesAndLogoOpenTheirPages()
	{
		Menu();
		Do("call UI_Main_Manager MoreGamesBtnFCT", "call UI_Main_Manager CyvaLiaLogoBtnFCT");
		// Each button opens one https page.
		Assert.Equal(2, Host.Lines.Count(line => line.StartsWith("url opened: https://")));
	}

	[Fact]
	public void ShopOpensOnTheBrainTabWithItsFirstItemTriedOnAndAnAdEveryFourthVisit()
	{
		Menu();
		// The shop opens on the brain tab with Brain_Protection_A shown and worn. The character
		// moves to x 4.25, and the item shows price 5000, durability 3 and a Buy button.
		Do("call UI_Main_Manager MainGameStartBtnFCT", "call UI_Main_Manager ShopBtnFCT");
		Assert.True(Active("Shop_Grp"));
		Assert.True(Get<Image>("Shop_Grp/Brain_Protection_A").enabled);
		Assert.False(Get<Image>("Shop_Grp/Brain_Protection_B").enabled);
		Assert.True(Get<SpriteRenderer>("Player_Zombie/Brain_Protection_A").enabled);
		Assert.Equal(4.25f, Host.Find("Player_Zombie", true).transform.position.x);
		Assert.Equal("5000", Get<Text>("Price_Txt").text);
		Assert.Equal("3", Get<Text>("Armor_Item_Durablility_Txt").text);
		Assert.Equal("Buy_Btn", Get<Image>("Buy_Equip_Btn").sprite.name);
		Assert.Equal("Brain_Tab_Selected_Btn", Get<Image>("Brain_Tab_Btn").sprite.name);

		// Shop visits two and three add no ad; the fourth does.
		Do("call UI_Main_Manager ShopBackBtnFCT", "call UI_Main_Manager ShopBtnFCT", "call UI_Main_Manager ShopBackBtnFCT", "call UI_Main_Manager ShopBtnFCT", "call UI_Main_Manager ShopBackBtnFCT");
		Assert.Equal(1, Ads());
		Do("call UI_Main_Manager ShopBtnFCT");
		Assert.Equal(2, Ads());
	}

	[Fact]
	public void TabsNextAndPreviousWrapAndTheShownItemIsTriedOn()
	{
		Menu();
		// The default chest plate is already owned, so it offers Equip. Previous wraps from A to E
		// and tries E on in place of A, and Next wraps back.
		Do("call UI_Main_Manager MainGameStartBtnFCT", "call UI_Main_Manager ShopBtnFCT", "call UI_Main_Manager ShopChestTabBtnFCT");
		Assert.False(Get<Image>("Shop_Grp/Brain_Protection_A").enabled);
		Assert.True(Get<Image>("Shop_Grp/Chest_Protection_A").enabled);
		Assert.Equal("Equip_Btn", Get<Image>("Buy_Equip_Btn").sprite.name);
		Do("call UI_Main_Manager ShopPreviousBtnFCT");
		Assert.False(Get<Image>("Shop_Grp/Chest_Protection_A").enabled);
		Assert.True(Get<Image>("Shop_Grp/Chest_Protection_E").enabled);
		Assert.True(Get<SpriteRenderer>("Player_Zombie/Chest_Protection_E").enabled);
		Assert.False(Get<SpriteRenderer>("Player_Zombie/Chest_Protection_A").enabled);
		Assert.Equal("7000", Get<Text>("Price_Txt").text);
		Assert.Equal("7", Get<Text>("Armor_Item_Durablility_Txt").text);
		Assert.Equal("Buy_Btn", Get<Image>("Buy_Equip_Btn").sprite.name);
		Do("call UI_Main_Manager ShopNextBtnFCT");
		Assert.True(Get<Image>("Shop_Grp/Chest_Protection_A").enabled);
		Assert.False(Get<Image>("Shop_Grp/Chest_Protection_E").enabled);
		// On the foot tab, Next shows L_R_Foot_Protection_B at 3000 with durability 4.
		Do("call UI_Main_Manager ShopFootTabBtnFCT", "call UI_Main_Manager ShopNextBtnFCT");
		Assert.True(Get<SpriteRenderer>("Player_Zombie/L_R_Foot_Protection_B").enabled);
		Assert.Equal("3000", Get<Text>("Price_Txt").text);
		Assert.Equal("4", Get<Text>("Armor_Item_Durablility_Txt").text);
	}

	[Fact]
	public void BuyTakesThePriceAndEquipsOnlyWithEnoughCoinsAndEquipStoresTheSlot()
	{
		Menu();
		// Buying Brain_Protection_B for 6000 appends it to the owned list after " *** ". It also
		// equips it in the brain slot and turns the button to Equip.
		Do("call UI_Main_Manager MainGameStartBtnFCT", "call UI_Main_Manager ShopBtnFCT", "call UI_Main_Manager ShopNextBtnFCT", "call UI_Main_Manager ShopArmorItemsBtnFct Buy_Equip");
		Assert.Equal(100100100 - 6000, PlayerPrefs.GetInt("PlayerSettings_PlayerCoins"));
		Assert.Equal("Chest_Protection_A *** Brain_Protection_B", PlayerPrefs.GetString("PlayerSettings_PurshasedArmor"));
		Assert.Equal("Brain_Protection_B", PlayerPrefs.GetString("PlayerSettings_ChosenArmor_Brain"));
		Assert.Equal("Equip_Btn", Get<Image>("Buy_Equip_Btn").sprite.name);

		// With 6999 coins, the next brain item is neither bought nor equipped.
		PlayerPrefs.SetInt("PlayerSettings_PlayerCoins", 6999);
		Do("call UI_Main_Manager ShopNextBtnFCT", "call UI_Main_Manager ShopArmorItemsBtnFct Buy_Equip");
		Assert.Equal(6999, PlayerPrefs.GetInt("PlayerSettings_PlayerCoins"));
		Assert.DoesNotContain("Brain_Protection_C", PlayerPrefs.GetString("PlayerSettings_PurshasedArmor"));
		Assert.Equal("Buy_Btn", Get<Image>("Buy_Equip_Btn").sprite.name);

		// Equipping the owned chest plate stores the chest slot, keeps the brain slot and spends
		// nothing.
		Do("call UI_Main_Manager ShopPreviousBtnFCT", "call UI_Main_Manager ShopPreviousBtnFCT", "call UI_Main_Manager ShopChestTabBtnFCT", "call UI_Main_Manager ShopArmorItemsBtnFct Buy_Equip");
		Assert.Equal("Chest_Protection_A", PlayerPrefs.GetString("PlayerSettings_ChosenArmor_Chest"));
		Assert.Equal("Brain_Protection_B", PlayerPrefs.GetString("PlayerSettings_ChosenArmor_Brain"));
		Assert.Equal(6999, PlayerPrefs.GetInt("PlayerSettings_PlayerCoins"));
	}

	[Fact]
	public void ShopBackReturnsToModesWithTheCharacterInPlaceWearingOnlyEquippedArmour()
	{
		Menu();
		// Back returns to the mode panel and moves the character to x 1. It drops the tried-on arm
		// plate while the equipped chest plate stays.
		Do("call UI_Main_Manager MainGameStartBtnFCT", "call UI_Main_Manager ShopBtnFCT", "call UI_Main_Manager ShopArmTabBtnFCT", "call UI_Main_Manager ShopBackBtnFCT");
		Assert.True(Active("Game_Mode_Grp"));
		Assert.False(Active("Shop_Grp"));
		Assert.Equal(1.0f, Host.Find("Player_Zombie", true).transform.position.x);
		Assert.False(Get<SpriteRenderer>("Player_Zombie/L_R_Arm_Protection_A").enabled);
		Assert.True(Get<SpriteRenderer>("Player_Zombie/Chest_Protection_A").enabled);
		Assert.False(Get<Image>("Shop_Grp/L_R_Arm_Protection_A").enabled);
	}

	[Fact]
	public void DifficultyOpensRulesWithTheirLabelsOrGoesStraightToLoadingForTraining()
	{
		Menu();
		// Hard opens the rules panel, hides the character and disables the shop button. The labels
		// read 3, 5, 7 for Timer, 10, 20, 30 for Score and 5, 7, 9 for Nightmare, and Timer with 3
		// is preselected.
		Do("call UI_Main_Manager MainGameStartBtnFCT", "call UI_Main_Manager GameModeFootballDeathmatchBtnFCT", "call UI_Main_Manager GameDifficultyHardBtnFCT", "wait 0.5");
		Assert.Equal("Hard", PlayerPrefs.GetString("PlayerSettings_GameDifficulty"));
		Assert.True(Active("Game_Rules_Grp"));
		Assert.False(Active("Player_Zombie"));
		Assert.Equal(new[] { "3", "5", "7", "10", "20", "30", "5", "7", "9" }, new[] { "Timer", "Score", "Nightmare" }.SelectMany(rule => Enumerable.Range(1, 3).Select(column => Get<Text>(rule + "_Rule_" + column + "_Btn/Text").text)));
		Assert.Equal("Timer", PlayerPrefs.GetString("PlayerSettings_GameRules"));
		Assert.Equal(3, PlayerPrefs.GetInt("PlayerSettings_GameParam"));
		Assert.False(Get<Button>("Shop_Btn").enabled);

		// Entries two to four into the rules panel add no ad; the fifth does.
		for(int entry = 2; entry <= 5; entry++)
		{
			Assert.Equal(1, Ads());
			Do("call UI_Main_Manager GameRulesBackBtnFCT", "call UI_Main_Manager GameDifficultyEasyBtnFCT", "wait 0.5");
		}
		Assert.Equal(2, Ads());
		// Backing out twice reaches the mode panel and re-enables the shop button.
		Do("call UI_Main_Manager GameRulesBackBtnFCT", "call UI_Main_Manager GameDifficultyBackBtnFCT");
		Assert.True(Active("Game_Mode_Grp"));
		Assert.False(Active("Game_Difficulty_Grp"));
		Assert.True(Get<Button>("Shop_Btn").enabled);

		// Training skips the rules panel and opens loading directly.
		Do("call UI_Main_Manager GameModeFootballDeathmatchBtnFCT", "call UI_Main_Manager GameDifficultyTrainingBtnFCT");
		Assert.Equal("Training", PlayerPrefs.GetString("PlayerSettings_GameDifficulty"));
		Assert.True(Active("Game_Loading_Grp"));
		Assert.False(Active("Game_Difficulty_Grp"));
	}

	[Fact]
	public void RuleButtonsStoreTheRuleAndTheLabelsNumberAndBackReturnsToDifficulty()
	{
		Menu();
		Do("call UI_Main_Manager MainGameStartBtnFCT", "call UI_Main_Manager GameModeFootballDeathmatchBtnFCT", "call UI_Main_Manager GameDifficultyMediumBtnFCT", "wait 0.5");
		// A rule button stores its rule with its first label's number, as Score with 10 shows. A
		// label button stores both its rule and its number and moves Pin_Bkg to its x.
		Do("call UI_Main_Manager GameRulesScoreBtnFCT");
		Assert.Equal("Score", PlayerPrefs.GetString("PlayerSettings_GameRules"));
		Assert.Equal(10, PlayerPrefs.GetInt("PlayerSettings_GameParam"));
		Do("call UI_Main_Manager GameRulesParamBtnFct Nightmare_Rule_3_Btn");
		Assert.Equal("Nightmare", PlayerPrefs.GetString("PlayerSettings_GameRules"));
		Assert.Equal(9, PlayerPrefs.GetInt("PlayerSettings_GameParam"));
		Assert.Equal(Host.Find("Nightmare_Rule_3_Btn", true).transform.position.x, Host.Find("Pin_Bkg", true).transform.position.x);
		// Choosing Nightmare again resets the number to its first label, 5.
		Do("call UI_Main_Manager GameRulesNightmareBtnFCT");
		Assert.Equal(5, PlayerPrefs.GetInt("PlayerSettings_GameParam"));
		Do("call UI_Main_Manager GameRulesTimerBtnFCT", "call UI_Main_Manager GameRulesParamBtnFct Timer_Rule_3_Btn");
		Assert.Equal("Timer", PlayerPrefs.GetString("PlayerSettings_GameRules"));
		Assert.Equal(7, PlayerPrefs.GetInt("PlayerSettings_GameParam"));

		// Back returns to difficulty and shows the character again.
		Do("call UI_Main_Manager GameRulesBackBtnFCT");
		Assert.True(Active("Game_Difficulty_Grp"));
		Assert.False(Active("Game_Rules_Grp"));
		Assert.True(Active("Player_Zombie"));
	}

	[Fact]
	public void RulesStartShowsLoadingThenAnAdAtFourSecondsAndTheMatchAtTwenty()
	{
		Menu();
		// Start shows the loading panel with Loading_Bkg on the stage. One more ad appears between
		// 3.9 and 4.1 s, and scene 2 loads between 19.9 and 20.1 s.
		Do("call UI_Main_Manager MainGameStartBtnFCT", "call UI_Main_Manager GameModeFootballDeathmatchBtnFCT", "call UI_Main_Manager GameDifficultyEasyBtnFCT", "wait 0.5", "call UI_Main_Manager GameRulesStartBtnFCT");
		Assert.True(Active("Game_Loading_Grp"));
		Assert.False(Active("Game_Rules_Grp"));
		Assert.Equal("Loading_Bkg", Get<SpriteRenderer>("Stage_Bkg").sprite.name);
		Do("wait 3.9");
		Assert.Equal(1, Ads());
		Do("wait 0.2");
		Assert.Equal(2, Ads());
		Do("wait 15.8");
		Assert.DoesNotContain("scene 2 loaded", Host.Lines);
		Do("wait 0.2");
		Assert.Contains("scene 2 loaded", Host.Lines);
	}

	[Fact]
	public void IntroEventsTurnItsAnimatorOffAndOpenTheMenu()
	{
		Host.Reset();
		Scenes.Register();
		// The intro's two methods are called directly here. One turns its Animator off, and the
		// other loads scene 1, where UI_Main_Manager appears.
		Host.Load(0);
		Do("call Intro DisableAnimatorComponent");
		Assert.False(Get<Animator>("Intro").enabled);
		Do("call Intro LoadMainMenuLevel");
		Assert.Equal("scene 1 loaded", Host.Lines.Last());
		Assert.NotNull(GameObject.Find("UI_Main_Manager"));
	}
}
