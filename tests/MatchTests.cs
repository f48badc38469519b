/*
 * Plays matches in each mode through typed commands from MenuTests.Do, moving, hitting and kicking
 * the ball and checking points, forces, sounds and serves. Match resets the host, stores the mode
 * and zeroes Game_Manager's static score counters before loading scene 2, since static fields
 * outlive a scene load. Results come from the host's printed lines, from components looked up by
 * name and from those counters.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static MenuTests;

// Each match feature through the example's scene 2 and the real scripts.
public class MatchTests
{
	// The match in the given mode with counters cleared, 0.3 s in so the contact debounce is open.
	static Ball_Manager Match(string mode)
	{
		Host.Reset();
		Scenes.Register();
		PlayerPrefs.SetString("PlayerSettings_GameMode", mode);
		Game_Manager.PlayerZombiePoints = Game_Manager.PlayerZombiePoints_1 = Game_Manager.PlayerZombiePoints_2 = 0;
		Game_Manager.EnemyZombiePoints = Game_Manager.EnemyZombiePoints_1 = Game_Manager.EnemyZombiePoints_2 = 0;
		Host.Load(2);
		Host.Run(0.3f);
		return Ball_Manager.Instance;
	}

	static Vector3 Force(Ball_Manager ball)
	{
		// Tests zero totalForce before each kick they measure, so the reading holds that kick
		// alone.
		return ball.GetComponent<Rigidbody2D>().totalForce;
	}

	[Fact]
	public void TheModeChosenInTheMenuIsTheModeOfTheMatch()
	{
		foreach(string mode in new[] { "Basketball", "Volleyball", "Football" })
		{
			Host.Reset();
			Scenes.Register();
			Host.Load(1);
			// Training skips the rules panel and goes straight to loading. The match scene loads
			// 20 s after that, hence the final wait of 20.1 s.
			Do("call UI_Main_Manager MainGameStartBtnFCT", "call UI_Main_Manager GameMode" + mode + "DeathmatchBtnFCT", "wait 0.5", "call UI_Main_Manager GameDifficultyTrainingBtnFCT", "wait 20.1");
			Assert.Contains("scene 2 loaded", Host.Lines);
			Assert.Equal(mode + "_Deathmatch", Game_Manager.CurrentGameMode);
		}
	}

	[Fact]
	public void EachFrameTiltPushesTheBallSpikesDeployAndShadowAndArrowFollow()
	{
		Ball_Manager ball = Match("Football_Deathmatch");
		// With tilt 0.2 the ball's constant force is (0.5, 1.5), and with tilt 0 its x is -0.5.
		// Once gravityScale is 0, a new tilt leaves the force as it was.
		Do("tilt 0.2", "wait 0.02");
		Assert.Equal(0.5f, ball.GetComponent<ConstantForce2D>().force.x);
		Assert.Equal(1.5f, ball.GetComponent<ConstantForce2D>().force.y);
		Do("tilt 0", "wait 0.02");
		Assert.Equal(-0.5f, ball.GetComponent<ConstantForce2D>().force.x);
		ball.GetComponent<Rigidbody2D>().gravityScale = 0;
		Do("tilt 0.2", "wait 0.02");
		Assert.Equal(-0.5f, ball.GetComponent<ConstantForce2D>().force.x);

		// Counting the 0.3 s from Match and three 0.02 s frames, the spikes have not deployed at
		// 4.86 s and have deployed exactly once by 5.16 s.
		Do("wait 4.5");
		Assert.DoesNotContain("trigger Ball: Deploy_Spikes", Host.Lines);
		Do("wait 0.3");
		Assert.Single(Host.Lines, "trigger Ball: Deploy_Spikes");

		// At height 10 the shadow sits at y 2 under the ball with x scale 0.5, and the arrow is
		// hidden. At height 14 the arrow shows, held at y 10 under the ball's x.
		Do("move Ball 3 10", "wait 0.02");
		Assert.Equal(new Vector3(3.0f, 2.0f, 0.0f), Host.Find("Shadow_B", true).transform.position);
		Assert.Equal(0.5f, Host.Find("Shadow_B", true).transform.localScale.x, 3);
		Assert.False(Host.Find("Arrow_Indicator_A", true).activeSelf);
		Do("move Ball -2 14", "wait 0.02");
		Assert.Equal(new Vector3(-2.0f, 10.0f, 0.0f), GameObject.Find("Arrow_Indicator_A").transform.position);

		Do("call Ball SpikesDeployState");
		Assert.True(ball.SpikesDeployed);
		Do("call Ball SpikesDeployState");
		Assert.False(ball.SpikesDeployed);
	}

	[Fact]
	public void FootballPropsAnimateCagesKnockTheBallAndAGoalScoresForTheOtherSideOnce()
	{
		Ball_Manager ball = Match("Football_Deathmatch");
		// A prop hit plays the cage's impact animation and sound. The nightmare cage knocks the
		// ball with (-400, 250).
		Do("hit Ball Football_Cage_Props");
		Assert.Contains("trigger Player_Football_Cage_Forground: Impact", Host.Lines);
		Assert.Contains("sound Ball: PropsImpactA_Sd", Host.Lines);
		Do("hit Ball Football_Cage_Nightmare_A_Player");
		Assert.Equal(new Vector3(-400.0f, 250.0f, 0.0f), Force(ball));

		// The ball enters the player's goal, scoring 2 for the enemy, then the enemy's goal
		// straight away, which adds nothing.
		Do("enter Ball Player_Zombie_Points_Trigger", "enter Ball Enemy_Zombie_Points_Trigger");
		Assert.Equal(2, Game_Manager.EnemyZombiePoints);
		Assert.Equal(2, Game_Manager.EnemyZombiePoints_2);
		Assert.Equal(0, Game_Manager.PlayerZombiePoints);
		Assert.Contains("trigger Player_Football_Cage_Background: Goal", Host.Lines);
		// After 1.1 s the ball waits kinematic at (3.6, 10). A second later gravity returns with
		// the play sound.
		Do("wait 1.1");
		Assert.Equal(new Vector3(3.6f, 10.0f, 0.0f), ball.transform.position);
		Assert.True(ball.GetComponent<Rigidbody2D>().isKinematic);
		Do("wait 1.0");
		Assert.Equal(1.0f, ball.GetComponent<Rigidbody2D>().gravityScale);
		Assert.Equal("sound Ball: PlayBallA_Sd", Host.Lines.Last());
		// With play resumed, the enemy's goal scores 2 for the player.
		Do("enter Ball Enemy_Zombie_Points_Trigger");
		Assert.Equal(2, Game_Manager.PlayerZombiePoints);
	}

	[Fact]
	public void BasketballScoresFromAboveOnlyAndALimitGivesTheOpponentAPoint()
	{
		Ball_Manager ball = Match("Basketball_Deathmatch");
		// A ball entering the hoop trigger at height 4 scores nothing, while one at height 6
		// scores 2. After that the trigger and the left limit stay off for about 3 s, until the
		// serve to (-3.6, 10).
		Do("move Ball -8 4", "enter Ball Enemy_Zombie_Points_Trigger");
		Assert.Equal(0, Game_Manager.PlayerZombiePoints);
		Do("move Ball -8 6", "enter Ball Enemy_Zombie_Points_Trigger");
		Assert.Equal(2, Game_Manager.PlayerZombiePoints_2);
		Assert.False(Get<Collider2D>("Enemy_Zombie_Points_Trigger").enabled);
		Assert.False(Get<Collider2D>("Left_Limit_Basketball").enabled);
		Do("wait 3.1");
		Assert.True(Get<Collider2D>("Enemy_Zombie_Points_Trigger").enabled);
		Assert.True(Get<Collider2D>("Left_Limit_Basketball").enabled);
		Assert.Equal(new Vector3(-3.6f, 10.0f, 0.0f), ball.transform.position);

		// Touching the right limit gives the enemy 1 point, with the out sound.
		Do("enter Ball Right_Limit_Basketball");
		Assert.Equal(1, Game_Manager.EnemyZombiePoints);
		Assert.Equal(1, Game_Manager.EnemyZombiePoints_1);
		Assert.Contains("sound Ball: OutA_Sd", Host.Lines);
	}

	[Fact]
	public void VolleyballGroundTouchScoresForTheOtherHalfAndServesAfterThreeSeconds()
	{
		Ball_Manager ball = Match("Volleyball_Deathmatch");
		// A ground touch at x 2 scores 2 for the enemy. The ball stays put for 3 s and is then
		// served to (-5, 10), where a ground touch scores 2 for the player.
		Do("move Ball 2 2", "hit Ball Ground");
		Assert.Equal(2, Game_Manager.EnemyZombiePoints);
		Do("wait 2.9");
		Assert.Equal(2.0f, ball.transform.position.x);
		Do("wait 0.2");
		Assert.Equal(new Vector3(-5.0f, 10.0f, 0.0f), ball.transform.position);
		Do("hit Ball Ground");
		Assert.Equal(2, Game_Manager.PlayerZombiePoints);
	}

	[Fact]
	public void KicksReturnTheBallWithTheKickForceAndRecordTheKicker()
	{
		Ball_Manager ball = Match("Football_Deathmatch");
		// Sliding a name that has no scrollbar prints a notice rather than throwing. Two
		// back-to-back eye hits leave one kick's force of (-400, 250), mark the player as kicker
		// and play the head-stretch animation.
		Do("slide Crouch_Btn 1", "slide Ball 1", "hit Ball L_Eye", "hit Ball L_Eye");
		Assert.Contains("no scrollbar on Ball", Host.Lines);
		Assert.Equal(new Vector3(-400.0f, 250.0f, 0.0f), Force(ball));
		Assert.Equal("Player_Zombie", ball.LastBallKicker);
		Assert.Contains("trigger Player_Zombie: Stretch_Head", Host.Lines);

		// The player's Rage bonus does not change the enemy's kick of (300, 150). The 0.3 s waits
		// reopen the contact debounce.
		Player_Manager.Instance.BonusState = "Rage";
		ball.GetComponent<Rigidbody2D>().totalForce = Vector3.zero;
		Do("move Ball -3 2", "wait 0.3", "hit Ball Enemy_Zombie/Pivot_Chest/Chest/Chest_Protection_B");
		Assert.Equal(new Vector3(300.0f, 150.0f, 0.0f), Force(ball));
		Assert.Equal("Enemy_Zombie", ball.LastBallKicker);

		ball.GetComponent<Rigidbody2D>().totalForce = Vector3.zero;
		// The training dummy returns the same force and wiggles.
		Do("move Ball -4 2", "hit Ball Training_Enemy");
		Assert.Equal(new Vector3(300.0f, 150.0f, 0.0f), Force(ball));
		Assert.Contains("trigger Training_Enemy: Wiggle_Left", Host.Lines);
		ball.GetComponent<Rigidbody2D>().totalForce = Vector3.zero;
		Do("move Ball -3 2", "wait 0.3", "hit Ball Enemy_Zombie/Pivot_Chest/Hinge_Head/Pivot_Head/L_Eye");
		Assert.Equal(new Vector3(300.0f, 150.0f, 0.0f), Force(ball));

		// With spikes, Invincible and a half crouch, two brain hits push (400, 370) and score
		// nothing.
		Player_Manager.Instance.BonusState = "Invincible";
		ball.SpikesDeployed = true;
		Get<Collider2D>("Brain_Player_Zombie").enabled = true;
		ball.GetComponent<Rigidbody2D>().totalForce = Vector3.zero;
		Do("move Ball 6 2", "slide Crouch_Btn 0.5", "wait 0.3", "hit Ball Brain_Player_Zombie", "hit Ball Brain_Player_Zombie");
		Assert.Equal(new Vector3(400.0f, 370.0f, 0.0f), Force(ball));
		Assert.Equal(0, Game_Manager.EnemyZombiePoints);
	}

	[Fact]
	public void SpikedHitsWearArmourWithItsSoundAndEffectUntilItBreaks()
	{
		Ball_Manager ball = Match("Football_Deathmatch");
		Armor_Manager chest = Get<Armor_Manager>("Chest_Protection_A");
		// An unspiked hit still counts one impact, with the armour sound, an impact effect and
		// vibration.
		Do("hit Ball Chest_Protection_A", "wait 0.3");
		Assert.Equal(1.0f, chest.ImpactCounter);
		Assert.Contains("sound Ball: ArmorMaterialB_Sd", Host.Lines);
		Assert.NotNull(GameObject.Find("ImpactB_Obj(Clone)"));
		Assert.Contains("vibration", Host.Lines);

		// Under Invincible, a spiked hit leaves the counter at 1.
		ball.SpikesDeployed = true;
		Player_Manager.Instance.BonusState = "Invincible";
		Do("hit Ball Chest_Protection_A", "wait 0.3");
		Assert.Equal(1.0f, chest.ImpactCounter);
		Player_Manager.Instance.BonusState = string.Empty;
		// Vibration setting 1 stops the vibration line. The next three hits go to sprites _1 and
		// _2, then break the plate into a clone, and the chest's collider turns on.
		PlayerPrefs.SetInt("PlayerSettings_SoundVibration", 1);
		Host.Lines.Clear();
		Do("hit Ball Chest_Protection_A", "wait 0.3");
		Assert.Equal("Chest_Protection_A_1", chest.GetComponent<SpriteRenderer>().sprite.name);
		Assert.DoesNotContain("vibration", Host.Lines);
		Do("hit Ball Chest_Protection_A", "wait 0.3");
		Assert.Equal("Chest_Protection_A_2", chest.GetComponent<SpriteRenderer>().sprite.name);
		Do("hit Ball Chest_Protection_A", "wait 0.3");
		Assert.Null(GameObject.Find("Chest_Protection_A"));
		Assert.NotNull(GameObject.Find("Chest_Protection_A(Clone)"));
		Assert.True(Get<Collider2D>("Player_Zombie/Pivot_Chest/Chest").enabled);
	}

	[Fact]
	public void SpikedHitsKnockVisiblePartsOffAndOpenTheJawAndTheBrain()
	{
		Ball_Manager ball = Match("Football_Deathmatch");
		ball.SpikesDeployed = true;
		// A spiked eye hit hides the eye and drops a physics clone. It also spawns blood mirrored
		// to x scale -1, hides the eyeball, opens the upper jaw's collider and plays a pain sound.
		Do("hit Ball L_Eye", "wait 0.3");
		Assert.False(Get<Collider2D>("L_Eye").enabled);
		Assert.False(Get<SpriteRenderer>("L_Eye").enabled);
		Assert.NotNull(Get<Rigidbody2D>("L_Eye(Clone)"));
		Assert.Equal(-1.0f, GameObject.Find("BloodSpashA_Obj(Clone)").transform.localScale.x);
		Assert.False(Get<SpriteRenderer>("Eyeball_Player_Zombie").enabled);
		Assert.True(Get<Collider2D>("Upper_Jaw_Player_Zombie").enabled);
		Assert.Contains("sound Player_Zombie: PlayerZombiePainA_Sd", Host.Lines);

		// Hitting the front of the head opens the brain's collider. A hit on the player's foot
		// hides the foot but keeps its collider.
		Do("hit Ball Brain_Player_Zombie/Front_Head", "wait 0.3");
		Assert.True(Get<Collider2D>("Brain_Player_Zombie").enabled);
		Do("hit Ball Player_Zombie/L_Foot", "wait 0.3");
		Assert.False(Get<SpriteRenderer>("Player_Zombie/L_Foot").enabled);
		Assert.True(Get<Collider2D>("Player_Zombie/L_Foot").enabled);

		// The enemy's foot, reached through a trigger, loses both its sprite and its collider and
		// drops a clone.
		Do("move Ball -3 2", "enter Ball Enemy_Zombie/L_Foot");
		Assert.False(Get<SpriteRenderer>("Enemy_Zombie/L_Foot").enabled);
		Assert.False(Get<Collider2D>("Enemy_Zombie/L_Foot").enabled);
		Assert.NotNull(GameObject.Find("L_Foot(Clone)"));
	}

	[Fact]
	public void AHeadshotScoresForTheOpponentAndTheHeadComesBackBeforeTheServe()
	{
		Ball_Manager ball = Match("Football_Deathmatch");
		ball.SpikesDeployed = true;
		// The brain scores only once the front of the head is open. The point lands in
		// PlayerZombiePoints_1, and the head is swapped for a loose clone of mass 2 whose hinge is
		// off.
		Do("move Ball -3 2", "hit Ball Brain_Enemy_Zombie");
		Assert.Equal(0, Game_Manager.PlayerZombiePoints);
		Do("hit Ball Brain_Enemy_Zombie/Front_Head", "wait 0.3", "hit Ball Brain_Enemy_Zombie");
		Assert.Equal(1, Game_Manager.PlayerZombiePoints);
		Assert.Equal(1, Game_Manager.PlayerZombiePoints_1);
		Assert.False(Host.Find("Enemy_Zombie/Pivot_Chest/Hinge_Head", true).activeSelf);
		Assert.False(Get<HingeJoint2D>("Hinge_Head_Clone").enabled);
		Assert.Equal(2.0f, Get<Rigidbody2D>("Hinge_Head_Clone").mass);
		Assert.Contains("sound Ball: BallSpikesImpactSd_0", Host.Lines);

		// By 4.3 s the clone is gone and the head parts are back. The ball waits at (-3.6, 10)
		// with DisableCollisionEndOfGame false.
		Do("wait 4.3");
		Assert.Null(GameObject.Find("Hinge_Head_Clone"));
		Assert.True(Get<SpriteRenderer>("Brain_Enemy_Zombie").enabled);
		Assert.True(Get<Collider2D>("Brain_Enemy_Zombie/Front_Head").enabled);
		Assert.True(Get<SpriteRenderer>("Enemy_Zombie/Pivot_Chest/Hinge_Head/Pivot_Head/Hair").enabled);
		Assert.Equal(new Vector3(-3.6f, 10.0f, 0.0f), ball.transform.position);
		Assert.False(ball.DisableCollisionEndOfGame);
		Assert.Contains("sound Ball: HeadshotA_Sd", Host.Lines);

		// The mirrored headshot scores for the enemy and serves to (3.6, 10).
		Do("move Ball 6 2", "hit Ball Brain_Player_Zombie/Front_Head", "wait 0.3", "hit Ball Brain_Player_Zombie", "wait 4.3");
		Assert.Equal(1, Game_Manager.EnemyZombiePoints_1);
		Assert.Equal(new Vector3(3.6f, 10.0f, 0.0f), ball.transform.position);
	}

	[Fact]
	public void PickUpsGoOnContactAndGiveTheBonusOnlyOnceTheBallWasKicked()
	{
		Match("Football_Deathmatch");
		// A pickup touched before any kick vanishes without giving a bonus.
		Do("enter Ball Speed");
		Assert.Null(GameObject.Find("Speed"));
		Assert.Equal(string.Empty, Player_Manager.Instance.BonusState);

		// After a kick, Slow_Motion with LastBonusIdx 3 sets the time scale to 0.5, spawns
		// EffectsObj_3 and plays BonusSd_3.
		UI_InGame_Manager.Instance.LastBonusIdx = 3;
		Do("hit Ball L_Eye", "enter Ball Slow_Motion", "wait 0.02");
		Assert.Null(GameObject.Find("Slow_Motion"));
		Assert.Equal("Slow_Motion", Player_Manager.Instance.BonusState);
		Assert.Equal(0.5f, Time.timeScale);
		Assert.NotNull(GameObject.Find("EffectsObj_3(Clone)"));
		Assert.Equal("sound Main Camera: BonusSd_3", Host.Lines.Last());
		// A following Rage pickup restores time scale 1.
		Do("enter Ball Rage");
		Assert.Equal(1.0f, Time.timeScale);
	}

	[Fact]
	public void EndOfGameHidesTheControlsAndRewardsAWinOrShowsTheLoss()
	{
		Match("Football_Deathmatch");
		// With Medium difficulty and these counters, the end restores time scale 1, removes the
		// controls and shows the win popup with 210 coins. Savings rise from 1000 to 1210, the
		// counters clear and an ad follows.
		PlayerPrefs.SetString("PlayerSettings_GameDifficulty", "Medium");
		PlayerPrefs.SetInt("PlayerSettings_PlayerCoins", 1000);
		Game_Manager.PlayerZombiePoints = 7;
		Game_Manager.PlayerZombiePoints_1 = 3;
		Game_Manager.PlayerZombiePoints_2 = 4;
		Game_Manager.EnemyZombiePoints = 7;
		Time.timeScale = 0.5f;
		Do("call Ball EndOfGame EndOfGame");
		Assert.Equal(1.0f, Time.timeScale);
		Assert.Null(GameObject.Find("Walk_Forward_Btn"));
		Assert.Null(GameObject.Find("Game_Param_Txt"));
		Assert.True(Get<Image>("Black_Bkg").enabled);
		Assert.True(Host.Find("Win_PopUp", true).activeSelf);
		Assert.Equal("210", Get<Text>("Player_Coins_Txt").text);
		Assert.Equal(1210, PlayerPrefs.GetInt("PlayerSettings_PlayerCoins"));
		Assert.Equal(0, Game_Manager.PlayerZombiePoints_2 + Game_Manager.EnemyZombiePoints);
		Assert.Equal("ad shown", Host.Lines.Last());

		// Under Nightmare rules with cleared counters, the shown reward is 200.
		Match("Football_Deathmatch");
		PlayerPrefs.SetString("PlayerSettings_GameRules", "Nightmare");
		Do("call Ball EndOfGame EndOfGame");
		Assert.Equal("200", Get<Text>("Player_Coins_Txt").text);

		// One enemy point against none gives the loss popup and the loss sound, and adds no coins.
		Match("Football_Deathmatch");
		PlayerPrefs.SetInt("PlayerSettings_PlayerCoins", 1000);
		Game_Manager.EnemyZombiePoints = 1;
		Do("call Ball EndOfGame EndOfGame");
		Assert.True(Host.Find("Loose_PopUp", true).activeSelf);
		Assert.False(Host.Find("Win_PopUp", true).activeSelf);
		Assert.Equal(1000, PlayerPrefs.GetInt("PlayerSettings_PlayerCoins"));
		Assert.Contains("sound Player_Zombie: LooseB_Sd", Host.Lines);
	}
}
