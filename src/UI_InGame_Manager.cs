using UnityEngine;

public class UI_InGame_Manager : MonoBehaviour
{
	public static UI_InGame_Manager Instance;
	public GameObject[] EffectsObj;
	public AudioClip[] BonusSd;
	// The index of the last bonus spawned. Ball_Manager plays its effect and sound on a pickup.
	public int LastBonusIdx;
	public GameObject WinPopUpObj;
	public GameObject LoosePopUpObj;
	public AudioClip WinA_Sd;
	public AudioClip WinB_Sd;
	public AudioClip LooseA_Sd;
	public AudioClip LooseB_Sd;

	void Awake()
	{
		Instance = this;
		// The match plays the mode chosen in the menu. Without a stored choice the default stays.
		Game_Manager.CurrentGameMode = PlayerPrefs.GetString("PlayerSettings_GameMode", Game_Manager.CurrentGameMode);
	}
}
