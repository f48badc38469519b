using UnityEngine;

public class Player_Manager : MonoBehaviour
{
	public static Player_Manager Instance;
	// Stays empty until the player collects a bonus. Ball_Manager reads "Rage" and "Invincible".
	public string BonusState = string.Empty;
	public string CurrentState;

	void Awake()
	{
		Instance = this;
	}

	public void ZombieAnimationLuncher(string trigger)
	{
		gameObject.GetComponent<Animator>().SetTrigger(trigger);
	}

	public void PlayerZombieBonus(string bonus)
	{
		BonusState = bonus;
		// Slow motion slows the whole match until another bonus replaces it or EndOfGame puts time
		// back to 1.
		Time.timeScale = 1.0f;
		if(bonus == "Slow_Motion")
		{
			Time.timeScale = 0.5f;
		}
	}
}
