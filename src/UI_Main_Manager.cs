/*
 * Runs the main-menu scene of a Unity game. On Awake it writes default settings to PlayerPrefs,
 * and it then answers UI button callbacks that lead the player from the start panel through game
 * mode, difficulty and rules to a loading panel that opens scene index 2, with an armor shop
 * reached from the mode screen. Each choice is saved as a PlayerPrefs string or int, and that
 * saved data is what carries past this scene. Inside the scene, the shop handlers share
 * ArmorItemsObj and ArmorItemsIdx, so ShopBtnFCT has to run before the tab, next, previous or
 * buy/equip handlers. UI objects are found by name with GameObject.Find when they are needed,
 * which means a panel has to be active before its children are touched. Three PlayerPrefs counters
 * set how often the ad wrapper's show call fires on the mode, shop and difficulty paths.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System;

public class UI_Main_Manager : MonoBehaviour 
{
    /// <summary>
    /// Static reference to this component, set in Awake. Each Awake overwrites it, so it points at
    /// the most recently awakened instance.
    /// </summary>
    public static UI_Main_Manager Instance;

    // ***------------------------------------------***
    // Public Charcters
    // ***------------------------------------------***

    public GameObject MainGameStartGrpObj;
    /// <summary>
    /// The screen panels are switched with SetActive as the player moves on. GameObject.Find skips
    /// inactive objects, so a panel must be active before any of its children are looked up by
    /// name.
    /// </summary>
    public GameObject GameModeGrpObj;
    public GameObject ShopGrpObj;
    public GameObject GameDifficultyGrpObj;
    public GameObject GameRulesGrpObj;
    public GameObject GameLoadingGrpObj;

    // ***------------------------------------------***
    // Private Charcters
    // ***------------------------------------------***

    private GameObject PlayerZombieObj;     // Player Zombie object in game.
    /// <summary>
    /// Item images of the shop tab now on show, refilled by tag whenever the tab changes. Next,
    /// previous, try and buy/equip all read it, so ShopBtnFCT has to fill it before any other shop
    /// handler runs, or their loops reach a null array.
    /// </summary>
    private GameObject[] ArmorItemsObj;     // List of all armor items found in scene.
    /// <summary>
    /// Index into ArmorItemsObj of the item whose Image is enabled. Each tab change sets it back to
    /// 0, and next/previous wrap it around at both ends of the array.
    /// </summary>
    private int ArmorItemsIdx;              // Current slected armor item in scene.

    // ***------------------------------------------***
    // Audio Sources
    // ***------------------------------------------***

    public AudioClip ButtonClickA_Sd;       // Main button button clikd sound.
    public AudioClip ButtonClickB_Sd;       // Back button button clikd sound.
    public AudioClip ButtonClickC_Sd;       // Shop button button clikd sound.
    public AudioClip ButtonClickD_Sd;       // Try armor item clicked sound.
    public AudioClip ButtonClickE_Sd;       // Tab selected button clicked sound
    public AudioClip ButtonClickF_Sd;       // Buy armor item clicked sound.
    public AudioClip ButtonClickG_Sd;       // Equip armor item clicked sound.
    public AudioClip ButtonClickH_Sd;       // Game rules parameters button clicked sound.
    public AudioClip ButtonClickI_Sd;       // Game rules start button clicked sound.
    public AudioClip LoadingThemeA_Sd;      // Game loading scene theme sound.

    // ***------------------------------------------***
    // Sprites
    // ***------------------------------------------***

    public Sprite SoundEnableSprite;        // Sound button image..
    /// <summary>
    /// Used for sound state 2, when the camera's AudioListener is off.
    /// </summary>
    public Sprite SoundDisableSprite;       // Sound disabled button image..
    /// <summary>
    /// Used for sound state 0, which is what a count of 3 wraps to. The listener stays on, as it
    /// does in state 1 with SoundEnableSprite.
    /// </summary>
    public Sprite SoundVibrationEnableSprite; // Sound button image..

    //*****************************************************//
    //                                                     //
    //               Builtin Methods                       //
    //                                                     //
    //*****************************************************//

    // -----------------------
    // Awake
    // -----------------------
    void Awake()
    {
        // PlayerSettings runs before anything else reads PlayerPrefs, so every key has a value by
        // the time a handler uses it. It also finds Sound_Vibration_Btn, Camera.main and the
        // Armor_Player parts, so those must be active and present when the scene wakes.
        Instance = this;

        // Player Settings.
        //---------------------
        PlayerSettings();

        // Char initial state.
        //---------------------
        PlayerZombieObj = GameObject.Find("Player_Zombie");

        // StartApp ad add when game start
        //---------------------
        StartApp.StartAppWrapper.loadAd();
    }

    // -----------------------
    // Start
    // -----------------------
    void Start()
    {
        // Screen never sleeps.
        //---------------------
        Screen.sleepTimeout = SleepTimeout.NeverSleep;

        // StartApp ad add when game start
        //---------------------
        StartApp.StartAppWrapper.showAd();
        // Start shows an ad as the menu opens and then makes the load call again. Awake has
        // already made one load call before this point.
        StartApp.StartAppWrapper.loadAd();
    }

    // -----------------------
    // Update
    // -----------------------
    void Update()
    {
        // Player coins.
        //--------------
        GameObject Player_Coins_Txt = GameObject.Find("Player_Coins_Txt");
        // Rewritten every frame from PlayerPrefs, so a purchase in the shop shows its new balance
        // on the next frame without the buy code touching this label. The difficulty handlers hide
        // the label by disabling its Text component and not the object, so this Find keeps
        // working.
        Player_Coins_Txt.GetComponent<Text>().text = PlayerPrefs.GetInt("PlayerSettings_PlayerCoins").ToString();

        // Listen for Android back button
        //--------------
        if (Input.GetKeyDown(KeyCode.Escape)) 
        {
                                    // Because the back key maps to Escape, pressing back on any
                                    // menu panel quits the app instead of going back one panel.
                                    Application.Quit();
        }
    }

    //*****************************************************//
    //                                                     //
    //               Functions Methods                     //
    //                                                     //
    //*****************************************************//

    // -----------------------
    // Player config
    // -----------------------
    void PlayerSettings()
    {
        // Game mode.
        //---------------------
        if (!PlayerPrefs.HasKey("PlayerSettings_GameMode"))
        {
            // Each HasKey guard writes a default only when the key is missing, such as on a first
            // run, so values chosen later survive restarts. The defaults for mode, difficulty and
            // rules are Football_Deathmatch, Tutorial and Timer.
            PlayerPrefs.SetString("PlayerSettings_GameMode","Football_Deathmatch");
        }

        // Game difficulty.
        //---------------------
        if (!PlayerPrefs.HasKey("PlayerSettings_GameDifficulty"))
        {
            PlayerPrefs.SetString("PlayerSettings_GameDifficulty", "Tutorial");
        }

        // Game rules.
        //---------------------
        if (!PlayerPrefs.HasKey("PlayerSettings_GameRules"))
        {
            PlayerPrefs.SetString("PlayerSettings_GameRules", "Timer");
        }

        // Game param.
        //---------------------
        if (!PlayerPrefs.HasKey("PlayerSettings_GameParam"))
        {
            // The rule parameter keeps 5 until a rules option stores one of its label values. The
            // Training path starts a match without opening the rules panel, so on a first run it
            // uses Timer with 5.
            PlayerPrefs.SetInt("PlayerSettings_GameParam", 5);
        }

        // Player sound & vibration.
        //---------------------
        if (!PlayerPrefs.HasKey("PlayerSettings_SoundVibration"))
        {
            // The sound key holds a cycle state of 0, 1 or 2, and a fresh install starts at 0.
            PlayerPrefs.SetInt("PlayerSettings_SoundVibration", 0);
        }

        // Player first game.
        //---------------------
        if (!PlayerPrefs.HasKey("PlayerSettings_FirstGame"))
        {
            // While this is 0, FirstGameVerification locks the Easy, Medium and Hard buttons. This
            // file only ever writes 0 to the key.
            PlayerPrefs.SetInt("PlayerSettings_FirstGame", 0);
        }

        // *** This is the place when the player state is set ***
        // enable or disable in-game all kind of sounds and vibration
        // is set from this place !!

        int SoundVibrationIdx = PlayerPrefs.GetInt("PlayerSettings_SoundVibration");

        // Found by name, so the sound button must be active during Awake. If it is not found, this
        // is null and the sprite lines below throw.
        GameObject SoundVibration_Btn = GameObject.Find("Sound_Vibration_Btn");

        // Restores the look saved by SoundVibrationBtnFCT. State 1 shows the enable sprite with
        // the listener on, and state 2 shows the disable sprite with the listener off. A stored 0
        // matches none of these branches, so the button keeps its scene sprite and the listener
        // keeps its scene setting.
        if (SoundVibrationIdx == 1)
        {
            SoundVibration_Btn.GetComponent<Image>().sprite = SoundEnableSprite;
            PlayerPrefs.SetInt("PlayerSettings_SoundVibration", SoundVibrationIdx);
            Camera.main.GetComponent<AudioListener>().enabled = true;
        }

        if (SoundVibrationIdx == 2)
        {
            SoundVibration_Btn.GetComponent<Image>().sprite = SoundDisableSprite;
            PlayerPrefs.SetInt("PlayerSettings_SoundVibration", SoundVibrationIdx);
            Camera.main.GetComponent<AudioListener>().enabled = false;
        }

        // This file never stores 3, because the toggle writes 0 in its place. If 3 is read, it is
        // treated as 0, shown with the vibration sprite and with the listener on.
        if (SoundVibrationIdx == 3)
        {
            SoundVibrationIdx = 0;

            SoundVibration_Btn.GetComponent<Image>().sprite = SoundVibrationEnableSprite;
            PlayerPrefs.SetInt("PlayerSettings_SoundVibration", SoundVibrationIdx);
            Camera.main.GetComponent<AudioListener>().enabled = true;
        }
        // *****

        // Player Coins.
        //---------------------
        if (!PlayerPrefs.HasKey("PlayerSettings_PlayerCoins"))
        {
            // Starting coin balance, written only when the key is missing. Update displays it and
            // the shop's buy branch subtracts prices from it.
            PlayerPrefs.SetInt("PlayerSettings_PlayerCoins", 100100100);
        }

        // Player active items brain.
        //---------------------
        if (!PlayerPrefs.HasKey("PlayerSettings_ChosenArmor_Brain"))
        {
            // Each of the five ChosenArmor keys holds one item name or an empty string. The Reset
            // branch of ShopArmorItemsBtnFct joins them to decide which Armor_Player parts are
            // shown, and an empty slot adds nothing to that joined string.
            PlayerPrefs.SetString("PlayerSettings_ChosenArmor_Brain", string.Empty);
        }

        // Player active items chest.
        //---------------------
        if (!PlayerPrefs.HasKey("PlayerSettings_ChosenArmor_Chest"))
        {
            // Chest_Protection_A is both equipped and listed as owned from the first run, so in
            // the shop that item shows Equip instead of Buy.
            PlayerPrefs.SetString("PlayerSettings_ChosenArmor_Chest", "Chest_Protection_A");
        }

        // Player active items arm.
        //---------------------
        if (!PlayerPrefs.HasKey("PlayerSettings_ChosenArmor_Arm"))
        {
            PlayerPrefs.SetString("PlayerSettings_ChosenArmor_Arm", string.Empty);
        }

        // Player active items hand.
        //---------------------
        if (!PlayerPrefs.HasKey("PlayerSettings_ChosenArmor_Hand"))
        {
            PlayerPrefs.SetString("PlayerSettings_ChosenArmor_Hand", string.Empty);
        }

        // Player active items foot.
        //---------------------
        if (!PlayerPrefs.HasKey("PlayerSettings_ChosenArmor_Foot"))
        {
            PlayerPrefs.SetString("PlayerSettings_ChosenArmor_Foot", string.Empty);
        }

        // Player purshased items.
        //---------------------
        if (!PlayerPrefs.HasKey("PlayerSettings_PurshasedArmor"))
        {
            // Owned items are kept in one string, and each later purchase is appended after a
            // separator of three asterisks with a space on each side. Ownership is tested with
            // Contains against this string.
            PlayerPrefs.SetString("PlayerSettings_PurshasedArmor", "Chest_Protection_A");
        }

        // ----------------------------------------
        // Enemy config
        // ----------------------------------------
        // random items enemy will use.
        // ----------------------------------------

        // Enemy Active Items Brain.
        //---------------------
        if (!PlayerPrefs.HasKey("EnemySettings_ChosenArmor_Brain"))
        {
            // The enemy slots are only seeded with empty strings here. Nothing else in this file
            // reads or writes the EnemySettings keys.
            PlayerPrefs.SetString("EnemySettings_ChosenArmor_Brain", string.Empty);
        }

        // Enemy Active Items Chest.
        //---------------------
        if (!PlayerPrefs.HasKey("EnemySettings_ChosenArmor_Chest"))
        {
            PlayerPrefs.SetString("EnemySettings_ChosenArmor_Chest", string.Empty);
        }

        // Enemy Active Items Arm.
        //---------------------
        if (!PlayerPrefs.HasKey("EnemySettings_ChosenArmor_Arm"))
        {
            PlayerPrefs.SetString("EnemySettings_ChosenArmor_Arm", string.Empty);
        }

        // Enemy Active Items Hand.
        //---------------------
        if (!PlayerPrefs.HasKey("EnemySettings_ChosenArmor_Hand"))
        {
            PlayerPrefs.SetString("EnemySettings_ChosenArmor_Hand", string.Empty);
        }

        // Enemy Active Items Foot.
        //---------------------
        if (!PlayerPrefs.HasKey("EnemySettings_ChosenArmor_Foot"))
        {
            PlayerPrefs.SetString("EnemySettings_ChosenArmor_Foot", string.Empty);
        }

        // Ads placement scheme 1 / 2.
        //---------------------
        if (!PlayerPrefs.HasKey("PlayerSettings_AdsShop"))
        {
            // Each Ads counter counts up toward an ad. This file steps the shop, difficulty and
            // rules counters and sets each one back to 0 when its threshold is reached.
            PlayerPrefs.SetInt("PlayerSettings_AdsShop", 0);
        }

        if (!PlayerPrefs.HasKey("PlayerSettings_AdsDifficulty"))
        {
            PlayerPrefs.SetInt("PlayerSettings_AdsDifficulty", 0);
        }

        if (!PlayerPrefs.HasKey("PlayerSettings_AdsRules"))
        {
            PlayerPrefs.SetInt("PlayerSettings_AdsRules", 0);
        }

        // AdsPause is only seeded here. The Reset call that ends this method reads the ChosenArmor
        // keys, so it has to stay after their defaults are written.
        if (!PlayerPrefs.HasKey("PlayerSettings_AdsPause"))
        {
            PlayerPrefs.SetInt("PlayerSettings_AdsPause", 0);
        }

        // Shop player active play items.
        //---------------------
        ShopArmorItemsBtnFct("Reset");
    }

    //*****************************************************//
    //                                                     //
    //              Main Game Group Methods                //
    //                                                     //
    //*****************************************************//

    // -----------------------
    // Start button
    // -----------------------
    public void MainGameStartBtnFCT()
    {
        // Play click sound.
        //---------------------           
        Camera.main.GetComponent<AudioSource>().PlayOneShot(ButtonClickA_Sd);

        // UI Activate next layer.
        //---------------------
        MainGameStartGrpObj.SetActive(false);
        // Nothing in this file reactivates MainGameStartGrpObj, so the start panel is seen once
        // per scene load.
        GameModeGrpObj.SetActive(true);
    }

    // *************** Main Menu Fonctions ************************

    // -----------------------
    // Football_Deathmatch mode button
    // -----------------------
    public void GameModeFootballDeathmatchBtnFCT()
    {
        // Stop all couroutines.
        //---------------------
        StopAllCoroutines();

        // Set value.
        //---------------------
        PlayerPrefs.SetString("PlayerSettings_GameMode", "Football_Deathmatch");

        // UI Activate next layer.
        //---------------------
        GameModeGrpObj.SetActive(false);
        // The difficulty panel is activated before FirstGameVerification runs, because that method
        // finds the Easy, Medium and Hard buttons by name and GameObject.Find skips inactive
        // objects.
        GameDifficultyGrpObj.SetActive(true);
        GameDifficultyGrpObj.GetComponent<Animator>().enabled = true;

        // Indicator btn set position.
        //---------------------
        GameObject IndicatorBtn = GameObject.Find("Indicator_Btn");
        // The football choice switches panels at once, with no delay coroutine. The indicator is
        // placed on the top row of the difficulty list, the same spot the other two modes reach
        // after their wait, apart from a small x offset.
        IndicatorBtn.GetComponent<RectTransform>().localPosition = new Vector3(-331.5f, 160.0f, 0.0f);

        // Play click sound.
        //---------------------           
        Camera.main.GetComponent<AudioSource>().PlayOneShot(ButtonClickA_Sd);

        // First game verification.
        FirstGameVerification();

        int adsManifestRate = PlayerPrefs.GetInt("PlayerSettings_AdsDifficulty");
        
        adsManifestRate = adsManifestRate + 1;
        
        // Each mode pick adds one to a shared counter. Stored 0 becomes 1, 1 becomes 2, and 2
        // becomes 3, which shows an ad and stores 0, so one mode pick in three shows an ad.
        if (adsManifestRate >= 3)
        {
            adsManifestRate = 0;
            
            StartApp.StartAppWrapper.showAd();
            StartApp.StartAppWrapper.loadAd();
        }
        
        // Written back whether or not an ad was shown, so the count carries over to the next pick
        // and across restarts.
        PlayerPrefs.SetInt("PlayerSettings_AdsDifficulty", adsManifestRate);
    }

    // -----------------------
    // Football_Deathmatch mode button start
    // -----------------------
    IEnumerator GameModeFootbalDeathmatchBtnStartCoroutine()
    {
        yield return new WaitForSeconds(0.4f);
    }

    // -----------------------
    // Basketball_Deathmatch mode button
    // -----------------------
    public void GameModeBasketballDeathmatchBtnFCT()
    {
        // Stop all couroutines.
        //---------------------
        StopAllCoroutines();

        // Start cotoutine.
        //---------------------
        StartCoroutine("GameModeBasketballDeathmatchBtnStartCoroutine");

        // Play click sound.
        //---------------------           
        Camera.main.GetComponent<AudioSource>().PlayOneShot(ButtonClickA_Sd);
    }

    // -----------------------
    // Basketball_Deathmatch mode button start
    // -----------------------
    IEnumerator GameModeBasketballDeathmatchBtnStartCoroutine()
    {
        // Indicator btn set position.
        //---------------------
        GameObject IndicatorBtn = GameObject.Find("Indicator_Btn");
        // The indicator first jumps to the basketball row so the tap is visible during the 0.4
        // second wait, then moves to the first difficulty row once the panels swap. The button
        // handler stops all coroutines and starts this one by its string name. A second tap during
        // the wait cancels the first run, and renaming this method breaks that lookup.
        IndicatorBtn.GetComponent<RectTransform>().localPosition = new Vector3(-327.3f, -3.61f, 0.0f);

        yield return new WaitForSeconds(0.4f);

        // Set values.
        //---------------------
        PlayerPrefs.SetString("PlayerSettings_GameMode", "Basketball_Deathmatch");

        // UI Activate next layer.
        //---------------------
        GameModeGrpObj.SetActive(false);
        GameDifficultyGrpObj.SetActive(true);
        GameDifficultyGrpObj.GetComponent<Animator>().enabled = true;

        // Indicator btn set position.
        //---------------------
        IndicatorBtn = GameObject.Find("Indicator_Btn");
        IndicatorBtn.GetComponent<RectTransform>().localPosition = new Vector3(-327.3f, 160.0f, 0.0f);

        // First game verification.
        FirstGameVerification();

        // Shares the AdsDifficulty counter with the football and volleyball choices, so the
        // one-in-three rate counts every mode pick together.
        int adsManifestRate = PlayerPrefs.GetInt("PlayerSettings_AdsDifficulty");

        adsManifestRate = adsManifestRate + 1;

        if (adsManifestRate >= 3)
        {
            adsManifestRate = 0;

            StartApp.StartAppWrapper.showAd();
            StartApp.StartAppWrapper.loadAd();
        }

        PlayerPrefs.SetInt("PlayerSettings_AdsDifficulty", adsManifestRate);
    }

    // -----------------------
    // Volleyball_Deathmatch mode button
    // -----------------------
    public void GameModeVolleyballDeathmatchBtnFCT()
    {
        // Stop all couroutines.
        //---------------------
        StopAllCoroutines();

        // Start cotoutine.
        //---------------------
        StartCoroutine("GameModeVolleyballDeathmatchBtnStartCoroutine");

        // Play click sound.
        //---------------------           
        Camera.main.GetComponent<AudioSource>().PlayOneShot(ButtonClickA_Sd);
    }

    // -----------------------
    // Volleyball_Deathmatch mode button start
    // -----------------------
    IEnumerator GameModeVolleyballDeathmatchBtnStartCoroutine()
    {
        // Indicator btn set position.
        //---------------------
        GameObject IndicatorBtn = GameObject.Find("Indicator_Btn");
        // Same flow as the basketball coroutine, with the indicator starting on the volleyball
        // row. The only saved value that differs is the mode string stored after the wait.
        IndicatorBtn.GetComponent<RectTransform>().localPosition = new Vector3(-327.3f, -149.85f, 0.0f);

        yield return new WaitForSeconds(0.4f);

        // Set values.
        //---------------------
        PlayerPrefs.SetString("PlayerSettings_GameMode", "Volleyball_Deathmatch");

        // UI Activate next layer.
        //---------------------
        GameModeGrpObj.SetActive(false);
        GameDifficultyGrpObj.SetActive(true);
        GameDifficultyGrpObj.GetComponent<Animator>().enabled = true;

        // Indicator btn set position.
        //---------------------
        IndicatorBtn = GameObject.Find("Indicator_Btn");
        IndicatorBtn.GetComponent<RectTransform>().localPosition = new Vector3(-327.3f, 160.0f, 0.0f);

        // First game verification.
        FirstGameVerification();

        int adsManifestRate = PlayerPrefs.GetInt("PlayerSettings_AdsDifficulty");

        adsManifestRate = adsManifestRate + 1;

        if (adsManifestRate >= 3)
        {
            adsManifestRate = 0;

            StartApp.StartAppWrapper.showAd();
            StartApp.StartAppWrapper.loadAd();
        }

        PlayerPrefs.SetInt("PlayerSettings_AdsDifficulty", adsManifestRate);
    }

    // -----------------------
    // Difficulty levels pop-in.
    // -----------------------
    void FirstGameVerification()
    {
        // While FirstGame is 0, the three harder buttons are dimmed to alpha 130 out of 255 and
        // their Button components are switched off, so taps on them do nothing. Training is not
        // touched and stays usable. When the flag is not 0, this method changes nothing, so it
        // does not undo a dimming done earlier in the same scene.
        if (PlayerPrefs.GetInt("PlayerSettings_FirstGame") == 0)
        {
            GameObject EasyBtn = GameObject.Find("Easy_Btn");
            EasyBtn.GetComponent<Image>().color = new Color32(255, 255, 255, 130);
            EasyBtn.GetComponent<Button>().enabled = false;

            GameObject MediumBtn = GameObject.Find("Medium_Btn");
            MediumBtn.GetComponent<Image>().color = new Color32(255, 255, 255, 130);
            MediumBtn.GetComponent<Button>().enabled = false;

            GameObject HardBtn = GameObject.Find("Hard_Btn");
            HardBtn.GetComponent<Image>().color = new Color32(255, 255, 255, 130);
            HardBtn.GetComponent<Button>().enabled = false;
        }
    }

    // -----------------------
    // Sound & Vibration button
    // -----------------------
    public void SoundVibrationBtnFCT()
    {
        // *** This is the place when the player state sound is set ***
        // enable or disable in-game all kind of sounds and vibration
        // is set from this place !!

        int SoundVibrationIdx = PlayerPrefs.GetInt("PlayerSettings_SoundVibration");

        // Moves the saved state one step. 0 goes to 1 (enable sprite, listener on), 1 goes to 2
        // (disable sprite, listener off), and 2 goes to 3, which is stored as 0 (vibration sprite,
        // listener on). Three taps bring the button back to where it started.
        SoundVibrationIdx = SoundVibrationIdx + 1;

        GameObject SoundVibration_Btn = GameObject.Find("Sound_Vibration_Btn");

        if (SoundVibrationIdx == 1)
        {
            SoundVibration_Btn.GetComponent<Image>().sprite = SoundEnableSprite;
            PlayerPrefs.SetInt("PlayerSettings_SoundVibration", SoundVibrationIdx);
            Camera.main.GetComponent<AudioListener>().enabled = true;
        }

        if (SoundVibrationIdx == 2)
        {
            SoundVibration_Btn.GetComponent<Image>().sprite = SoundDisableSprite;
            PlayerPrefs.SetInt("PlayerSettings_SoundVibration", SoundVibrationIdx);
            // With the camera's AudioListener off, no scene audio is heard, including the click
            // played at the end of this method.
            Camera.main.GetComponent<AudioListener>().enabled = false;
        }

        if (SoundVibrationIdx == 3)
        {
            SoundVibrationIdx = 0;

            SoundVibration_Btn.GetComponent<Image>().sprite = SoundVibrationEnableSprite;
            PlayerPrefs.SetInt("PlayerSettings_SoundVibration", SoundVibrationIdx);
            Camera.main.GetComponent<AudioListener>().enabled = true;
        }
        // *****
        // Play click sound.
        Camera.main.GetComponent<AudioSource>().PlayOneShot(ButtonClickH_Sd);
    }

    // -----------------------
    // More Games button.
    // -----------------------
    public void MoreGamesBtnFCT()
    {
        // Play click sound.
        //---------------------           
        Camera.main.GetComponent<AudioSource>().PlayOneShot(ButtonClickA_Sd);
        // Plays the click, then passes a fixed store page address to Application.OpenURL.
        Application.OpenURL("https://store.example/developer?id=Sample+Studio");
    }

    // -----------------------
    // Logo button
    // -----------------------
    public void CyvaLiaLogoBtnFCT()
    {
        // Play click sound.
        //---------------------           
        Camera.main.GetComponent<AudioSource>().PlayOneShot(ButtonClickA_Sd);
        // Same pattern for the logo button, which opens a social page through Application.OpenURL.
        Application.OpenURL("https://social.example/Sample.Studio");
    }

    //*****************************************************//
    //                                                     //
    //                 Shop Group Methods                  //
    //                                                     //
    //*****************************************************//

    // -----------------------
    // Shop button
    // -----------------------
    public void ShopBtnFCT()
    {
        // UI Activate next layer.
        //---------------------
        GameModeGrpObj.SetActive(false);
        // Hides the mode, difficulty and rules panels together, so the shop opens the same way
        // from any of them. The character is shown and moved to the shop's display spot at x 4.25.
        GameDifficultyGrpObj.SetActive(false);
        GameRulesGrpObj.SetActive(false);
        ShopGrpObj.SetActive(true);

        PlayerZombieObj.SetActive(true);
        PlayerZombieObj.transform.position = new Vector3(4.25f, -4.42f, 0.0f);

        // Set to 0 so that the index matches the first brain item shown below.
        ArmorItemsIdx = 0;

        // UI Hide all armor items
        //-----------------------
         ArmorItemsObj = GameObject.FindGameObjectsWithTag("UI_Brain_Protection");
         // All five tag groups are hidden, not only the brain group, so no item left visible on an
         // earlier visit stays on screen. FindGameObjectsWithTag returns only active objects, so
         // the item objects must stay active; only their Image components are toggled.
         for (int ArmorItemsInc = 0; ArmorItemsInc < ArmorItemsObj.Length; ArmorItemsInc++)
         {
             ArmorItemsObj[ArmorItemsInc].GetComponent<Image>().enabled = false;
         }

         ArmorItemsObj = GameObject.FindGameObjectsWithTag("UI_Chest_Protection");
         for (int ArmorItemsInc = 0; ArmorItemsInc < ArmorItemsObj.Length; ArmorItemsInc++)
         {
             ArmorItemsObj[ArmorItemsInc].GetComponent<Image>().enabled = false;
         }

         ArmorItemsObj = GameObject.FindGameObjectsWithTag("UI_L_R_Arm_Protection");
         for (int ArmorItemsInc = 0; ArmorItemsInc < ArmorItemsObj.Length; ArmorItemsInc++)
         {
             ArmorItemsObj[ArmorItemsInc].GetComponent<Image>().enabled = false;
         }

         ArmorItemsObj = GameObject.FindGameObjectsWithTag("UI_L_R_Hand_Protection");
         for (int ArmorItemsInc = 0; ArmorItemsInc < ArmorItemsObj.Length; ArmorItemsInc++)
         {
             ArmorItemsObj[ArmorItemsInc].GetComponent<Image>().enabled = false;
         }

         ArmorItemsObj = GameObject.FindGameObjectsWithTag("UI_L_R_Foot_Protection");
         for (int ArmorItemsInc = 0; ArmorItemsInc < ArmorItemsObj.Length; ArmorItemsInc++)
         {
             ArmorItemsObj[ArmorItemsInc].GetComponent<Image>().enabled = false;
         }

         // UI Show only the first armor item
         //-----------------------
         ArmorItemsObj = GameObject.FindGameObjectsWithTag("UI_Brain_Protection");
         // Needs at least one active object tagged UI_Brain_Protection, otherwise index 0 throws.
         // ArmorItemsObj is left holding the brain group, which is the group the tab handlers hide
         // first when switching.
         ArmorItemsObj[0].GetComponent<Image>().enabled = true;

         // ShopTabSelectedBtnFCT reads both ArmorItemsObj and ArmorItemsIdx, so both are set
         // before this call.
         ShopTabSelectedBtnFCT("Brain_Tab_Btn");

         // Play click sound.
         //---------------------           
         Camera.main.GetComponent<AudioSource>().PlayOneShot(ButtonClickC_Sd);

         int adsManifestRate = PlayerPrefs.GetInt("PlayerSettings_AdsShop");

         adsManifestRate = adsManifestRate + 1;

         // The shop counter fires on the fourth visit. Stored 3 becomes 4, an ad is shown, and 0
         // is stored.
         if (adsManifestRate >= 4)
         {
             adsManifestRate = 0;

             StartApp.StartAppWrapper.showAd();
             StartApp.StartAppWrapper.loadAd();
         }

         PlayerPrefs.SetInt("PlayerSettings_AdsShop", adsManifestRate);
    }

    // -----------------------
    // Brain tab button
    // -----------------------
    public void ShopBrainTabBtnFCT()
    {
        // Every tab handler runs the same steps: set the index to 0, hide the group still held in
        // ArmorItemsObj, replace it with the new tag's group, show that group's first item, then
        // let ShopTabSelectedBtnFCT refresh tabs, price and try-on. Hiding has to come before the
        // replacement, because after it the old group can no longer be reached.
        ArmorItemsIdx = 0;

        // UI Hide all
        for (int ArmorItemsInc = 0; ArmorItemsInc < ArmorItemsObj.Length; ArmorItemsInc++)
        {
         ArmorItemsObj[ArmorItemsInc].GetComponent<Image>().enabled = false;
        }

        ArmorItemsObj = GameObject.FindGameObjectsWithTag("UI_Brain_Protection");
        ArmorItemsObj[0].GetComponent<Image>().enabled = true;

        ShopTabSelectedBtnFCT("Brain_Tab_Btn");

        // Play click sound.
        //---------------------           
        Camera.main.GetComponent<AudioSource>().PlayOneShot(ButtonClickE_Sd);
    }

    // -----------------------
    // Chest tab button
    // -----------------------
    public void ShopChestTabBtnFCT()
    {
        // Same steps as the brain tab, for the chest group.
        ArmorItemsIdx = 0;

        // UI Hide all
        for (int ArmorItemsInc = 0; ArmorItemsInc < ArmorItemsObj.Length; ArmorItemsInc++)
        {
            ArmorItemsObj[ArmorItemsInc].GetComponent<Image>().enabled = false;
        }

        ArmorItemsObj = GameObject.FindGameObjectsWithTag("UI_Chest_Protection");
        // Needs at least one active object tagged UI_Chest_Protection, or index 0 throws.
        ArmorItemsObj[0].GetComponent<Image>().enabled = true;

        ShopTabSelectedBtnFCT("Chest_Tab_Btn");

        // Play click sound.
        //---------------------           
        Camera.main.GetComponent<AudioSource>().PlayOneShot(ButtonClickE_Sd);
    }

    // -----------------------
    // Arm tab button
    // -----------------------
    public void ShopArmTabBtnFCT()
    {
        // Same steps as the brain tab, for the arm group.
        ArmorItemsIdx = 0;

        // UI Hide all
        for (int ArmorItemsInc = 0; ArmorItemsInc < ArmorItemsObj.Length; ArmorItemsInc++)
        {
            ArmorItemsObj[ArmorItemsInc].GetComponent<Image>().enabled = false;
        }

        ArmorItemsObj = GameObject.FindGameObjectsWithTag("UI_L_R_Arm_Protection");
        ArmorItemsObj[0].GetComponent<Image>().enabled = true;

        ShopTabSelectedBtnFCT("Arm_Tab_Btn");

        // Play click sound.
        //---------------------           
        Camera.main.GetComponent<AudioSource>().PlayOneShot(ButtonClickE_Sd);
    }

    // -----------------------
    // Hand tab button
    // -----------------------
    public void ShopHandTabBtnFCT()
    {
        // Same steps as the brain tab, for the hand group.
        ArmorItemsIdx = 0;

        // UI Hide all
        for (int ArmorItemsInc = 0; ArmorItemsInc < ArmorItemsObj.Length; ArmorItemsInc++)
        {
            ArmorItemsObj[ArmorItemsInc].GetComponent<Image>().enabled = false;
        }

        ArmorItemsObj = GameObject.FindGameObjectsWithTag("UI_L_R_Hand_Protection");
        ArmorItemsObj[0].GetComponent<Image>().enabled = true;

        ShopTabSelectedBtnFCT("Hand_Tab_Btn");

        // Play click sound.
        //---------------------           
        Camera.main.GetComponent<AudioSource>().PlayOneShot(ButtonClickE_Sd);
    }

    // -----------------------
    // Foot tab button
    // -----------------------
    public void ShopFootTabBtnFCT()
    {
        // Same steps as the brain tab, for the foot group.
        ArmorItemsIdx = 0;

        // UI Hide all
        for (int ArmorItemsInc = 0; ArmorItemsInc < ArmorItemsObj.Length; ArmorItemsInc++)
        {
            ArmorItemsObj[ArmorItemsInc].GetComponent<Image>().enabled = false;
        }

        ArmorItemsObj = GameObject.FindGameObjectsWithTag("UI_L_R_Foot_Protection");
        ArmorItemsObj[0].GetComponent<Image>().enabled = true;

        ShopTabSelectedBtnFCT("Foot_Tab_Btn");

        // Play click sound.
        //---------------------           
        Camera.main.GetComponent<AudioSource>().PlayOneShot(ButtonClickE_Sd);
    }

    // -----------------------
    // Set selected tab button.
    // -----------------------
    void ShopTabSelectedBtnFCT(string tabSelected)
    {
        // *** Set all tabs to unselected but the one that has been pressed ***

        GameObject[] ShopTabBtn = new GameObject[5];

        // The five tab buttons are fetched by fixed names. Each must exist and be active, or the
        // name comparison below throws on null.
        ShopTabBtn[0] = GameObject.Find("Brain_Tab_Btn");
        ShopTabBtn[1] = GameObject.Find("Chest_Tab_Btn");
        ShopTabBtn[2] = GameObject.Find("Arm_Tab_Btn");
        ShopTabBtn[3] = GameObject.Find("Hand_Tab_Btn");
        ShopTabBtn[4] = GameObject.Find("Foot_Tab_Btn");

        for (int ShopTabBtnIdx = 0; ShopTabBtnIdx < 5; ShopTabBtnIdx++)
        {
            // The sprite path is built from the button's own name. Brain_Tab_Btn loses _Btn to
            // give Brain_Tab, so it gets __UI/Brain_Tab_Selected_Btn when chosen and
            // __UI/Brain_Tab_Unselected_Btn otherwise. Renaming a tab object means renaming both
            // of its sprites in Resources.
            if (ShopTabBtn[ShopTabBtnIdx].name != tabSelected)
            {
                string UnselectedBtn = ShopTabBtn[ShopTabBtnIdx].name.Replace("_Btn", string.Empty);
                ShopTabBtn[ShopTabBtnIdx].GetComponent<Image>().sprite = Resources.Load<Sprite>("__UI/" + UnselectedBtn + "_Unselected_Btn");
            }
            else
            {
                string SelectedBtn = ShopTabBtn[ShopTabBtnIdx].name.Replace("_Btn", string.Empty);
                ShopTabBtn[ShopTabBtnIdx].GetComponent<Image>().sprite = Resources.Load<Sprite>("__UI/" + SelectedBtn + "_Selected_Btn");
            }
        }

        // *** Once player selectes a tab, the chosen armor price and status will be shown accordingly ***

        // For the armor item selected, display the same info.
        GameObject ArmorItemPriceTxt = GameObject.Find("Price_Txt");
        // The price is looked up in Game_Manager.ArmorPrice by the first item's object name, so
        // each shop item name has to be a key there. The Try call at the end writes the same label
        // again using ArmorItemsIdx.
        ArmorItemPriceTxt.GetComponent<Text>().text = Game_Manager.ArmorPrice[ArmorItemsObj[0].name].ToString();

        GameObject BuyEquipBtn = GameObject.Find("Buy_Equip_Btn");

        // Ownership is a substring test on the purchased-items string. For example,
        // Chest_Protection_A counts as owned whenever that name appears anywhere in it.
        if (PlayerPrefs.GetString("PlayerSettings_PurshasedArmor").Contains(ArmorItemsObj[0].name))
        {
            BuyEquipBtn.GetComponent<Image>().sprite = Resources.Load<Sprite>("__UI/Equip_Btn");
        }
        else
        {
            BuyEquipBtn.GetComponent<Image>().sprite = Resources.Load<Sprite>("__UI/Buy_Btn");
        }

        // Try uses ArmorItemsIdx, which every caller sets to 0 first, so the character wears the
        // same item whose price was just shown.
        ShopArmorItemsBtnFct("Try");
    }

    // -----------------------
    // Shop next button
    // -----------------------
    public void ShopNextBtnFCT()
    {
        // Steps forward with wrap-around. With 4 items and the index at 3, it becomes 4, which is
        // not below 4, so the index goes back to 0, item 3 is hidden and item 0 is shown. With a
        // single item, the same item is hidden and then shown again.
        ArmorItemsIdx = ArmorItemsIdx + 1;

        if (ArmorItemsIdx < ArmorItemsObj.Length)
        {
            ArmorItemsObj[ArmorItemsIdx - 1].GetComponent<Image>().enabled = false;
            ArmorItemsObj[ArmorItemsIdx].GetComponent<Image>().enabled = true;
        }
        else
        {
            ArmorItemsIdx = 0;

            ArmorItemsObj[ArmorItemsObj.Length - 1].GetComponent<Image>().enabled = false;
            ArmorItemsObj[ArmorItemsIdx].GetComponent<Image>().enabled = true;
        }

        // For the armor item selected, display the same info.
        ShopArmorItemsBtnFct("Try");
    }

    // -----------------------
    // Shop previous button
    // -----------------------
    public void ShopPreviousBtnFCT()
    {
        // Steps back with wrap-around. From index 0 it becomes -1, so it jumps to Length - 1: item
        // 0 is hidden and the last item is shown.
        ArmorItemsIdx = ArmorItemsIdx - 1;

        if (ArmorItemsIdx >= 0)
        {
            ArmorItemsObj[ArmorItemsIdx + 1].GetComponent<Image>().enabled = false;
            ArmorItemsObj[ArmorItemsIdx].GetComponent<Image>().enabled = true;
        }
        else
        {
            ArmorItemsIdx = ArmorItemsObj.Length - 1;

            ArmorItemsObj[0].GetComponent<Image>().enabled = false;
            ArmorItemsObj[ArmorItemsIdx].GetComponent<Image>().enabled = true;
        }

        // For the armor item selected, display the same info.
        ShopArmorItemsBtnFct("Try");
    }

    // -----------------------
    // Shop items btn
    // -----------------------
    public void ShopArmorItemsBtnFct(string state)
    {
        // *******
        // When the player clicks on the "Shop_Next_Btn" or "Shop_Back_Btn" for a tab (Brain, Chest, Arm ...), the chosen armor will be tried on the player.
        if (state == "Try")
        {
            // Set the "Try" item on the player.
            string ArmorItemChoice = ArmorItemsObj[ArmorItemsIdx].name;

            // Only objects tagged Armor_Player are touched here, which are the parts drawn on the
            // character and not the shop's UI images.
            GameObject[] PlayerArmorAssembly = GameObject.FindGameObjectsWithTag("Armor_Player");
            for (int PlayerArmorAssemblyIdx = 0; PlayerArmorAssemblyIdx < PlayerArmorAssembly.Length; PlayerArmorAssemblyIdx++)
            {
                // Cutting the last two characters from the item name gives its family, so
                // Chest_Protection_A gives Chest_Protection. Every part whose name contains that
                // family is turned off except the exact match, which gets its renderer and
                // collider on. Parts of other families keep their state, so trying a chest item
                // leaves the equipped brain piece as it was.
                if (PlayerArmorAssembly[PlayerArmorAssemblyIdx].name.Contains(ArmorItemChoice.Substring(0, ArmorItemChoice.Length - 2)))
                {
                    if (PlayerArmorAssembly[PlayerArmorAssemblyIdx].name == ArmorItemChoice)
                    {
                        PlayerArmorAssembly[PlayerArmorAssemblyIdx].GetComponent<SpriteRenderer>().enabled = true;
                        PlayerArmorAssembly[PlayerArmorAssemblyIdx].GetComponent<Collider2D>().enabled = true;
                    }
                    else
                    {
                        PlayerArmorAssembly[PlayerArmorAssemblyIdx].GetComponent<SpriteRenderer>().enabled = false;
                        PlayerArmorAssembly[PlayerArmorAssemblyIdx].GetComponent<Collider2D>().enabled = false;
                    }
                }
            }

            // *******
            // Armor durability.
            GameObject ArmorItemDurabilityTxt = GameObject.Find("Armor_Item_Durablility_Txt");
            ArmorItemDurabilityTxt.GetComponent<Text>().text = Game_Manager.ArmorDurability[ArmorItemChoice].ToString();

            // *******
            // Armor Price
            GameObject ArmorItemPriceTxt = GameObject.Find("Price_Txt");
            ArmorItemPriceTxt.GetComponent<Text>().text = Game_Manager.ArmorPrice[ArmorItemChoice].ToString();

            // *******
            // Buy / Equip button
            GameObject BuyEquipBtn = GameObject.Find("Buy_Equip_Btn");

            // Same ownership test as in ShopTabSelectedBtnFCT. The sprite set here is what the
            // Buy_Equip branch reads later to choose between buying and equipping.
            if (PlayerPrefs.GetString("PlayerSettings_PurshasedArmor").Contains(ArmorItemChoice))
            {
                BuyEquipBtn.GetComponent<Image>().sprite = Resources.Load<Sprite>("__UI/Equip_Btn");
            }
            else
            {
                BuyEquipBtn.GetComponent<Image>().sprite = Resources.Load<Sprite>("__UI/Buy_Btn");
            }

            // Play click sound.
            //---------------------           
            Camera.main.GetComponent<AudioSource>().PlayOneShot(ButtonClickD_Sd);
        }

        // *******
        // When the player clicks on the "Shop_Buy_Equip_Btn" for a chosen armor, depending on the state of the button:
        // If state = "Buy", enough player coins will be checked and balance updated, then next state will be "Equip".
        // If state = "Equip", chosen item will be equiped as active armor item and added to the player items armor array.
        if (state == "Buy_Equip")
        {
            // The button's current sprite name decides the action, so the sprite works as this
            // button's state. A sprite loaded from __UI/Buy_Btn has the name Buy_Btn.
            GameObject BuyEquipBtn = GameObject.Find("Buy_Equip_Btn");

            // Buy button.
            if (BuyEquipBtn.GetComponent<Image>().sprite.name == "Buy_Btn")
            {
                for (int ArmorItemsInc = 0; ArmorItemsInc < ArmorItemsObj.Length; ArmorItemsInc++)
                {
                    // The item acted on is the one whose Image is enabled in the current group;
                    // ArmorItemsIdx is not used here.
                    if (ArmorItemsObj[ArmorItemsInc].GetComponent<Image>().enabled == true)
                    {
                        // Buy armor item.
                        if (PlayerPrefs.GetInt("PlayerSettings_PlayerCoins") >= (int)Game_Manager.ArmorPrice[ArmorItemsObj[ArmorItemsInc].name])
                        {
                            // With enough coins, the price is subtracted and the name is appended
                            // to the owned list. For example, 500 coins and a price of 120 leave
                            // 380. With too few coins, nothing changes and no sound plays.
                            BuyEquipBtn.GetComponent<Image>().sprite = Resources.Load<Sprite>("__UI/Equip_Btn");
                            PlayerPrefs.SetInt("PlayerSettings_PlayerCoins", PlayerPrefs.GetInt("PlayerSettings_PlayerCoins") - (int)Game_Manager.ArmorPrice[ArmorItemsObj[ArmorItemsInc].name]);
                            PlayerPrefs.SetString("PlayerSettings_PurshasedArmor", PlayerPrefs.GetString("PlayerSettings_PurshasedArmor") + " *** " + ArmorItemsObj[ArmorItemsInc].name);

                            // The sprite was switched to Equip_Btn just before, so this nested
                            // call takes the equip branch. A purchase therefore also makes the
                            // item the chosen one for its slot.
                            ShopArmorItemsBtnFct("Buy_Equip");

                            // Play click sound.
                            //---------------------           
                            Camera.main.GetComponent<AudioSource>().PlayOneShot(ButtonClickF_Sd);
                        }
                    }
                }
            }
            // Equip button.
            else
            {
                for (int ArmorItemsInc = 0; ArmorItemsInc < ArmorItemsObj.Length; ArmorItemsInc++)
                {
                    if (ArmorItemsObj[ArmorItemsInc].GetComponent<Image>().enabled == true)
                    {
                        // The slot key is chosen by a substring of the item name; a name
                        // containing Hand_Protection goes to ChosenArmor_Hand. The character's
                        // parts are not changed here, since Try already shows the item being
                        // viewed.
                        if (ArmorItemsObj[ArmorItemsInc].name.Contains("Brain_Protection"))
                        {
                            PlayerPrefs.SetString("PlayerSettings_ChosenArmor_Brain", ArmorItemsObj[ArmorItemsInc].name);
                        }

                        if (ArmorItemsObj[ArmorItemsInc].name.Contains("Chest_Protection"))
                        {
                            PlayerPrefs.SetString("PlayerSettings_ChosenArmor_Chest", ArmorItemsObj[ArmorItemsInc].name);
                        }

                        if (ArmorItemsObj[ArmorItemsInc].name.Contains("Arm_Protection"))
                        {
                            PlayerPrefs.SetString("PlayerSettings_ChosenArmor_Arm", ArmorItemsObj[ArmorItemsInc].name);
                        }

                        if (ArmorItemsObj[ArmorItemsInc].name.Contains("Hand_Protection"))
                        {
                            PlayerPrefs.SetString("PlayerSettings_ChosenArmor_Hand", ArmorItemsObj[ArmorItemsInc].name);
                        }

                        if (ArmorItemsObj[ArmorItemsInc].name.Contains("Foot_Protection"))
                        {
                            PlayerPrefs.SetString("PlayerSettings_ChosenArmor_Foot", ArmorItemsObj[ArmorItemsInc].name);
                        }
                    }
                }

                // Play click sound.
                //---------------------           
                Camera.main.GetComponent<AudioSource>().PlayOneShot(ButtonClickG_Sd);
            }
        }

        // *******
        // Reset Item use by player.
        // When player enters the "MainGameShop" scene, display what armor the user has chosen to equip for player and item 1
        if (state == "Reset")
        {
            // Find the Armor chosen by player in player settings and activate accordingly.
            string ChosenArmorItemFound = PlayerPrefs.GetString("PlayerSettings_ChosenArmor_Brain") + PlayerPrefs.GetString("PlayerSettings_ChosenArmor_Chest") + PlayerPrefs.GetString("PlayerSettings_ChosenArmor_Arm") + PlayerPrefs.GetString("PlayerSettings_ChosenArmor_Hand") + PlayerPrefs.GetString("PlayerSettings_ChosenArmor_Foot");

            // The five equipped names are joined with no separators, and each Armor_Player part is
            // shown only if its name appears in that string. With the defaults the string is just
            // Chest_Protection_A, so only that part is on and every other part is hidden, which
            // also removes any try-on.
            GameObject[] PlayerArmorAssembly = GameObject.FindGameObjectsWithTag("Armor_Player");
            for (int PlayerArmorAssemblyIdx = 0; PlayerArmorAssemblyIdx < PlayerArmorAssembly.Length; PlayerArmorAssemblyIdx++)
            {
                if (ChosenArmorItemFound.Contains(PlayerArmorAssembly[PlayerArmorAssemblyIdx].name))
                {
                    PlayerArmorAssembly[PlayerArmorAssemblyIdx].GetComponent<SpriteRenderer>().enabled = true;
                    PlayerArmorAssembly[PlayerArmorAssemblyIdx].GetComponent<Collider2D>().enabled = true;
                }
                else
                {
                    PlayerArmorAssembly[PlayerArmorAssemblyIdx].GetComponent<SpriteRenderer>().enabled = false;
                    PlayerArmorAssembly[PlayerArmorAssemblyIdx].GetComponent<Collider2D>().enabled = false;
                }
            }

        }
    }

    // -----------------------
    // Shop back button
    // -----------------------
    public void ShopBackBtnFCT()
    {
        // Disable shop UI.
        //---------------------
        GameModeGrpObj.SetActive(true);
        // Returns to the mode panel. The start panel is not brought back.
        GameModeGrpObj.GetComponent<Animator>().enabled = true;

        // Selected Player char initial position.
        ShopGrpObj.SetActive(false);
        // Moves the character back to x 1 from the shop's display spot at x 4.25.
        PlayerZombieObj.transform.position = new Vector3(1f, -4.42f, 0.0f);

        // Hide all armor items in scene.
        for (int ArmorItemsInc = 0; ArmorItemsInc < ArmorItemsObj.Length; ArmorItemsInc++)
        {
            // Hides only the current tab's item images. ShopBtnFCT hides all five groups again on
            // the next visit anyway.
            ArmorItemsObj[ArmorItemsInc].GetComponent<Image>().enabled = false;
        }

        GameObject IndicatorBtn = GameObject.Find("Indicator_Btn");
        // The indicator goes back to the football row at the top of the mode panel. The Reset call
        // below then replaces any tried-on armor with the saved equipment.
        IndicatorBtn.GetComponent<RectTransform>().localPosition = new Vector3(-331.5f, 160.0f, 0.0f);

        // Reset player armor items when back to main screen.
        ShopArmorItemsBtnFct("Reset");

        // Play click sound.
        //---------------------           
        Camera.main.GetComponent<AudioSource>().PlayOneShot(ButtonClickB_Sd);
    }


    //*****************************************************//
    //                                                     //
    //               Difficulty Methods                    //
    //                                                     //
    //*****************************************************//

    // -----------------------
    // Training button
    // -----------------------
    public void GameDifficultyTrainingBtnFCT()
    {
        // Set values.
        //---------------------
        PlayerPrefs.SetString("PlayerSettings_GameDifficulty", "Training");

        // Player coins bkg hide.
        GameObject PlayerCoinsBkg = GameObject.Find("Player_Coins_Bkg");
        // Training skips the rules panel. It hides the coin display and calls GameRulesStartBtnFCT
        // directly, so the match uses whatever GameRules and GameParam are already stored. It does
        // not step any ad counter.
        PlayerCoinsBkg.GetComponent<Image>().enabled = false;

        // Player coins txt hide.
        GameObject PlayerCoinsTxt = GameObject.Find("Player_Coins_Txt");
        PlayerCoinsTxt.GetComponent<Text>().enabled = false;

        GameRulesStartBtnFCT();

        // Play click sound.
        //---------------------           
        Camera.main.GetComponent<AudioSource>().PlayOneShot(ButtonClickA_Sd);
    }

    // -----------------------
    // Easy button
    // -----------------------
    public void GameDifficultyEasyBtnFCT()
    {
        // Stop all couroutines.
        //---------------------
        StopAllCoroutines();

        // Start cotoutine.
        //---------------------
        StartCoroutine("GameDifficultyEasyBtnStartCoroutine");

        // Play click sound.
        //---------------------           
        Camera.main.GetComponent<AudioSource>().PlayOneShot(ButtonClickA_Sd);
    }

    // -----------------------
    // Easy button start
    // -----------------------
    IEnumerator GameDifficultyEasyBtnStartCoroutine()
    {
        // Indicator btn set position.
        //---------------------
        GameObject IndicatorBtn = GameObject.Find("Indicator_Btn");
        // Same delayed pattern as the mode coroutines. The indicator marks the Easy row at y 50
        // during the wait, and Medium and Hard use y -60 and y -170.
        IndicatorBtn.GetComponent<RectTransform>().localPosition = new Vector3(-331.5f, 50.0f, 0.0f);

        yield return new WaitForSeconds(0.4f);

        // Set values.
        //---------------------
        PlayerPrefs.SetString("PlayerSettings_GameDifficulty", "Easy");
        // Each difficulty pick sets the rules back to Timer, and the Set_Values call below also
        // stores a parameter of 3.
        PlayerPrefs.SetString("PlayerSettings_GameRules", "Timer");

        // UI Activate next layer.
        //---------------------
        GameDifficultyGrpObj.SetActive(false);
        GameRulesGrpObj.SetActive(true);
        GameRulesGrpObj.GetComponent<Animator>().enabled = true;
        // The character is hidden while the rules panel is up. GameRulesBackBtnFCT shows it again.
        PlayerZombieObj.SetActive(false);

        // Ui Hide diffculty items.
        IndicatorBtn = GameObject.Find("Indicator_Btn");
        IndicatorBtn.GetComponent<RectTransform>().localPosition = new Vector3(-327.3f, 140.0f, 0.0f);

        GameObject ShopBtn = GameObject.Find("Shop_Btn");
        // Only the Button component is disabled, so the shop button stays visible but ignores
        // taps. GameRulesBackBtnFCT turns it back on.
        ShopBtn.GetComponent<Button>().enabled = false;

        // Player coins bkg hide.
        GameObject PlayerCoinsBkg = GameObject.Find("Player_Coins_Bkg");
        PlayerCoinsBkg.GetComponent<Image>().enabled = false;

        // Player coins txt hide.
        GameObject PlayerCoinsTxt = GameObject.Find("Player_Coins_Txt");
        // The Text component is disabled and not the object, so Update's lookup of
        // Player_Coins_Txt still finds it.
        PlayerCoinsTxt.GetComponent<Text>().enabled = false;

        GameObject CyvaLiaLogoBtn = GameObject.Find("CyvaLia_Logo_Btn");
        CyvaLiaLogoBtn.GetComponent<Image>().enabled = false;
        CyvaLiaLogoBtn.GetComponent<Button>().enabled = false;

        // Must run after GameRulesGrpObj is active, because it finds the rule buttons' Text
        // children by name.
        GameRulesParamBtnFct("Set_Values");

        int adsManifestRate = PlayerPrefs.GetInt("PlayerSettings_AdsRules");

        adsManifestRate = adsManifestRate + 1;

        // The rules counter fires on the fifth pick, counted across Easy, Medium and Hard. Stored
        // 4 becomes 5, an ad is shown, and 0 is stored.
        if (adsManifestRate >= 5)
        {
            adsManifestRate = 0;

            StartApp.StartAppWrapper.showAd();
            StartApp.StartAppWrapper.loadAd();
        }

        PlayerPrefs.SetInt("PlayerSettings_AdsRules", adsManifestRate);
    }

    // -----------------------
    // Medium button
    // -----------------------
    public void GameDifficultyMediumBtnFCT()
    {
        // Stop all couroutines.
        //---------------------
        StopAllCoroutines();

        // Start cotoutine.
        //---------------------
        StartCoroutine("GameDifficultyMediumBtnStartCoroutine");

        // Play click sound.
        //---------------------           
        Camera.main.GetComponent<AudioSource>().PlayOneShot(ButtonClickA_Sd);
    }

    // -----------------------
    // Medium button start
    // -----------------------
    IEnumerator GameDifficultyMediumBtnStartCoroutine()
    {
        // Indicator btn set position.
        //---------------------
        GameObject IndicatorBtn = GameObject.Find("Indicator_Btn");
        // Medium row marker. The steps after the wait match the Easy coroutine except for the
        // stored difficulty string.
        IndicatorBtn.GetComponent<RectTransform>().localPosition = new Vector3(-331.5f, -60.0f, 0.0f);

        yield return new WaitForSeconds(0.4f);

        // Set values.
        //---------------------
        PlayerPrefs.SetString("PlayerSettings_GameDifficulty", "Medium");
        PlayerPrefs.SetString("PlayerSettings_GameRules", "Timer");

        // UI Activate next layer.
        //---------------------
        GameDifficultyGrpObj.SetActive(false);
        GameRulesGrpObj.SetActive(true);
        GameRulesGrpObj.GetComponent<Animator>().enabled = true;
        PlayerZombieObj.SetActive(false);

        // Ui Hide diffculty items.
        IndicatorBtn = GameObject.Find("Indicator_Btn");
        IndicatorBtn.GetComponent<RectTransform>().localPosition = new Vector3(-327.3f, 140.0f, 0.0f);

        GameObject ShopBtn = GameObject.Find("Shop_Btn");
        ShopBtn.GetComponent<Button>().enabled = false;

        // Player coins bkg hide.
        GameObject PlayerCoinsBkg = GameObject.Find("Player_Coins_Bkg");
        PlayerCoinsBkg.GetComponent<Image>().enabled = false;

        // Player coins txt hide.
        GameObject PlayerCoinsTxt = GameObject.Find("Player_Coins_Txt");
        PlayerCoinsTxt.GetComponent<Text>().enabled = false;

        GameObject CyvaLiaLogoBtn = GameObject.Find("CyvaLia_Logo_Btn");
        CyvaLiaLogoBtn.GetComponent<Image>().enabled = false;
        CyvaLiaLogoBtn.GetComponent<Button>().enabled = false;

        GameRulesParamBtnFct("Set_Values");

        int adsManifestRate = PlayerPrefs.GetInt("PlayerSettings_AdsRules");

        adsManifestRate = adsManifestRate + 1;

        if (adsManifestRate >= 5)
        {
            adsManifestRate = 0;

            StartApp.StartAppWrapper.showAd();
            StartApp.StartAppWrapper.loadAd();
        }

        PlayerPrefs.SetInt("PlayerSettings_AdsRules", adsManifestRate);
    }

    // -----------------------
    // Hard button
    // -----------------------
    public void GameDifficultyHardBtnFCT()
    {
        // Stop all couroutines.
        //---------------------
        StopAllCoroutines();

        // Start cotoutine.
        //---------------------
        StartCoroutine("GameDifficultyHardBtnStartCoroutine");

        // Play click sound.
        //---------------------           
        Camera.main.GetComponent<AudioSource>().PlayOneShot(ButtonClickA_Sd);
    }

    // -----------------------
    // Hard button start
    // -----------------------
    IEnumerator GameDifficultyHardBtnStartCoroutine()
    {
        // Indicator btn set position.
        //---------------------
        GameObject IndicatorBtn = GameObject.Find("Indicator_Btn");
        // Hard row marker. The steps after the wait match the Easy coroutine except for the stored
        // difficulty string.
        IndicatorBtn.GetComponent<RectTransform>().localPosition = new Vector3(-331.5f, -170.0f, 0.0f);

        yield return new WaitForSeconds(0.4f);

        // Set values.
        //---------------------
        PlayerPrefs.SetString("PlayerSettings_GameDifficulty", "Hard");
        PlayerPrefs.SetString("PlayerSettings_GameRules", "Timer");

        // UI Activate next layer.
        //---------------------
        GameDifficultyGrpObj.SetActive(false);
        GameRulesGrpObj.SetActive(true);
        GameRulesGrpObj.GetComponent<Animator>().enabled = true;
        PlayerZombieObj.SetActive(false);

        // Ui Hide diffculty items.
        IndicatorBtn = GameObject.Find("Indicator_Btn");
        IndicatorBtn.GetComponent<RectTransform>().localPosition = new Vector3(-327.3f, 140.0f, 0.0f);

        GameObject ShopBtn = GameObject.Find("Shop_Btn");
        ShopBtn.GetComponent<Button>().enabled = false;

        // Player coins bkg hide.
        GameObject PlayerCoinsBkg = GameObject.Find("Player_Coins_Bkg");
        PlayerCoinsBkg.GetComponent<Image>().enabled = false;

        // Player coins txt hide.
        GameObject PlayerCoinsTxt = GameObject.Find("Player_Coins_Txt");
        PlayerCoinsTxt.GetComponent<Text>().enabled = false;

        GameObject CyvaLiaLogoBtn = GameObject.Find("CyvaLia_Logo_Btn");
        CyvaLiaLogoBtn.GetComponent<Image>().enabled = false;
        CyvaLiaLogoBtn.GetComponent<Button>().enabled = false;

        GameRulesParamBtnFct("Set_Values");

        int adsManifestRate = PlayerPrefs.GetInt("PlayerSettings_AdsRules");

        adsManifestRate = adsManifestRate + 1;

        if (adsManifestRate >= 5)
        {
            adsManifestRate = 0;

            StartApp.StartAppWrapper.showAd();
            StartApp.StartAppWrapper.loadAd();
        }

        PlayerPrefs.SetInt("PlayerSettings_AdsRules", adsManifestRate);
    }

    // -----------------------
    // Back button
    // -----------------------
    public void GameDifficultyBackBtnFCT()
    {
        GameModeGrpObj.SetActive(true);
        GameModeGrpObj.GetComponent<Animator>().enabled = true;
        GameDifficultyGrpObj.SetActive(false);

        GameObject IndicatorBtn = GameObject.Find("Indicator_Btn");
        // Puts the indicator back on the mode list while the mode panel returns.
        IndicatorBtn.GetComponent<RectTransform>().localPosition = new Vector3(-327.3f, 151.4f, 0.0f);

        GameObject ShopBtn = GameObject.Find("Shop_Btn");
        // Turns the shop button's component back on, in case a difficulty coroutine disabled it.
        ShopBtn.GetComponent<Button>().enabled = true;

        // Play click sound.
        //---------------------           
        Camera.main.GetComponent<AudioSource>().PlayOneShot(ButtonClickB_Sd);
    }


    //*****************************************************//
    //                                                     //
    //                  Rules Game Group Methods           //
    //                                                     //
    //*****************************************************//

    // -----------------------
    // Timer rules button.
    // -----------------------
    public void GameRulesTimerBtnFCT()
    {
        // Define the game rules parameter on screen.
        PlayerPrefs.SetString("PlayerSettings_GameRules","Timer");
        // Passing the first button's name selects that option: the pin moves onto it and its
        // label, 3 after Set_Values, becomes GameParam.
        GameRulesParamBtnFct("Timer_Rule_1_Btn");

        GameObject IndicatorBtn = GameObject.Find("Indicator_Btn");
        IndicatorBtn.GetComponent<RectTransform>().localPosition = new Vector3(-327.3f, 140.0f, 0.0f);

        GameObject PinBkg = GameObject.Find("Pin_Bkg");
        // Places the pin again by local position on the Timer row, which replaces the
        // world-position copy set inside GameRulesParamBtnFct.
        PinBkg.GetComponent<RectTransform>().localPosition = new Vector3(-30f, 140.0f, 0.0f);

        // Play click sound.
        //---------------------           
        Camera.main.GetComponent<AudioSource>().PlayOneShot(ButtonClickA_Sd);
    }

    // -----------------------
    // Score rules button
    // -----------------------
    public void GameRulesScoreBtnFCT()
    {
        // Define the game rules parameter on screen.
        PlayerPrefs.SetString("PlayerSettings_GameRules","Score");
        // Selects the first Score option, so GameParam becomes 10 after Set_Values.
        GameRulesParamBtnFct("Score_Rule_1_Btn");

        GameObject IndicatorBtn = GameObject.Find("Indicator_Btn");
        IndicatorBtn.GetComponent<RectTransform>().localPosition = new Vector3(-327.3f, 0.0f, 0.0f);

        GameObject PinBkg = GameObject.Find("Pin_Bkg");
        PinBkg.GetComponent<RectTransform>().localPosition = new Vector3(-30f, 0.0f, 0.0f);

        // Play click sound.
        //---------------------           
        Camera.main.GetComponent<AudioSource>().PlayOneShot(ButtonClickA_Sd);
    }

    // -----------------------
    // Nightmare rules button
    // -----------------------
    public void GameRulesNightmareBtnFCT()
    {
        // Define the game rules parameter on screen.
        PlayerPrefs.SetString("PlayerSettings_GameRules","Nightmare");
        // Selects the first Nightmare option, so GameParam becomes 5 after Set_Values.
        GameRulesParamBtnFct("Nightmare_Rule_1_Btn");

        GameObject IndicatorBtn = GameObject.Find("Indicator_Btn");
        IndicatorBtn.GetComponent<RectTransform>().localPosition = new Vector3(-327.3f, -140.0f, 0.0f);

        GameObject PinBkg = GameObject.Find("Pin_Bkg");
        PinBkg.GetComponent<RectTransform>().localPosition = new Vector3(-30f, -140.0f, 0.0f);

        // Play click sound.
        //---------------------           
        Camera.main.GetComponent<AudioSource>().PlayOneShot(ButtonClickA_Sd);
    }

    // -----------------------
    // Game rules parameters btn
    // -----------------------
    public void GameRulesParamBtnFct(string buttonName)
    {
        // Choose the current parameter for game rule.
        GameObject PinBkg = GameObject.Find("Pin_Bkg");

        // *******
        // Set the game rules parameters to default values.
        if (buttonName.Contains("Set_Values"))
        {
            // Timer rules params.
            //---------------------
            GameObject TimerRule1Btn = GameObject.Find("Timer_Rule_1_Btn/Text");
            // Labels are written first because the selection branches read their text. Timer gets
            // 3, 5 and 7, Score gets 10, 20 and 30, and Nightmare gets 5, 7 and 9.
            TimerRule1Btn.GetComponent<Text>().text = "3";

            GameObject TimerRule2Btn = GameObject.Find("Timer_Rule_2_Btn/Text");
            TimerRule2Btn.GetComponent<Text>().text = "5";

            GameObject TimerRule3Btn = GameObject.Find("Timer_Rule_3_Btn/Text");
            TimerRule3Btn.GetComponent<Text>().text = "7";

            // Score rules params.
            //---------------------
            GameObject ScoreRule1Btn = GameObject.Find("Score_Rule_1_Btn/Text");
            ScoreRule1Btn.GetComponent<Text>().text = "10";

            GameObject ScoreRule2Btn = GameObject.Find("Score_Rule_2_Btn/Text");
            ScoreRule2Btn.GetComponent<Text>().text = "20";

            GameObject ScoreRule3Btn = GameObject.Find("Score_Rule_3_Btn/Text");
            ScoreRule3Btn.GetComponent<Text>().text = "30";

            // Nightmare rules params.
            //---------------------
            GameObject NightmareRule1Btn = GameObject.Find("Nightmare_Rule_1_Btn/Text");
            NightmareRule1Btn.GetComponent<Text>().text = "5";

            GameObject NightmareRule2Btn = GameObject.Find("Nightmare_Rule_2_Btn/Text");
            NightmareRule2Btn.GetComponent<Text>().text = "7";

            GameObject NightmareRule3Btn = GameObject.Find("Nightmare_Rule_3_Btn/Text");
            // Set_Values contains none of the words Timer, Score or Nightmare. Only the nested
            // call with Timer_Rule_1_Btn selects an option, which leaves Timer with a parameter of
            // 3.
            NightmareRule3Btn.GetComponent<Text>().text = "9";

            // Game rules default sellection.
            //---------------------
            GameRulesParamBtnFct("Timer_Rule_1_Btn");
        }

        // *******
        // Define user choice of parameters to default values.
        if (buttonName.Contains("Timer"))
        {
            // Branches are chosen by substring, not equality, and are separate ifs, so a name
            // containing two of the keywords would run both. The pin takes the button's world
            // position, so it sits over the button whatever their parents are.
            GameObject TimerBtn = GameObject.Find(buttonName);

            PinBkg.GetComponent<RectTransform>().position = TimerBtn.GetComponent<RectTransform>().position;

            TimerBtn = GameObject.Find(buttonName + "/Text");
            // The parameter is parsed from the label text; Timer_Rule_2_Btn reads 5 and stores a
            // GameParam of 5. A label that is not a number makes int.Parse throw.
            PlayerPrefs.SetInt("PlayerSettings_GameParam", int.Parse(TimerBtn.GetComponent<Text>().text));

            // Ui Hide diffculty items.
            GameObject IndicatorBtn = GameObject.Find("Indicator_Btn");
            IndicatorBtn.GetComponent<RectTransform>().localPosition = new Vector3(-327.3f, 140.0f, 0.0f);
            PlayerPrefs.SetString("PlayerSettings_GameRules", "Timer");

            // Play click sound.
            Camera.main.GetComponent<AudioSource>().PlayOneShot(ButtonClickH_Sd);
        }

        if (buttonName.Contains("Score"))
        {
            // Same steps as the Timer branch, for Score buttons. Score_Rule_3_Btn stores 30.
            GameObject ScoreBtn = GameObject.Find(buttonName);

            PinBkg.GetComponent<RectTransform>().position = ScoreBtn.GetComponent<RectTransform>().position;

            ScoreBtn = GameObject.Find(buttonName + "/Text");
            PlayerPrefs.SetInt("PlayerSettings_GameParam", int.Parse(ScoreBtn.GetComponent<Text>().text));

            // Ui Hide diffculty items.
            GameObject IndicatorBtn = GameObject.Find("Indicator_Btn");
            IndicatorBtn.GetComponent<RectTransform>().localPosition = new Vector3(-327.3f, 0.0f, 0.0f);
            PlayerPrefs.SetString("PlayerSettings_GameRules", "Score");
   
            // Play click sound.
            Camera.main.GetComponent<AudioSource>().PlayOneShot(ButtonClickH_Sd);
        }

        if (buttonName.Contains("Nightmare"))
        {
            // Same steps as the Timer branch, for Nightmare buttons. Nightmare_Rule_2_Btn stores
            // 7.
            GameObject NightmareBtn = GameObject.Find(buttonName);

            PinBkg.GetComponent<RectTransform>().position = NightmareBtn.GetComponent<RectTransform>().position;

            NightmareBtn = GameObject.Find(buttonName + "/Text");
            PlayerPrefs.SetInt("PlayerSettings_GameParam", int.Parse(NightmareBtn.GetComponent<Text>().text));

            // Ui Hide diffculty items.
            GameObject IndicatorBtn = GameObject.Find("Indicator_Btn");
            IndicatorBtn.GetComponent<RectTransform>().localPosition = new Vector3(-327.3f, -140.0f, 0.0f);
            PlayerPrefs.SetString("PlayerSettings_GameRules", "Nightmare");

            // Play click sound.
            Camera.main.GetComponent<AudioSource>().PlayOneShot(ButtonClickH_Sd);
        }
    }

    // -----------------------
    // Rules start button.
    // -----------------------
    public void GameRulesStartBtnFCT()
    {
        // Transaction layers.
        //---------------------
        GameDifficultyGrpObj.SetActive(false);
        GameRulesGrpObj.SetActive(false);
        // Both the difficulty and rules panels are hidden. Training calls this from the difficulty
        // panel, and hiding the rules panel as well covers a call made while that panel is up.
        GameLoadingGrpObj.SetActive(true);

        // Hide player at the begining.
        PlayerZombieObj.SetActive(false);

        // Reveal loading scene background.
        GameObject StageBkg = GameObject.Find("Stage_Bkg");
        // Swaps the stage background to the __UI/Loading_Bkg sprite from Resources. Stage_Bkg must
        // be active to be found.
        StageBkg.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("__UI/Loading_Bkg");

        // Remove UI items.
        GameObject ShopBtn = GameObject.Find("Shop_Btn");
        ShopBtn.GetComponent<Image>().enabled = false;

        // Sound Vibration Btn
        GameObject SoundVibraBtn = GameObject.Find("Sound_Vibration_Btn");
        SoundVibraBtn.GetComponent<Image>().enabled = false;
        // During loading, the sound button is both hidden and ignores taps.
        SoundVibraBtn.GetComponent<Button>().enabled = false;

        // Logo set.
        GameObject CyvaLiaLogoBtn = GameObject.Find("CyvaLia_Logo_Btn");
        CyvaLiaLogoBtn.GetComponent<Image>().enabled = true;
        CyvaLiaLogoBtn.GetComponent<Button>().enabled = true;

        // Started by string name without StopAllCoroutines first, so renaming the coroutine breaks
        // this call.
        StartCoroutine("GameRulesStartBtnStartCoroutine");

        // Play click sound.
        //---------------------           
        Camera.main.GetComponent<AudioSource>().PlayOneShot(ButtonClickI_Sd);
    }

    // -----------------------
    // Rules start ButtonStartCoroutine.
    // -----------------------
    IEnumerator GameRulesStartBtnStartCoroutine()
    {
        // Wait for 4 sec before showing the ad.
        //---------------------
        yield return new WaitForSeconds(4.0f);

		// After 4 seconds an ad is shown, and another 16 seconds pass before the next scene loads,
		// about 20 seconds after the tap. WaitForSeconds uses scaled time, so a time scale of 0
		// would hold it there.
		StartApp.StartAppWrapper.showAd();
		StartApp.StartAppWrapper.loadAd();

        yield return new WaitForSeconds(16.0f);

        // Loads by build index, so reordering scenes in the build settings changes which scene
        // this opens.
        Application.LoadLevel(2);
    }

    // -----------------------
    // Rules Back button
    // -----------------------
    public void GameRulesBackBtnFCT()
    {
        // Transaction layers.
        //---------------------

        // New pin position.
        GameObject PinBkg = GameObject.Find("Pin_Bkg");
        // The pin goes back to the Timer row, but the stored GameRules and GameParam stay as last
        // chosen. The next difficulty pick resets them through Set_Values.
        PinBkg.GetComponent<RectTransform>().localPosition = new Vector3(-30f, 140.0f, 0.0f);

        GameDifficultyGrpObj.SetActive(true);
        GameDifficultyGrpObj.GetComponent<Animator>().enabled = true;

        GameRulesGrpObj.SetActive(false);

        // Shows the character again, which was hidden when the rules panel opened.
        PlayerZombieObj.SetActive(true);

        // Ui show diffculty items.
        GameObject IndicatorBtn = GameObject.Find("Indicator_Btn");
        // Undoes what the difficulty coroutines hid: the coin display, the shop button and the
        // logo are shown and enabled again.
        IndicatorBtn.GetComponent<RectTransform>().localPosition = new Vector3(-331.5f, 160.0f, 0.0f);

        GameObject PlayerCoinsBkg = GameObject.Find("Player_Coins_Bkg");
        PlayerCoinsBkg.GetComponent<Image>().enabled = true;

        GameObject PlayerCoinsTxt = GameObject.Find("Player_Coins_Txt");
        PlayerCoinsTxt.GetComponent<Text>().enabled = true;

        GameObject ShopBtn = GameObject.Find("Shop_Btn");
        ShopBtn.GetComponent<Image>().enabled = true;
        ShopBtn.GetComponent<Button>().enabled = true;

        GameObject CyvaLiaLogoBtn = GameObject.Find("CyvaLia_Logo_Btn");
        CyvaLiaLogoBtn.GetComponent<Image>().enabled = true;
        CyvaLiaLogoBtn.GetComponent<Button>().enabled = true;

        // Play click sound.
        //---------------------           
        Camera.main.GetComponent<AudioSource>().PlayOneShot(ButtonClickB_Sd);
    }
}
