/*
 * Drives the game ball across the football, basketball and volleyball modes. It steers the ball
 * with device tilt, fires a spike animation on a timer, keeps its shadow and high-ball arrow in
 * place, and turns contacts into forces, sounds, effects, dismembered parts and score changes. The
 * collision and trigger handlers take the touching side from the ball's x position and push the
 * ball away from the touched body. When a point is scored they start RespawnBall or
 * RespawnZombieHead as coroutines; these set DisableCollisionEndOfGame while the ball is reset and
 * write the shared static scores in Game_Manager. EndOfGame closes a match, pays coins from those
 * scores and clears them.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class Ball_Manager : MonoBehaviour
{
	/// <summary>
	/// Set in Awake with no check for an existing instance, so if several balls wake, the last one
	/// is the one other scripts reach.
	/// </summary>
	public static Ball_Manager Instance;
	/// <summary>
	/// Seconds since the last spike trigger. Update fires Deploy_Spikes each time this passes 5 and
	/// restarts it at 0, so an inspector value shortens only the first wait; for example, 2 gives a
	/// first trigger after about 3 s.
	/// </summary>
	public float DeploySpikesDelay;
	/// <summary>
	/// Shared by the collision and trigger handlers, so a contact accepted by one of them also
	/// blocks the other for the same window.
	/// </summary>
	public float ActivateContactDelay;
	/// <summary>
	/// Child objects found by path in Awake. LateUpdate rewrites their rotation every frame
	/// because, as children, they would otherwise spin with the ball.
	/// </summary>
	private GameObject BallShadowA_Obj;
	private GameObject BallShadowB_Obj;
	private GameObject ArrowIndicatorA_Obj;
	public GameObject ImpactA_Obj;
	public GameObject ImpactB_Obj;
	public GameObject ImpactC_Obj;
	public GameObject BloodSpashA_Obj;
	public GameObject BloodSpashB_Obj;
	public GameObject BloodSpashC_Obj;
	public GameObject GoalA_Obj;
	public GameObject OutA_Obj;
	public GameObject HeadshotA_Obj;
	/// <summary>
	/// The arrow's world rotation, captured in Awake and reapplied in LateUpdate, so the indicator
	/// keeps its starting orientation while the parent ball turns under torque.
	/// </summary>
	private Quaternion ArrowIndicatorA_Rot;
	public PhysicsMaterial2D BallA_PhyMat;
	public PhysicsMaterial2D BallB_PhyMat;
	public PhysicsMaterial2D BallC_PhyMat;
	/// <summary>
	/// While true, OnTriggerEnter2D ignores everything. OnCollisionEnter2D stops after its
	/// mode-specific prop reactions and bounce sound, so no kick, scoring or damage happens during
	/// a respawn or after the match ends.
	/// </summary>
	public bool DisableCollisionEndOfGame;
	/// <summary>
	/// Read at the moment of each contact. When true, armour takes damage, body parts detach and a
	/// brain hit ends the point.
	/// </summary>
	public bool SpikesDeployed;
    /// <summary>
    /// These sprites are put back onto the on-screen control buttons at the start and at the end of
    /// each respawn coroutine.
    /// </summary>
    public Sprite WalkForwardBtnSprite;
    public Sprite WalkBackwardBtnSprite;
    public Sprite CrouchBtnSprite;
    public Sprite ShootBtnSprite;
	public AudioClip BallBounceA_Sd;
	public AudioClip PropsImpactA_Sd;
	public AudioClip PropsImpactB_Sd;
	public AudioClip PropsImpactC_Sd;
	public AudioClip ArmorMaterialA_Sd;
	public AudioClip ArmorMaterialB_Sd;
	public AudioClip ArmorMaterialC_Sd;
	public AudioClip PlayerZombiePainA_Sd;
	/// <summary>
	/// RespawnZombieHead uses index 0 for the head-loss sound, and part hits pick Random.Range(1,
	/// 4), which gives indices 1 to 3. The array therefore needs at least four entries.
	/// </summary>
	public AudioClip[] BallSpikesImpactSd;
	public AudioClip GoalA_Sd;
	public AudioClip PlayBallA_Sd;
	public AudioClip OutA_Sd;
	public AudioClip HeadshotA_Sd;
	/// <summary>
	/// Kept in a field because the head is deactivated during RespawnZombieHead. GameObject.Find
	/// does not return inactive objects, so this reference is the only way back to the head to
	/// reactivate it.
	/// </summary>
	private GameObject HingeHeadObj;
	/// <summary>
	/// Base kick applied on every accepted contact. Player-side hits scale the horizontal part by
	/// the crouch slider; enemy-side hits lower both parts under Rage.
	/// </summary>
	public float GlobalVeriticalForceVal = 250.0f;
	public float GlobalForceHorizontalForceVal = 400.0f;
	/// <summary>
	/// Extra push added on top of the base kick when the touched collider's name contains _Foot.
	/// Only the collision handler applies it.
	/// </summary>
	public float FootVerticalForceVal = 125.0f;
	public float FootHorizontalForceVal = 200.0f;
	/// <summary>
	/// Extra push added on top of the base kick for brain hits and for armour or part colliders on
	/// layer 8. Only the collision handler applies it.
	/// </summary>
	public float HeadVerticalForceVal = 120.0f;
	public float HeadHorizontalForceVal = 200.0f;
	/// <summary>
	/// Records which side touched the ball last, "Player_Zombie" or "Enemy_Zombie". It starts
	/// empty, so a bonus the ball passes through before anyone touches it is destroyed without
	/// being granted.
	/// </summary>
	public string LastBallKicker = string.Empty;

	/// <summary>
	/// Runs before any Start, so Instance and the child lookups are ready for other scripts' Start
	/// calls and for the first Update.
	/// </summary>
	void Awake()
	{
		Instance = this;
		// Loads an ad up front; EndOfGame shows it and then loads the next one.
		StartApp.StartAppWrapper.loadAd();
		// The paths are built from this object's own name, so renaming the ball or moving these
		// children breaks the lookups and every later use of these fields.
		BallShadowA_Obj = GameObject.Find(gameObject.name + "/Shadow_A");
		BallShadowB_Obj = GameObject.Find(gameObject.name + "/Shadow_B");
		ArrowIndicatorA_Obj = GameObject.Find(gameObject.name + "/Arrow_Indicator_A");
		// Hidden at start; LateUpdate shows it only while the ball is above y = 11.5.
		ArrowIndicatorA_Obj.SetActive(false);
		ArrowIndicatorA_Rot = ArrowIndicatorA_Obj.transform.rotation;
	}

	void Start()
	{
		
	}

	void Update()
	{
		// Tilt steering runs only while gravityScale is exactly 1. The football and basketball
		// respawns set it to 0 while the ball is parked, which leaves the last force unchanged
		// until they restore gravity.
		if(gameObject.GetComponent<Rigidbody2D>().gravityScale == 1)
		{
			// Any tilt to the right, however small, picks +0.5, and zero or left tilt picks -0.5.
			// Both cases add the same upward 1.5.
			if(Input.acceleration.x > 0)
			{
				gameObject.GetComponent<ConstantForce2D>().force = new Vector3(0.5f, 1.5f);
			}
			else
			{
				gameObject.GetComponent<ConstantForce2D>().force = new Vector3(-0.5f, 1.5f);
			}
		}
		// Both timers accumulate every frame. The contact timer is reset only by the brain, armour
		// and body-part handlers, which use it as a 0.25 s debounce.
		DeploySpikesDelay += Time.deltaTime;
		ActivateContactDelay += Time.deltaTime;
		// At 60 frames per second the counter passes 5 after about 300 frames. Resetting to 0
		// instead of subtracting 5 drops the overshoot, so each period runs slightly over 5 s.
		if(DeploySpikesDelay > 5.0f)
		{
			DeploySpikesDelay = 0;
            gameObject.GetComponent<Animator>().SetTrigger("Deploy_Spikes");
		}
	}

	void LateUpdate()
	{
		// The shadows are children of the spinning ball, so their rotation is forced back to
		// identity after physics has turned the parent.
		BallShadowA_Obj.transform.rotation = Quaternion.identity;
		BallShadowB_Obj.transform.rotation = Quaternion.identity;
		// Shadow B is pinned to the ball's x at y = 2 and shrinks with height. For example, a ball
		// at y = 8 gives distance 6, rescaleVal 3 and scale 2/3 ≈ 0.67; at y = 6 it gives distance
		// 4, rescaleVal 2 and scale 1.
		BallShadowB_Obj.transform.position = new Vector3(gameObject.transform.position.x, 2.0f, 0.0f);
		float rescaleVal = (Vector3.Distance(BallShadowB_Obj.transform.position, gameObject.transform.position))/2;
		// Within 2 units of y = 2 (rescaleVal ≤ 1) the scale is not set and keeps its last value.
		// This also means the scale never exceeds 2.
		if(rescaleVal > 1)
		{
			BallShadowB_Obj.transform.localScale = new Vector3(2.0f/rescaleVal, 2.0f/rescaleVal, 2.0f/rescaleVal);
		}
		// Above 11.5 the arrow follows the ball's x but stays at y = 10, so it tracks the ball
		// horizontally while the ball is high.
		if(gameObject.transform.position.y > 11.5f)
		{
			ArrowIndicatorA_Obj.SetActive(true);
			ArrowIndicatorA_Obj.transform.position = new Vector3(gameObject.transform.position.x, 10.0f, 0.0f);
			ArrowIndicatorA_Obj.transform.rotation = ArrowIndicatorA_Rot;
		}
		else
		{
			ArrowIndicatorA_Obj.SetActive(false);
		}
	}

	void OnCollisionEnter2D(Collision2D collision)
	{
		// The mode-specific prop reactions run before the DisableCollisionEndOfGame check, so
		// cages, panels and the net still animate and sound during a respawn.
		if(Game_Manager.CurrentGameMode == "Football_Deathmatch")
		{
			if(collision.collider.name.Contains("Props") == true)
			{
				PropsAnimation();
				gameObject.GetComponent<AudioSource>().PlayOneShot(PropsImpactA_Sd);
			}
			// The two named cage colliders kick with full base force and torque 10: the
			// player-side one pushes the ball toward negative x, the enemy-side one toward
			// positive x.
			if(collision.collider.name == "Football_Cage_Nightmare_A_Player")
			{
				AddForceToBall(Vector3.up, -Vector3.right, GlobalVeriticalForceVal, GlobalForceHorizontalForceVal, 10.0f);
				gameObject.GetComponent<AudioSource>().PlayOneShot(PropsImpactA_Sd);
			}
			if(collision.collider.name == "Football_Cage_Nightmare_A_Enemy")
			{
				AddForceToBall(Vector3.up, Vector3.right, GlobalVeriticalForceVal, GlobalForceHorizontalForceVal, 10.0f);
				gameObject.GetComponent<AudioSource>().PlayOneShot(PropsImpactA_Sd);
			}
		}
		if(Game_Manager.CurrentGameMode == "Basketball_Deathmatch")
		{
			if(collision.collider.name.Contains("Props") == true)
			{
				PropsAnimation();
				gameObject.GetComponent<AudioSource>().PlayOneShot(PropsImpactB_Sd);
			}
		}
		if(Game_Manager.CurrentGameMode == "Volleyball_Deathmatch")
		{
			if(collision.collider.name.Contains("Props") == true)
			{
				PropsAnimation();
				gameObject.GetComponent<AudioSource>().PlayOneShot(PropsImpactC_Sd);
			}
		}
		// The plain bounce sound is skipped for brain, armour and part colliders and for names
		// containing "_Props". A name containing "Props" without the underscore plays both the
		// prop sound above and this bounce.
		if(collision.collider.tag != "Brain" && collision.collider.tag != "Armor_Player" && collision.collider.tag != "Armor_Enemy" && collision.collider.tag != "Player_Zombie_Parts" && collision.collider.tag != "Enemy_Zombie_Parts" && collision.collider.name.Contains("_Props") == false)
		{
			gameObject.GetComponent<AudioSource>().PlayOneShot(BallBounceA_Sd);
		}
		if(DisableCollisionEndOfGame == true)
		{
			return;
		}
		// A volleyball point: a ground touch at x > 0 scores for the enemy, and any other x,
		// including exactly 0, scores for the player.
		if(Game_Manager.CurrentGameMode == "Volleyball_Deathmatch" && collision.collider.tag == "Ground")
		{
			if(gameObject.transform.position.x > 0)
			{
				// The coroutine runs synchronously up to its first yield, so
				// DisableCollisionEndOfGame is already true when this handler returns. Later
				// contacts during the same point are ignored.
				StartCoroutine("RespawnBall", "Enemy_Zombie_Points");
			}
			else
			{
				StartCoroutine("RespawnBall", "Player_Zombie_Points");
			}
		}
		// A training target hit pushes the ball away like a brain hit, but without the debounce
		// timer, so every contact kicks.
		if(collision.collider.name == "Training_Enemy")
		{
			int reduceVal = 0;
			if(Player_Manager.Instance.BonusState == "Rage")
			{
				reduceVal = 100;
			}
			// The initial value is always overwritten, and the push is away from the collider. A
			// collider left of the ball gives +x; a collider at or right of the ball's x gives -x.
			Vector3 direction = Vector3.right;
			if(collision.collider.transform.position.x < gameObject.transform.position.x)
			{
				direction = new Vector3(1.0f, 0.0f, 0.0f);
			}
			else
			{
				direction = new Vector3(-1.0f, 0.0f, 0.0f);
			}
			LastBallKicker = "Enemy_Zombie";
			// The target's wiggle trigger follows the ball's side of it.
			if(gameObject.transform.position.x > collision.collider.transform.position.x)
			{
				collision.collider.GetComponent<Animator>().SetTrigger("Wiggle_Left");
			}
			else
			{
				collision.collider.GetComponent<Animator>().SetTrigger("Wiggle_Right");
			}
			// Example with Rage: 250−100 = 150 up and 400−100 = 300 sideways, plus torque 10.
			AddForceToBall(Vector3.up, direction, GlobalVeriticalForceVal - reduceVal, GlobalForceHorizontalForceVal - reduceVal, 10.0f);
		}
		// For brain hits, x > 0 counts as the player's touch and any other x as the enemy's.
		if(collision.collider.tag == "Brain" && ActivateContactDelay > 0.25f)
		{
			ActivateContactDelay = 0;
			if(gameObject.transform.position.x > 0)
			{
				LastBallKicker = "Player_Zombie";
				// The crouch slider's value scales the player's sideways kick, and the respawn
				// coroutines reset it to 0.5. At 0.5 the base 400 becomes 200; at 0 the kick is
				// purely upward.
				GameObject crouchBtn = GameObject.Find("Crouch_Btn");
				// Under Invincible a player-side brain hit is a normal kick even with spikes out,
				// so the point cannot end on the player's side.
				if(Player_Manager.Instance.BonusState == "Invincible")
				{
					Vector3 direction = Vector3.right;
					if(collision.collider.transform.position.x < gameObject.transform.position.x)
					{
						direction = new Vector3(1.0f, 0.0f, 0.0f);
					}
					else
					{
						direction = new Vector3(-1.0f, 0.0f, 0.0f);
					}
					// The two AddForce calls stack in the same step. With the slider at 0.5 the
					// ball gets 250+120 = 370 up and 200+200 = 400 sideways, and torque 10 from
					// the first call only.
					AddForceToBall(Vector3.up, direction, GlobalVeriticalForceVal, GlobalForceHorizontalForceVal * crouchBtn.GetComponent<Scrollbar>().value, 10.0f);
					AddForceToBall(Vector3.up, direction, HeadVerticalForceVal, HeadHorizontalForceVal, 0);
				}
				else if(SpikesDeployed == false)
				{
					Vector3 direction = Vector3.right;
					if(collision.collider.transform.position.x < gameObject.transform.position.x)
					{
						direction = new Vector3(1.0f, 0.0f, 0.0f);
					}
					else
					{
						direction = new Vector3(-1.0f, 0.0f, 0.0f);
					}
					AddForceToBall(Vector3.up, direction, GlobalVeriticalForceVal, GlobalForceHorizontalForceVal * crouchBtn.GetComponent<Scrollbar>().value, 10.0f);
					AddForceToBall(Vector3.up, direction, HeadVerticalForceVal, HeadHorizontalForceVal, 0);
				}
				else
				{
					// With spikes out the brain hit ends the point. EndOfGame acts only on the
					// names Brain_Player_Zombie and Brain_Enemy_Zombie, starting RespawnZombieHead
					// for that side.
					EndOfGame(collision.collider.name);
				}
			}
			else
			{
				LastBallKicker = "Enemy_Zombie";
				// Rage is read from the player's manager even for enemy-side hits, and here it
				// cuts 200. That leaves 250−200 = 50 up and 400−200 = 200 sideways before the head
				// extra is added.
				int reduceVal = 0;
				if(Player_Manager.Instance.BonusState == "Rage")
				{
					reduceVal = 200;
				}
				if(SpikesDeployed == false)
				{
					Vector3 direction = Vector3.right;
					if(collision.collider.transform.position.x < gameObject.transform.position.x)
					{
						direction = new Vector3(1.0f, 0.0f, 0.0f);
					}
					else
					{
						direction = new Vector3(-1.0f, 0.0f, 0.0f);
					}
					AddForceToBall(Vector3.up, direction, GlobalVeriticalForceVal - reduceVal, GlobalForceHorizontalForceVal - reduceVal, 10.0f);
					AddForceToBall(Vector3.up, direction, HeadVerticalForceVal, HeadHorizontalForceVal, 0);
				}
				else
				{
					EndOfGame(collision.collider.name);
				}
			}
		}
		// The armour path is debounced. It vibrates on player-side hits, damages the armour only
		// while spikes are out, then picks the sound and impact effect by the armour's material.
		if(collision.collider.tag == "Armor_Player" || collision.collider.tag == "Armor_Enemy")
		{
			if(ActivateContactDelay > 0.25f)
			{
				ActivateContactDelay = 0;
				int reduceVal = 0;
				if(Player_Manager.Instance.BonusState == "Rage")
				{
					reduceVal = 100;
				}
				// PlayerPrefs.GetInt returns 0 for a missing key, so vibration stays on until the
				// setting is stored as another value.
				if(gameObject.transform.position.x > 0 && PlayerPrefs.GetInt("PlayerSettings_SoundVibration") == 0)
				{
					Handheld.Vibrate();
				}
				// Each spiked hit adds 1 to the armour's ImpactCounter. Invincible prevents this
				// on the player's side; on the enemy's side nothing prevents it.
				if(SpikesDeployed == true)
				{
					if(gameObject.transform.position.x > 0)
					{
						if(Player_Manager.Instance.BonusState != "Invincible")
						{
							collision.collider.GetComponent<Armor_Manager>().ImpactCounter += 1.0f;
						}
					}
					else
					{
						collision.collider.GetComponent<Armor_Manager>().ImpactCounter += 1.0f;
					}
				}
				Vector3 direction = Vector3.right;
				if(collision.collider.transform.position.x < gameObject.transform.position.x)
				{
					direction = new Vector3(1.0f, 0.0f, 0.0f);
				}
				else
				{
					direction = new Vector3(-1.0f, 0.0f, 0.0f);
				}
				// The material name is looked up by the armour collider's name, and that one value
				// chooses both the sound and the impact prefab.
				if(Game_Manager.ArmorMaterialSd[collision.collider.name] == "Armor_Material_A_Sd")
				{
					gameObject.GetComponent<AudioSource>().PlayOneShot(ArmorMaterialA_Sd);
				}
				if(Game_Manager.ArmorMaterialSd[collision.collider.name] == "Armor_Material_B_Sd")
				{
					gameObject.GetComponent<AudioSource>().PlayOneShot(ArmorMaterialB_Sd);
				}
				if(Game_Manager.ArmorMaterialSd[collision.collider.name] == "Armor_Material_C_Sd")
				{
					gameObject.GetComponent<AudioSource>().PlayOneShot(ArmorMaterialC_Sd);
				}
				// ImpactA_Obj is the default, so material A, or any value other than B or C,
				// spawns effect A.
				GameObject impactObj = ImpactA_Obj;
				if(Game_Manager.ArmorMaterialSd[collision.collider.name] == "Armor_Material_B_Sd")
				{
					impactObj = ImpactB_Obj;
				}
				if(Game_Manager.ArmorMaterialSd[collision.collider.name] == "Armor_Material_C_Sd")
				{
					impactObj = ImpactC_Obj;
				}
				Instantiate(impactObj, collision.collider.transform.position, Quaternion.identity);
				// Player-side hits also play the Stretch_Head animation on the player zombie.
				if(gameObject.transform.position.x > 0)
				{
					LastBallKicker = "Player_Zombie";
					Player_Manager.Instance.ZombieAnimationLuncher("Stretch_Head");
					GameObject crouchBtn = GameObject.Find("Crouch_Btn");
					AddForceToBall(Vector3.up, direction, GlobalVeriticalForceVal, GlobalForceHorizontalForceVal * crouchBtn.GetComponent<Scrollbar>().value, 10.0f);
				}
				else
				{
					LastBallKicker = "Enemy_Zombie";
					AddForceToBall(Vector3.up, direction, GlobalVeriticalForceVal - reduceVal, GlobalForceHorizontalForceVal - reduceVal, 10.0f);
				}
				// The extras stack with the base kick. A foot name adds 125 up and 200 sideways,
				// layer 8 adds 120 and 200, and a collider matching both gets both.
				if(collision.collider.name.Contains("_Foot"))
				{
					AddForceToBall(Vector3.up, direction, FootVerticalForceVal, FootHorizontalForceVal, 0);
				}
				if(collision.collider.gameObject.layer == 8)
				{
					AddForceToBall(Vector3.up, direction, HeadVerticalForceVal, HeadHorizontalForceVal, 0);
				}
			}
		}
		// Any tag containing Zombie_Parts qualifies, and the check shares the same 0.25 s debounce
		// as the brain and armour paths.
		if(collision.collider.tag.Contains("Zombie_Parts") == true && ActivateContactDelay > 0.25f)
		{
			ActivateContactDelay = 0;
			int reduceVal = 0;
			if(Player_Manager.Instance.BonusState == "Rage")
			{
				reduceVal = 100;
			}
			if(gameObject.transform.position.x > 0 && PlayerPrefs.GetInt("PlayerSettings_SoundVibration") == 0)
			{
				Handheld.Vibrate();
			}
			Vector3 direction = Vector3.right;
			if(collision.collider.transform.position.x < gameObject.transform.position.x)
			{
				direction = new Vector3(1.0f, 0.0f, 0.0f);
			}
			else
			{
				direction = new Vector3(-1.0f, 0.0f, 0.0f);
			}
			if(SpikesDeployed == true)
			{
				if(gameObject.transform.position.x > 0)
				{
					// The early return skips the rest of the handler, including sounds, the impact
					// effect and the kick. An invincible player's part hit with spikes out
					// therefore does not move the ball here.
					if(Player_Manager.Instance.BonusState == "Invincible")
					{
						return;
					}
				}
				// Losing the left eye hides that side's eyeball sprite and enables its upper jaw's
				// collider, so the jaw can be hit afterwards.
				if(collision.collider.name == "L_Eye" && collision.collider.tag == "Player_Zombie_Parts")
				{
					GameObject holderObj = GameObject.Find("Eyeball_Player_Zombie");
					if(holderObj != null)
					{
						holderObj.GetComponent<SpriteRenderer>().enabled = false;
					}
					holderObj = GameObject.Find("Upper_Jaw_Player_Zombie");
					if(holderObj != null)
					{
						holderObj.GetComponent<Collider2D>().enabled = true;
					}
				}
				if(collision.collider.name == "L_Eye" && collision.collider.tag == "Enemy_Zombie_Parts")
				{
					GameObject holderObj = GameObject.Find("Eyeball_Enemy_Zombie");
					if(holderObj != null)
					{
						holderObj.GetComponent<SpriteRenderer>().enabled = false;
					}
					holderObj = GameObject.Find("Upper_Jaw_Enemy_Zombie");
					if(holderObj != null)
					{
						holderObj.GetComponent<Collider2D>().enabled = true;
					}
				}
				// A part detaches only once, because parts already hidden fail the sprite check.
				// Upper_Jaw, Chest_Damaged and names carrying a side suffix never detach here.
				if(collision.collider.GetComponent<SpriteRenderer>().enabled == true && collision.collider.name != "Upper_Jaw" && collision.collider.name != "Chest_Damaged" && collision.collider.name.Contains("_Player_Zombie") == false && collision.collider.name.Contains("_Enemy_Zombie") == false)
				{
					// Feet keep their collider after losing the sprite; all other detached parts
					// stop colliding.
					if(collision.collider.name.Contains("_Foot") == false)
					{
						collision.collider.GetComponent<Collider2D>().enabled = false;
					}
					// Losing a head part enables that side's brain collider, which opens the
					// brain-hit path to EndOfGame.
					if(collision.collider.name.Contains("Head") == true && collision.collider.tag == "Player_Zombie_Parts")
					{
						GameObject holderObj = GameObject.Find("Brain_Player_Zombie");
						holderObj.GetComponent<Collider2D>().enabled = true;
					}
					if(collision.collider.name.Contains("Head") == true && collision.collider.tag == "Enemy_Zombie_Parts")
					{
						GameObject holderObj = GameObject.Find("Brain_Enemy_Zombie");
						holderObj.GetComponent<Collider2D>().enabled = true;
					}
					collision.collider.GetComponent<SpriteRenderer>().enabled = false;
					// The falling copy is loaded from Resources at __Prefabs/<tag>/<name>, so each
					// detachable part needs a prefab at exactly that path. The copy gets a
					// Rigidbody2D so it falls, and a Destroy_Object component.
					GameObject objPrefab = Resources.Load<GameObject>("__Prefabs/" + collision.collider.tag + "/" + collision.collider.name);
					objPrefab = Instantiate(objPrefab, collision.collider.transform.position, collision.collider.transform.rotation);
					objPrefab.AddComponent<Destroy_Object>();
					objPrefab.AddComponent<Rigidbody2D>();
					// The blood splash is mirrored by direction.x (±1) so that it faces the push
					// direction.
					objPrefab = Instantiate(BloodSpashA_Obj, collision.collider.transform.position, Quaternion.identity);
					objPrefab.transform.localScale = new Vector3(direction.x, 1.0f, 1.0f);
				}
			}
			// Random.Range with int arguments excludes the upper bound, so this picks index 1, 2
			// or 3.
			gameObject.GetComponent<AudioSource>().PlayOneShot(BallSpikesImpactSd[Random.Range(1, 4)]);
			// The pain sound plays on the object tagged Player, whichever side was hit.
			GameObject playerObj = GameObject.FindGameObjectWithTag("Player");
			playerObj.GetComponent<AudioSource>().PlayOneShot(PlayerZombiePainA_Sd);
			Instantiate(ImpactA_Obj, collision.collider.transform.position, Quaternion.identity);
			if(gameObject.transform.position.x > 0)
			{
				LastBallKicker = "Player_Zombie";
				Player_Manager.Instance.ZombieAnimationLuncher("Stretch_Head");
				GameObject crouchBtn = GameObject.Find("Crouch_Btn");
				AddForceToBall(Vector3.up, direction, GlobalVeriticalForceVal, GlobalForceHorizontalForceVal * crouchBtn.GetComponent<Scrollbar>().value, 10.0f);
			}
			else
			{
				LastBallKicker = "Enemy_Zombie";
				AddForceToBall(Vector3.up, direction, GlobalVeriticalForceVal - reduceVal, GlobalForceHorizontalForceVal - reduceVal, 10.0f);
			}
			// These are the same stacking foot and layer-8 extras as in the armour path.
			if(collision.collider.name.Contains("_Foot"))
			{
				AddForceToBall(Vector3.up, direction, FootVerticalForceVal, FootHorizontalForceVal, 0);
			}
			if(collision.collider.gameObject.layer == 8)
			{
				AddForceToBall(Vector3.up, direction, HeadVerticalForceVal, HeadHorizontalForceVal, 0);
			}
		}
	}

	/// <summary>
	/// Nothing here runs during a respawn. Otherwise it handles score zones per mode, bonus
	/// pickups, and armour or parts set up as triggers.
	/// </summary>
	void OnTriggerEnter2D(Collider2D collision)
	{
		if(DisableCollisionEndOfGame == true)
		{
			return;
		}
		if(Game_Manager.CurrentGameMode == "Football_Deathmatch")
		{
			// Football: entering one side's points trigger scores for the other side.
			if(collision.name == "Player_Zombie_Points_Trigger")
			{
				StartCoroutine("RespawnBall", "Enemy_Zombie_Points");
			}
			if(collision.name == "Enemy_Zombie_Points_Trigger")
			{
				StartCoroutine("RespawnBall", "Player_Zombie_Points");
			}
		}
		if(Game_Manager.CurrentGameMode == "Basketball_Deathmatch")
		{
			if(collision.name == "Player_Zombie_Points_Trigger")
			{
				// A basket counts only if the ball's centre is above the trigger at the moment it
				// enters, so entering from below does not score.
				if(gameObject.transform.position.y > collision.gameObject.transform.position.y)
				{
					StartCoroutine("RespawnBall", "Enemy_Zombie_Points");
				}
			}
			if(collision.name == "Enemy_Zombie_Points_Trigger")
			{
				if(gameObject.transform.position.y > collision.gameObject.transform.position.y)
				{
					StartCoroutine("RespawnBall", "Player_Zombie_Points");
				}
			}
			// Crossing the right limit gives the enemy a point, and crossing the left limit gives
			// the player one; see the Limit states in RespawnBall.
			if(collision.name == "Right_Limit_Basketball")
			{
				StartCoroutine("RespawnBall", "Player_Zombie_Limit");
			}
			if(collision.name == "Left_Limit_Basketball")
			{
				StartCoroutine("RespawnBall", "Enemy_Zombie_Limit");
			}
		}
		// Each bonus object is destroyed on any touch. Its effect applies only once someone has
		// touched the ball, and it always goes through Player_Manager's PlayerZombieBonus, whoever
		// kicked last.
		if(collision.name == "Rage")
		{
			Destroy(collision.gameObject);
			if(LastBallKicker == "Player_Zombie" || LastBallKicker == "Enemy_Zombie")
			{
				Player_Manager.Instance.PlayerZombieBonus("Rage");
				// The effect and the sound are picked by LastBonusIdx, read after the
				// PlayerZombieBonus call.
				Instantiate(UI_InGame_Manager.Instance.EffectsObj[UI_InGame_Manager.Instance.LastBonusIdx], collision.transform.position, Quaternion.identity);
				Camera.main.GetComponent<AudioSource>().PlayOneShot(UI_InGame_Manager.Instance.BonusSd[UI_InGame_Manager.Instance.LastBonusIdx]);
			}
		}
		if(collision.name == "Speed")
		{
			Destroy(collision.gameObject);
			if(LastBallKicker == "Player_Zombie" || LastBallKicker == "Enemy_Zombie")
			{
				Player_Manager.Instance.PlayerZombieBonus("Speed");
				Instantiate(UI_InGame_Manager.Instance.EffectsObj[UI_InGame_Manager.Instance.LastBonusIdx], collision.transform.position, Quaternion.identity);
				Camera.main.GetComponent<AudioSource>().PlayOneShot(UI_InGame_Manager.Instance.BonusSd[UI_InGame_Manager.Instance.LastBonusIdx]);
			}
		}
		if(collision.name == "Mega_Ball")
		{
			Destroy(collision.gameObject);
			if(LastBallKicker == "Player_Zombie" || LastBallKicker == "Enemy_Zombie")
			{
				Player_Manager.Instance.PlayerZombieBonus("Mega_Ball");
				Instantiate(UI_InGame_Manager.Instance.EffectsObj[UI_InGame_Manager.Instance.LastBonusIdx], collision.transform.position, Quaternion.identity);
				Camera.main.GetComponent<AudioSource>().PlayOneShot(UI_InGame_Manager.Instance.BonusSd[UI_InGame_Manager.Instance.LastBonusIdx]);
			}
		}
		if(collision.name == "Slow_Motion")
		{
			Destroy(collision.gameObject);
			if(LastBallKicker == "Player_Zombie" || LastBallKicker == "Enemy_Zombie")
			{
				Player_Manager.Instance.PlayerZombieBonus("Slow_Motion");
				Instantiate(UI_InGame_Manager.Instance.EffectsObj[UI_InGame_Manager.Instance.LastBonusIdx], collision.transform.position, Quaternion.identity);
				Camera.main.GetComponent<AudioSource>().PlayOneShot(UI_InGame_Manager.Instance.BonusSd[UI_InGame_Manager.Instance.LastBonusIdx]);
			}
		}
		if(collision.name == "Invincible")
		{
			Destroy(collision.gameObject);
			if(LastBallKicker == "Player_Zombie" || LastBallKicker == "Enemy_Zombie")
			{
				Player_Manager.Instance.PlayerZombieBonus("Invincible");
				Instantiate(UI_InGame_Manager.Instance.EffectsObj[UI_InGame_Manager.Instance.LastBonusIdx], collision.transform.position, Quaternion.identity);
				Camera.main.GetComponent<AudioSource>().PlayOneShot(UI_InGame_Manager.Instance.BonusSd[UI_InGame_Manager.Instance.LastBonusIdx]);
			}
		}
		// Unlike the collision path, trigger armour gets no foot or layer-8 extra push.
		if(collision.tag == "Armor_Player" || collision.tag == "Armor_Enemy")
		{
			if(ActivateContactDelay > 0.25f)
			{
				ActivateContactDelay = 0;
				int reduceVal = 0;
				if(Player_Manager.Instance.BonusState == "Rage")
				{
					reduceVal = 100;
				}
				if(gameObject.transform.position.x > 0 && PlayerPrefs.GetInt("PlayerSettings_SoundVibration") == 0)
				{
					Handheld.Vibrate();
				}
				if(SpikesDeployed == true)
				{
					if(gameObject.transform.position.x > 0)
					{
						if(Player_Manager.Instance.BonusState != "Invincible")
						{
							collision.gameObject.GetComponent<Armor_Manager>().ImpactCounter += 1.0f;
						}
					}
					else
					{
						collision.gameObject.GetComponent<Armor_Manager>().ImpactCounter += 1.0f;
					}
				}
				Vector3 direction = Vector3.right;
				if(collision.transform.position.x < gameObject.transform.position.x)
				{
					direction = new Vector3(1.0f, 0.0f, 0.0f);
				}
				else
				{
					direction = new Vector3(-1.0f, 0.0f, 0.0f);
				}
				if(Game_Manager.ArmorMaterialSd[collision.name] == "Armor_Material_A_Sd")
				{
					gameObject.GetComponent<AudioSource>().PlayOneShot(ArmorMaterialA_Sd);
				}
				if(Game_Manager.ArmorMaterialSd[collision.name] == "Armor_Material_B_Sd")
				{
					gameObject.GetComponent<AudioSource>().PlayOneShot(ArmorMaterialB_Sd);
				}
				if(Game_Manager.ArmorMaterialSd[collision.name] == "Armor_Material_C_Sd")
				{
					gameObject.GetComponent<AudioSource>().PlayOneShot(ArmorMaterialC_Sd);
				}
				GameObject impactObj = ImpactA_Obj;
				if(Game_Manager.ArmorMaterialSd[collision.name] == "Armor_Material_B_Sd")
				{
					impactObj = ImpactB_Obj;
				}
				if(Game_Manager.ArmorMaterialSd[collision.name] == "Armor_Material_C_Sd")
				{
					impactObj = ImpactC_Obj;
				}
				Instantiate(impactObj, collision.transform.position, Quaternion.identity);
				if(gameObject.transform.position.x > 0)
				{
					LastBallKicker = "Player_Zombie";
					Player_Manager.Instance.ZombieAnimationLuncher("Stretch_Head");
					GameObject crouchBtn = GameObject.Find("Crouch_Btn");
					AddForceToBall(Vector3.up, direction, GlobalVeriticalForceVal, GlobalForceHorizontalForceVal * crouchBtn.GetComponent<Scrollbar>().value, 10.0f);
				}
				else
				{
					LastBallKicker = "Enemy_Zombie";
					AddForceToBall(Vector3.up, direction, GlobalVeriticalForceVal - reduceVal, GlobalForceHorizontalForceVal - reduceVal, 10.0f);
				}
			}
		}
		// Trigger parts skip the collision path's eye, jaw and head-to-brain handling and its name
		// filters. With spikes out, any part reached here loses its collider and sprite and spawns
		// its falling copy.
		if(collision.tag.Contains("Zombie_Parts") == true && ActivateContactDelay > 0.25f)
		{
			ActivateContactDelay = 0;
			int reduceVal = 0;
			if(Player_Manager.Instance.BonusState == "Rage")
			{
				reduceVal = 100;
			}
			if(gameObject.transform.position.x > 0 && PlayerPrefs.GetInt("PlayerSettings_SoundVibration") == 0)
			{
				Handheld.Vibrate();
			}
			Vector3 direction = Vector3.right;
			if(collision.transform.position.x < gameObject.transform.position.x)
			{
				direction = new Vector3(1.0f, 0.0f, 0.0f);
			}
			else
			{
				direction = new Vector3(-1.0f, 0.0f, 0.0f);
			}
			if(SpikesDeployed == true)
			{
				if(gameObject.transform.position.x > 0)
				{
					if(Player_Manager.Instance.BonusState == "Invincible")
					{
						return;
					}
				}
				collision.GetComponent<Collider2D>().enabled = false;
				collision.GetComponent<SpriteRenderer>().enabled = false;
				GameObject objPrefab = Resources.Load<GameObject>("__Prefabs/" + collision.tag + "/" + collision.name);
				objPrefab = Instantiate(objPrefab, collision.transform.position, collision.transform.rotation);
				objPrefab.AddComponent<Destroy_Object>();
				objPrefab.AddComponent<Rigidbody2D>();
				objPrefab = Instantiate(BloodSpashA_Obj, collision.transform.position, Quaternion.identity);
				objPrefab.transform.localScale = new Vector3(direction.x, 1.0f, 1.0f);
			}
			gameObject.GetComponent<AudioSource>().PlayOneShot(BallSpikesImpactSd[Random.Range(1, 4)]);
			GameObject playerObj = GameObject.FindGameObjectWithTag("Player");
			playerObj.GetComponent<AudioSource>().PlayOneShot(PlayerZombiePainA_Sd);
			Instantiate(ImpactA_Obj, collision.transform.position, Quaternion.identity);
			if(gameObject.transform.position.x > 0)
			{
				LastBallKicker = "Player_Zombie";
				Player_Manager.Instance.ZombieAnimationLuncher("Stretch_Head");
				GameObject crouchBtn = GameObject.Find("Crouch_Btn");
				AddForceToBall(Vector3.up, direction, GlobalVeriticalForceVal, GlobalForceHorizontalForceVal * crouchBtn.GetComponent<Scrollbar>().value, 10.0f);
			}
			else
			{
				LastBallKicker = "Enemy_Zombie";
				AddForceToBall(Vector3.up, direction, GlobalVeriticalForceVal - reduceVal, GlobalForceHorizontalForceVal - reduceVal, 10.0f);
			}
		}
	}
	
	/// <summary>
	/// Each call inverts SpikesDeployed, so two calls in a row leave it unchanged. The contact
	/// handlers read the flag at the moment of each contact.
	/// </summary>
	public void SpikesDeployState()
	{
		if(SpikesDeployed == true)
		{
			SpikesDeployed = false;
		}
		else
		{
			SpikesDeployed = true;
		}
	}

	/// <summary>
	/// Handles one scoring event named by state: it sets both zombies to Stand, resets the
	/// controls, blocks contacts, adds points, shows the banner and sound, and moves or parks the
	/// ball. Goals add 2 to the scorer's total and _2 counter; outs add 1 to the opponent's total
	/// and _1 counter. EndOfGame pays 20 coins per _2 unit and 10 per _1 unit.
	/// </summary>
	IEnumerator RespawnBall(string state)
	{
		Player_Manager.Instance.CurrentState = "Stand";
		Enemy_Manager.Instance.CurrentState = "Stand";
		// The controls are reset before the first yield, so the reset takes effect at once; the
		// same reset runs again at the end, after the waits.
		GameObject crouchBtn = GameObject.Find("Crouch_Btn");
		crouchBtn.GetComponent<Scrollbar>().value = 0.5f;
		GameObject holderObj = GameObject.Find("Walk_Forward_Btn");
        holderObj.GetComponent<Image>().sprite = WalkForwardBtnSprite;
		holderObj = GameObject.Find("Walk_Backward_Btn");
        holderObj.GetComponent<Image>().sprite = WalkBackwardBtnSprite;
		holderObj = GameObject.Find("Crouch_Btn_Handle");
        holderObj.GetComponent<Image>().sprite = CrouchBtnSprite;
		holderObj = GameObject.Find("Crouch_Btn");
		holderObj.GetComponent<Scrollbar>().value = 0.5f;
		holderObj = GameObject.Find("Shoot_Btn");
        holderObj.GetComponent<Image>().sprite = ShootBtnSprite;
		if(Game_Manager.CurrentGameMode == "Football_Deathmatch")
		{
			// The goal animation plays on the cage on the ball's side; x > 0 uses the player's
			// cage.
			if(state == "Player_Zombie_Points" || state == "Enemy_Zombie_Points")
			{
				GameObject bkgHolderObj = null;
				GameObject fgdHolderObj = null;
				if(gameObject.transform.position.x > 0)
				{
					bkgHolderObj = GameObject.Find("Player_Football_Cage_Background");
					fgdHolderObj = GameObject.Find("Player_Football_Cage_Forground");
				}
				else
				{
					bkgHolderObj = GameObject.Find("Enemy_Football_Cage_Background");
					fgdHolderObj = GameObject.Find("Enemy_Football_Cage_Forground");
				}
				bkgHolderObj.GetComponent<Animator>().SetTrigger("Goal");
				fgdHolderObj.GetComponent<Animator>().SetTrigger("Goal");
				gameObject.GetComponent<AudioSource>().PlayOneShot(GoalA_Sd);
				holderObj = Instantiate(GoalA_Obj, new Vector3(0.0f, 7.0f, 0.0f), Quaternion.identity);
			}
			if(state == "Player_Zombie_Points")
			{
				// After a player goal the ball is frozen after 1 s (kinematic, zero velocity) and
				// placed at (-3.6, 10), then released after another 1 s.
				DisableCollisionEndOfGame = true;
				Game_Manager.PlayerZombiePoints += 2;
				Game_Manager.PlayerZombiePoints_2 += 2;
				yield return new WaitForSeconds(1);
				gameObject.GetComponent<Rigidbody2D>().gravityScale = 0;
				gameObject.GetComponent<Rigidbody2D>().isKinematic = true;
				gameObject.GetComponent<Rigidbody2D>().velocity = Vector3.zero;
				gameObject.transform.position = new Vector3(-3.6f, 10.0f, 0.0f);
				yield return new WaitForSeconds(1);
				DisableCollisionEndOfGame = false;
				gameObject.GetComponent<Rigidbody2D>().gravityScale = 1;
				gameObject.GetComponent<Rigidbody2D>().isKinematic = false;
				gameObject.GetComponent<AudioSource>().PlayOneShot(PlayBallA_Sd);
			}
			if(state == "Enemy_Zombie_Points")
			{
				// An enemy goal mirrors this, and the ball restarts at x = 3.6.
				DisableCollisionEndOfGame = true;
				Game_Manager.EnemyZombiePoints += 2;
				Game_Manager.EnemyZombiePoints_2 += 2;
				yield return new WaitForSeconds(1);
				gameObject.GetComponent<Rigidbody2D>().gravityScale = 0;
				gameObject.GetComponent<Rigidbody2D>().isKinematic = true;
				gameObject.GetComponent<Rigidbody2D>().velocity = Vector3.zero;
				gameObject.transform.position = new Vector3(3.6f, 10.0f, 0.0f);
				yield return new WaitForSeconds(1);
				DisableCollisionEndOfGame = false;
				gameObject.GetComponent<Rigidbody2D>().gravityScale = 1;
				gameObject.GetComponent<Rigidbody2D>().isKinematic = false;
				gameObject.GetComponent<AudioSource>().PlayOneShot(PlayBallA_Sd);
			}
		}
		if(Game_Manager.CurrentGameMode == "Basketball_Deathmatch")
		{
			if(state == "Player_Zombie_Points")
			{
				// The enemy's points trigger and the left limit are switched off for about 3 s and
				// switched back on just after DisableCollisionEndOfGame clears.
				DisableCollisionEndOfGame = true;
				Game_Manager.PlayerZombiePoints += 2;
				Game_Manager.PlayerZombiePoints_2 += 2;
				gameObject.GetComponent<AudioSource>().PlayOneShot(GoalA_Sd);
				holderObj = Instantiate(GoalA_Obj, new Vector3(0.0f, 7.0f, 0.0f), Quaternion.identity);
				holderObj = GameObject.Find("Enemy_Zombie_Points_Trigger");
				holderObj.GetComponent<Collider2D>().enabled = false;
				holderObj = GameObject.Find("Left_Limit_Basketball");
				holderObj.GetComponent<Collider2D>().enabled = false;
				// Velocity is zeroed at once, but gravity stays on during the 2 s wait.
				gameObject.GetComponent<Rigidbody2D>().velocity = Vector3.zero;
				yield return new WaitForSeconds(2);
				gameObject.GetComponent<Rigidbody2D>().gravityScale = 0;
				gameObject.GetComponent<Rigidbody2D>().isKinematic = true;
				gameObject.GetComponent<Rigidbody2D>().velocity = Vector3.zero;
				gameObject.transform.position = new Vector3(-3.6f, 10.0f, 0.0f);
				yield return new WaitForSeconds(1);
				DisableCollisionEndOfGame = false;
				holderObj = GameObject.Find("Enemy_Zombie_Points_Trigger");
				holderObj.GetComponent<Collider2D>().enabled = true;
				holderObj = GameObject.Find("Left_Limit_Basketball");
				holderObj.GetComponent<Collider2D>().enabled = true;
				gameObject.GetComponent<Rigidbody2D>().gravityScale = 1;
				gameObject.GetComponent<Rigidbody2D>().isKinematic = false;
				gameObject.GetComponent<AudioSource>().PlayOneShot(PlayBallA_Sd);
			}
			if(state == "Enemy_Zombie_Points")
			{
				DisableCollisionEndOfGame = true;
				Game_Manager.EnemyZombiePoints += 2;
				Game_Manager.EnemyZombiePoints_2 += 2;
				gameObject.GetComponent<AudioSource>().PlayOneShot(GoalA_Sd);
				holderObj = Instantiate(GoalA_Obj, new Vector3(0.0f, 7.0f, 0.0f), Quaternion.identity);
				holderObj = GameObject.Find("Player_Zombie_Points_Trigger");
				holderObj.GetComponent<Collider2D>().enabled = false;
				holderObj = GameObject.Find("Right_Limit_Basketball");
				holderObj.GetComponent<Collider2D>().enabled = false;
				gameObject.GetComponent<Rigidbody2D>().velocity = Vector3.zero;
				yield return new WaitForSeconds(2);
				gameObject.GetComponent<Rigidbody2D>().gravityScale = 0;
				gameObject.GetComponent<Rigidbody2D>().isKinematic = true;
				gameObject.GetComponent<Rigidbody2D>().velocity = Vector3.zero;
				gameObject.transform.position = new Vector3(3.6f, 10.0f, 0.0f);
				yield return new WaitForSeconds(1);
				DisableCollisionEndOfGame = false;
				holderObj = GameObject.Find("Player_Zombie_Points_Trigger");
				holderObj.GetComponent<Collider2D>().enabled = true;
				holderObj = GameObject.Find("Right_Limit_Basketball");
				holderObj.GetComponent<Collider2D>().enabled = true;
				gameObject.GetComponent<Rigidbody2D>().gravityScale = 1;
				gameObject.GetComponent<Rigidbody2D>().isKinematic = false;
				gameObject.GetComponent<AudioSource>().PlayOneShot(PlayBallA_Sd);
			}
			// An out on the right gives the enemy 1 point in its total and _1 counter; the ball
			// restarts at x = 3.6.
			if(state == "Player_Zombie_Limit")
			{
				DisableCollisionEndOfGame = true;
				Game_Manager.EnemyZombiePoints++;
				Game_Manager.EnemyZombiePoints_1++;
				gameObject.GetComponent<AudioSource>().PlayOneShot(OutA_Sd);
				holderObj = Instantiate(OutA_Obj, new Vector3(0.0f, 7.0f, 0.0f), Quaternion.identity);
				yield return new WaitForSeconds(1);
				gameObject.GetComponent<Rigidbody2D>().gravityScale = 0;
				gameObject.GetComponent<Rigidbody2D>().isKinematic = true;
				gameObject.GetComponent<Rigidbody2D>().velocity = Vector3.zero;
				gameObject.transform.position = new Vector3(3.6f, 10.0f, 0.0f);
				yield return new WaitForSeconds(1);
				DisableCollisionEndOfGame = false;
				gameObject.GetComponent<Rigidbody2D>().gravityScale = 1;
				gameObject.GetComponent<Rigidbody2D>().isKinematic = false;
				gameObject.GetComponent<AudioSource>().PlayOneShot(PlayBallA_Sd);
			}
			// An out on the left mirrors this: the player gets 1 point and the ball restarts at x
			// = -3.6.
			if(state == "Enemy_Zombie_Limit")
			{
				DisableCollisionEndOfGame = true;
				Game_Manager.PlayerZombiePoints++;
				Game_Manager.PlayerZombiePoints_1++;
				gameObject.GetComponent<AudioSource>().PlayOneShot(OutA_Sd);
				holderObj = Instantiate(OutA_Obj, new Vector3(0.0f, 7.0f, 0.0f), Quaternion.identity);
				yield return new WaitForSeconds(1);
				gameObject.GetComponent<Rigidbody2D>().gravityScale = 0;
				gameObject.GetComponent<Rigidbody2D>().isKinematic = true;
				gameObject.GetComponent<Rigidbody2D>().velocity = Vector3.zero;
				gameObject.transform.position = new Vector3(-3.6f, 10.0f, 0.0f);
				yield return new WaitForSeconds(1);
				DisableCollisionEndOfGame = false;
				gameObject.GetComponent<Rigidbody2D>().gravityScale = 1;
				gameObject.GetComponent<Rigidbody2D>().isKinematic = false;
				gameObject.GetComponent<AudioSource>().PlayOneShot(PlayBallA_Sd);
			}
		}
		if(Game_Manager.CurrentGameMode == "Volleyball_Deathmatch")
		{
			// Volleyball shows the banner and goal sound for either side before branching.
			if(state == "Player_Zombie_Points" || state == "Enemy_Zombie_Points")
			{
				holderObj = Instantiate(GoalA_Obj, new Vector3(0.0f, 7.0f, 0.0f), Quaternion.identity);
				gameObject.GetComponent<AudioSource>().PlayOneShot(GoalA_Sd);
			}
			if(state == "Player_Zombie_Points")
			{
				// After 3 s the ball is moved to (5, 10). Its velocity is left as it was, since
				// this branch never freezes the ball.
				DisableCollisionEndOfGame = true;
				Game_Manager.PlayerZombiePoints += 2;
				Game_Manager.PlayerZombiePoints_2 += 2;
				yield return new WaitForSeconds(3);
				gameObject.transform.position = new Vector3(5.0f, 10.0f, 0.0f);
				DisableCollisionEndOfGame = false;
				gameObject.GetComponent<Rigidbody2D>().gravityScale = 1;
				gameObject.GetComponent<Rigidbody2D>().isKinematic = false;
				gameObject.GetComponent<AudioSource>().PlayOneShot(PlayBallA_Sd);
			}
			if(state == "Enemy_Zombie_Points")
			{
				DisableCollisionEndOfGame = true;
				Game_Manager.EnemyZombiePoints += 2;
				Game_Manager.EnemyZombiePoints_2 += 2;
				yield return new WaitForSeconds(3);
				gameObject.transform.position = new Vector3(-5.0f, 10.0f, 0.0f);
				DisableCollisionEndOfGame = false;
				gameObject.GetComponent<Rigidbody2D>().gravityScale = 1;
				gameObject.GetComponent<Rigidbody2D>().isKinematic = false;
				gameObject.GetComponent<AudioSource>().PlayOneShot(PlayBallA_Sd);
			}
		}
		// This final control reset runs after every branch, including when no branch matched.
		holderObj = GameObject.Find("Walk_Forward_Btn");
        holderObj.GetComponent<Image>().sprite = WalkForwardBtnSprite;
		holderObj = GameObject.Find("Walk_Backward_Btn");
        holderObj.GetComponent<Image>().sprite = WalkBackwardBtnSprite;
		holderObj = GameObject.Find("Crouch_Btn_Handle");
        holderObj.GetComponent<Image>().sprite = CrouchBtnSprite;
		holderObj = GameObject.Find("Crouch_Btn");
		holderObj.GetComponent<Scrollbar>().value = 0.5f;
		holderObj = GameObject.Find("Shoot_Btn");
        holderObj.GetComponent<Image>().sprite = ShootBtnSprite;
	}
	
	/// <summary>
	/// The vertical and horizontal pushes are applied as separate default-mode forces, plus a
	/// torque. For example, (up, right, 250, 200, 10) adds a force of (200, 250) and torque 10;
	/// extras pass 0, so spin comes only from the base kick.
	/// </summary>
	void AddForceToBall(Vector3 verticalDir, Vector3 horizontalDir, float verticalForce, float horizontalForce, float torqueForce)
	{
		gameObject.GetComponent<Rigidbody2D>().AddForce(verticalDir * verticalForce);
		gameObject.GetComponent<Rigidbody2D>().AddForce(horizontalDir * horizontalForce);
		gameObject.GetComponent<Rigidbody2D>().AddTorque(torqueForce);
	}

	/// <summary>
	/// At x &gt; 0 the player's cage or panel reacts, otherwise the enemy's. In volleyball the
	/// single net stretches right or left by the same rule.
	/// </summary>
	void PropsAnimation()
	{
		GameObject holderObjA = null;
		GameObject holderObjB = null;
		if(Game_Manager.CurrentGameMode == "Football_Deathmatch")
		{
			if(gameObject.transform.position.x > 0)
			{
				holderObjA = GameObject.Find("Player_Football_Cage_Background");
				holderObjB = GameObject.Find("Player_Football_Cage_Forground");
			}
			else
			{
				holderObjA = GameObject.Find("Enemy_Football_Cage_Background");
				holderObjB = GameObject.Find("Enemy_Football_Cage_Forground");
			}
			holderObjA.GetComponent<Animator>().SetTrigger("Impact");
			holderObjB.GetComponent<Animator>().SetTrigger("Impact");
		}
		if(Game_Manager.CurrentGameMode == "Basketball_Deathmatch")
		{
			if(gameObject.transform.position.x > 0)
			{
				holderObjA = GameObject.Find("Player_Basketball_Panel_Background");
				holderObjB = GameObject.Find("Player_Basketball_Panel_Forground");
			}
			else
			{
				holderObjA = GameObject.Find("Enemy_Basketball_Panel_Background");
				holderObjB = GameObject.Find("Enemy_Basketball_Panel_Forground");
			}
			holderObjA.GetComponent<Animator>().SetTrigger("Bounce");
			holderObjB.GetComponent<Animator>().SetTrigger("Bounce");
		}
		if(Game_Manager.CurrentGameMode == "Volleyball_Deathmatch")
		{
			holderObjA = GameObject.Find("Volleyball_Net_Forground");
			if(gameObject.transform.position.x > 0)
			{
				holderObjA.GetComponent<Animator>().SetTrigger("Stretch_Right");
			}
			else
			{
				holderObjA.GetComponent<Animator>().SetTrigger("Stretch_Left");
			}
		}
	}

	/// <summary>
	/// Three inputs do something: a player or enemy brain name starts the headshot respawn for that
	/// side, and "EndOfGame" finishes the match. Any other string does nothing.
	/// </summary>
	public void EndOfGame(string state)
	{
		if(state == "Brain_Player_Zombie")
		{
			StartCoroutine("RespawnZombieHead", "Player_Zombie_Head");
		}
		if(state == "Brain_Enemy_Zombie")
		{
			StartCoroutine("RespawnZombieHead", "Enemy_Zombie_Head");
		}
		if(state == "EndOfGame")
		{
			// Stopping all coroutines cancels any respawn in progress, and the time scale goes
			// back to normal speed whatever had changed it.
			StopAllCoroutines();
			Time.timeScale = 1.0f;
			Player_Manager.Instance.CurrentState = "Stand";
			Enemy_Manager.Instance.CurrentState = "Stand";
			DisableCollisionEndOfGame = true;
			// GameObject.Find returns only active objects, so each button is found here just
			// before it is deactivated.
			GameObject playerObj = GameObject.Find("Player_Zombie");
			GameObject enemyObj = GameObject.Find("Enemy_Zombie");
			GameObject sceneObj = GameObject.Find("Walk_Forward_Btn");
			sceneObj.SetActive(false);
			sceneObj = GameObject.Find("Walk_Backward_Btn");
			sceneObj.SetActive(false);
			sceneObj = GameObject.Find("Crouch_Btn");
			sceneObj.SetActive(false);
			sceneObj = GameObject.Find("Shoot_Btn");
			sceneObj.SetActive(false);
			playerObj.GetComponent<Player_Manager>().enabled = false;
			enemyObj.GetComponent<Enemy_Manager>().enabled = false;
			sceneObj = GameObject.Find("Game_Param_Timer_Bkg");
			sceneObj.SetActive(false);
			sceneObj = GameObject.Find("Game_Param_Score_Bkg");
			sceneObj.SetActive(false);
			sceneObj = GameObject.Find("Game_Param_Txt");
			sceneObj.SetActive(false);
			sceneObj = GameObject.Find("Pause_Btn");
			sceneObj.SetActive(false);
			sceneObj = GameObject.Find("Black_Bkg");
			sceneObj.GetComponent<Image>().enabled = true;
			// A tie counts as a win.
			if(Game_Manager.PlayerZombiePoints >= Game_Manager.EnemyZombiePoints)
			{
				UI_InGame_Manager.Instance.WinPopUpObj.SetActive(true);
				sceneObj = GameObject.FindGameObjectWithTag("Player");
				Camera.main.GetComponent<AudioSource>().PlayOneShot(UI_InGame_Manager.Instance.WinA_Sd);
				sceneObj.GetComponent<AudioSource>().PlayOneShot(UI_InGame_Manager.Instance.WinB_Sd);	
				sceneObj = GameObject.Find("Player_Coins_Txt");
				int difficultyBonusVal = 0;
				// The difficulty bonus is 50 for Easy, 100 for Medium, 150 for Hard and 0 for any
				// other value. The Nightmare rule replaces it with 200.
				if(PlayerPrefs.GetString("PlayerSettings_GameDifficulty") == "Easy")
				{
					difficultyBonusVal = 50;
				}
				if(PlayerPrefs.GetString("PlayerSettings_GameDifficulty") == "Medium")
				{
					difficultyBonusVal = 100;
				}
				if(PlayerPrefs.GetString("PlayerSettings_GameDifficulty") == "Hard")
				{
					difficultyBonusVal = 150;
				}
				if(PlayerPrefs.GetString("PlayerSettings_GameRules") == "Nightmare")
				{
					difficultyBonusVal = 200;
				}
				// Example on Medium: three outs (_1 = 3) and two goals (_2 = 4, since each goal
				// adds 2) give 30 + 80 + 100 = 210 coins, added to the stored total.
				int coinsVal = Game_Manager.PlayerZombiePoints_1 * 10 + Game_Manager.PlayerZombiePoints_2 * 20 + difficultyBonusVal;
				sceneObj.GetComponent<Text>().text = coinsVal.ToString();
				PlayerPrefs.SetInt("PlayerSettings_PlayerCoins", PlayerPrefs.GetInt("PlayerSettings_PlayerCoins") + coinsVal);
			}
			else
			{
				UI_InGame_Manager.Instance.LoosePopUpObj.SetActive(true);
				sceneObj = GameObject.FindGameObjectWithTag("Player");
				Camera.main.GetComponent<AudioSource>().PlayOneShot(UI_InGame_Manager.Instance.LooseA_Sd);
				sceneObj.GetComponent<AudioSource>().PlayOneShot(UI_InGame_Manager.Instance.LooseB_Sd);	
			}
			// All six static counters are cleared so the next match starts from zero, whether this
			// one was won or lost.
			Game_Manager.PlayerZombiePoints = 0;
			Game_Manager.PlayerZombiePoints_1 = 0;
			Game_Manager.PlayerZombiePoints_2 = 0;
			Game_Manager.EnemyZombiePoints = 0;
			Game_Manager.EnemyZombiePoints_1 = 0;
			Game_Manager.EnemyZombiePoints_2 = 0;
			// The ad loaded earlier is shown here, and the next one is loaded straight away.
			StartApp.StartAppWrapper.showAd();
			StartApp.StartAppWrapper.loadAd();
		}
	}

	/// <summary>
	/// Plays the headshot sequence for the side named by state. The opponent gains 1 point, the
	/// head is swapped for a physics clone that flies off, and banners and sounds play over about
	/// 4.2 s. Then the original head and its brain parts are restored and the ball goes back into
	/// play.
	/// </summary>
	IEnumerator RespawnZombieHead(string state)
	{
		Player_Manager.Instance.CurrentState = "Stand";
		Enemy_Manager.Instance.CurrentState = "Stand";
		GameObject crouchBtn = GameObject.Find("Crouch_Btn");
		crouchBtn.GetComponent<Scrollbar>().value = 0.5f;
		GameObject holderObj = GameObject.Find("Walk_Forward_Btn");
        holderObj.GetComponent<Image>().sprite = WalkForwardBtnSprite;
		holderObj = GameObject.Find("Walk_Backward_Btn");
        holderObj.GetComponent<Image>().sprite = WalkBackwardBtnSprite;
		holderObj = GameObject.Find("Crouch_Btn_Handle");
        holderObj.GetComponent<Image>().sprite = CrouchBtnSprite;
		holderObj = GameObject.Find("Crouch_Btn");
		holderObj.GetComponent<Scrollbar>().value = 0.5f;
		holderObj = GameObject.Find("Shoot_Btn");
        holderObj.GetComponent<Image>().sprite = ShootBtnSprite;
		if(state == "Player_Zombie_Head")
		{
			DisableCollisionEndOfGame = true;
			Game_Manager.EnemyZombiePoints++;
			Game_Manager.EnemyZombiePoints_1++;
			GameObject brainObj = GameObject.Find("Brain_Player_Zombie");
			holderObj = Instantiate(BloodSpashB_Obj, brainObj.transform.position, Quaternion.identity);
			// The head is stored in HingeHeadObj before it is deactivated. Pivot_Head's position
			// is read first for the lower blood effect.
			HingeHeadObj = GameObject.Find("Player_Zombie/Pivot_Chest/Hinge_Head");
			brainObj.GetComponent<SpriteRenderer>().enabled = false;
			holderObj = GameObject.Find("Player_Zombie/Pivot_Chest/Hinge_Head/Pivot_Head");
			Vector3 hingeHeadPos = holderObj.transform.position;
			Quaternion hingeHeadRot = HingeHeadObj.transform.rotation;
			// The original is deactivated first, so the clone made from it starts inactive and has
			// to be activated. Its name lets the later Find locate it.
			HingeHeadObj.SetActive(false);
			holderObj = Instantiate(HingeHeadObj, HingeHeadObj.transform.position, hingeHeadRot);
			holderObj.SetActive(true);
			holderObj.name = "Hinge_Head_Clone";
			// Disabling the joint frees the clone, and mass 2 with 800 up, 250 to the left and
			// torque 250 throws it clear.
			holderObj.GetComponent<HingeJoint2D>().enabled = false;
			holderObj.GetComponent<Rigidbody2D>().mass = 2;
			holderObj.GetComponent<Rigidbody2D>().AddForce(Vector3.up * 800.0f);
			holderObj.GetComponent<Rigidbody2D>().AddForce(Vector3.left * 250.0f);
			holderObj.GetComponent<Rigidbody2D>().AddTorque(250.0f);
			gameObject.GetComponent<AudioSource>().PlayOneShot(BallSpikesImpactSd[0]);
			// The second splash is placed at the head's x, at a fixed y = 4.2.
			holderObj = Instantiate(BloodSpashC_Obj, new Vector3(hingeHeadPos.x, 4.2f, hingeHeadPos.z), Quaternion.identity);
			yield return new WaitForSeconds(1);
			gameObject.GetComponent<AudioSource>().PlayOneShot(HeadshotA_Sd);
			holderObj = Instantiate(HeadshotA_Obj, new Vector3(0.0f, 7.0f, 0.0f), Quaternion.identity);
			yield return new WaitForSeconds(3);
			holderObj = GameObject.Find("Hinge_Head_Clone");
			Destroy(holderObj);
			HingeHeadObj.SetActive(true);
			yield return new WaitForSeconds(0.2f);
			// After 0.2 s the brain sprite, both head halves under the brain and the hair get
			// their sprite and collider back. This undoes the detachment done by spiked part hits.
			holderObj = GameObject.Find("Brain_Player_Zombie");
			holderObj.GetComponent<SpriteRenderer>().enabled = true;
			holderObj = GameObject.Find("Brain_Player_Zombie/Front_Head");
			holderObj.GetComponent<SpriteRenderer>().enabled = true;
			holderObj.GetComponent<Collider2D>().enabled = true;
			holderObj = GameObject.Find("Brain_Player_Zombie/Back_Head");
			holderObj.GetComponent<SpriteRenderer>().enabled = true;
			holderObj.GetComponent<Collider2D>().enabled = true;
			holderObj = GameObject.Find("Player_Zombie/Pivot_Chest/Hinge_Head/Pivot_Head/Hair");
			holderObj.GetComponent<SpriteRenderer>().enabled = true;
			holderObj.GetComponent<Collider2D>().enabled = true;
			// The ball is moved but not frozen. It stays dynamic and, as after any enemy score,
			// restarts on the player's half at x = 3.6.
			gameObject.GetComponent<Rigidbody2D>().velocity = Vector3.zero;
			gameObject.transform.position = new Vector3(3.6f, 10.0f, 0.0f);
			gameObject.GetComponent<AudioSource>().PlayOneShot(PlayBallA_Sd);
		}
		if(state == "Enemy_Zombie_Head")
		{
			DisableCollisionEndOfGame = true;
			Game_Manager.PlayerZombiePoints++;
			Game_Manager.PlayerZombiePoints_1++;
			GameObject brainObj = GameObject.Find("Brain_Enemy_Zombie");
			holderObj = Instantiate(BloodSpashB_Obj, brainObj.transform.position, Quaternion.identity);
			// The enemy branch mirrors the player's: the splashes are flipped with x scale −1, the
			// head is thrown right and the ball restarts at x = −3.6.
			holderObj.transform.localScale = new Vector3(-1.0f, 1.0f, 1.0f);
			HingeHeadObj = GameObject.Find("Enemy_Zombie/Pivot_Chest/Hinge_Head");
			brainObj.GetComponent<SpriteRenderer>().enabled = false;
			holderObj = GameObject.Find("Enemy_Zombie/Pivot_Chest/Hinge_Head/Pivot_Head");
			Vector3 hingeHeadPos = holderObj.transform.position;
			Quaternion hingeHeadRot = HingeHeadObj.transform.rotation;
			HingeHeadObj.SetActive(false);
			holderObj = Instantiate(HingeHeadObj, HingeHeadObj.transform.position, hingeHeadRot);
			holderObj.SetActive(true);
			holderObj.name = "Hinge_Head_Clone";
			holderObj.GetComponent<HingeJoint2D>().enabled = false;
			holderObj.GetComponent<Rigidbody2D>().mass = 2;
			holderObj.GetComponent<Rigidbody2D>().AddForce(Vector3.up * 800.0f);
			holderObj.GetComponent<Rigidbody2D>().AddForce(Vector3.right * 250.0f);
			holderObj.GetComponent<Rigidbody2D>().AddTorque(250.0f);
			gameObject.GetComponent<AudioSource>().PlayOneShot(BallSpikesImpactSd[0]);
			holderObj = Instantiate(BloodSpashC_Obj, new Vector3(hingeHeadPos.x, 4.2f, hingeHeadPos.z), Quaternion.identity);
			holderObj.transform.localScale = new Vector3(-1.0f, 1.0f, 1.0f);
			yield return new WaitForSeconds(1);
			gameObject.GetComponent<AudioSource>().PlayOneShot(HeadshotA_Sd);
			holderObj = Instantiate(HeadshotA_Obj, new Vector3(0.0f, 7.0f, 0.0f), Quaternion.identity);
			yield return new WaitForSeconds(3);
			holderObj = GameObject.Find("Hinge_Head_Clone");
			Destroy(holderObj);
			HingeHeadObj.SetActive(true);
			yield return new WaitForSeconds(0.2f);
			holderObj = GameObject.Find("Brain_Enemy_Zombie");
			holderObj.GetComponent<SpriteRenderer>().enabled = true;
			holderObj = GameObject.Find("Brain_Enemy_Zombie/Front_Head");
			holderObj.GetComponent<SpriteRenderer>().enabled = true;
			holderObj.GetComponent<Collider2D>().enabled = true;
			holderObj = GameObject.Find("Brain_Enemy_Zombie/Back_Head");
			holderObj.GetComponent<SpriteRenderer>().enabled = true;
			holderObj.GetComponent<Collider2D>().enabled = true;
			holderObj = GameObject.Find("Enemy_Zombie/Pivot_Chest/Hinge_Head/Pivot_Head/Hair");
			holderObj.GetComponent<SpriteRenderer>().enabled = true;
			holderObj.GetComponent<Collider2D>().enabled = true;
			gameObject.GetComponent<Rigidbody2D>().velocity = Vector3.zero;
			gameObject.transform.position = new Vector3(-3.6f, 10.0f, 0.0f);
			gameObject.GetComponent<AudioSource>().PlayOneShot(PlayBallA_Sd);
		}
		holderObj = GameObject.Find("Walk_Forward_Btn");
        holderObj.GetComponent<Image>().sprite = WalkForwardBtnSprite;
		holderObj = GameObject.Find("Walk_Backward_Btn");
        holderObj.GetComponent<Image>().sprite = WalkBackwardBtnSprite;
		holderObj = GameObject.Find("Crouch_Btn_Handle");
        holderObj.GetComponent<Image>().sprite = CrouchBtnSprite;
		holderObj = GameObject.Find("Crouch_Btn");
		holderObj.GetComponent<Scrollbar>().value = 0.5f;
		holderObj = GameObject.Find("Shoot_Btn");
        holderObj.GetComponent<Image>().sprite = ShootBtnSprite;
		// Contacts resume only here, after the final control reset. During the roughly 4.2 s
		// sequence the ball ignores triggers and scoring contacts.
		DisableCollisionEndOfGame = false;
	}
}
