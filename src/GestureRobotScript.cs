/*
 * Turns recognized gestures into robot actions, tutorial completion and achievement progress.
 * Start caches the PlayerScript and loads the unlock flags and saved counters from
 * SecurePlayerPrefs. OnEnable and OnDisable attach OnGestureRecognition to the static
 * GestureBehaviour.OnRecognition event. Each recognition is debounced, counted, checked by score,
 * then dispatched by name to a PlayerScript call. If it matches the pending tutorial gesture while
 * time is slowed, the gesture is marked learned, its hint is cleared and timeScaleRestoreTimer is
 * armed, which Update drains to ease slow motion back. Counters are written back only in
 * OnDestroy.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using SecPlayerPrefs;

public class GestureRobotScript : MonoBehaviour
{
	
	public GameObject robot;
	private PlayerScript playerScript;
	public GameObject trail;

	/// <summary>
	/// Time.realtimeSinceStartup of the last recognition that passed the debounce. Real time is
	/// used, so the 0.1 s window is the same length while timeScale is below 1.
	/// </summary>
	private float lastGestureTime;

	/// <summary>
	/// Seconds of unscaled time left in the slow-motion restore. A completed tutorial gesture sets
	/// it to 1, and Update counts it down to 0.
	/// </summary>
	private float timeScaleRestoreTimer;

	public UILabel HintLabel;
	public Animator HintAnimator;
	public Animator shieldAnimator;
	public Animator lLaserAnimator;
	public Animator flameAnimator;
	public Animator machGunAnimator;
	public Animator rocketAnimator;
	public Animator drillAnimator;
	public Animator uLaserAnimator;
	public Animator ultraSoundAnimator;

	/// <summary>
	/// Unlock flags are read once in Start. While a flag is false, the matching counter below keeps
	/// rising.
	/// </summary>
	private bool pyroAchievementUnlocked;
	private bool machGunUnlocked;
	private bool rocketUnlocked;
	private bool shieldUnlocked;
	private bool laserUnlocked;
	private bool drillUnlocked;
	private bool maraphonUnlocked;

	/// <summary>
	/// Counters are restored in Start only for achievements not yet unlocked, so for unlocked ones
	/// they stay 0. OnDestroy writes them back either way.
	/// </summary>
	private int flameThrowerShotsCount;
	private int machGunShotsCount;
	private int rocketShotsCount;
	private int shieldActivationCount;
	private int laserShotsCount;
	private int drillShotsCount;
	private int totalGesturesCount;

	// Use this for initialization
	void Start()
	{
		// The robot object must carry a PlayerScript, since every weapon call and input-feedback
		// call goes through this cached reference.
		playerScript = robot.GetComponent<PlayerScript>();

		pyroAchievementUnlocked = SecurePlayerPrefs.HasKey("pyro_achievement_unlocked");
		machGunUnlocked = SecurePlayerPrefs.HasKey("mach_gun_achievement_unlocked");
		rocketUnlocked = SecurePlayerPrefs.HasKey("rocket_achievement_unlocked");
		shieldUnlocked = SecurePlayerPrefs.HasKey("shield_achievement_unlocked");
		laserUnlocked = SecurePlayerPrefs.HasKey("laser_achievement_unlocked");
		drillUnlocked = SecurePlayerPrefs.HasKey("drill_achievement_unlocked");
		maraphonUnlocked = SecurePlayerPrefs.HasKey("maraphon_achievement_unlocked");

		// A missing counter key leaves the field at its default of 0.
		if (!pyroAchievementUnlocked) 
		{
			if (SecurePlayerPrefs.HasKey("flamethrower_shots_count")) 
			{
				flameThrowerShotsCount = SecurePlayerPrefs.GetInt ("flamethrower_shots_count");
			}
		}

		if (!machGunUnlocked) 
		{
			if (SecurePlayerPrefs.HasKey("mach_gun_shots_count")) 
			{
				machGunShotsCount = SecurePlayerPrefs.GetInt ("mach_gun_shots_count");
			}
		}

		if (!rocketUnlocked) 
		{
			if (SecurePlayerPrefs.HasKey("rocket_shots_count")) 
			{
				rocketShotsCount = SecurePlayerPrefs.GetInt ("rocket_shots_count");
			}
		}

		if (!shieldUnlocked) 
		{
			if (SecurePlayerPrefs.HasKey("shield_activation_count")) 
			{
				shieldActivationCount = SecurePlayerPrefs.GetInt ("shield_activation_count");
			}
		}

		if (!laserUnlocked) 
		{
			if (SecurePlayerPrefs.HasKey("laser_shots_count")) 
			{
				laserShotsCount = SecurePlayerPrefs.GetInt ("laser_shots_count");
			}
		}

		if (!drillUnlocked) 
		{
			if (SecurePlayerPrefs.HasKey("drill_shots_count")) 
			{
				drillShotsCount = SecurePlayerPrefs.GetInt ("drill_shots_count");
			}
		}

		if (!maraphonUnlocked) 
		{
			if (SecurePlayerPrefs.HasKey("all_gestures_count")) 
			{
				totalGesturesCount = SecurePlayerPrefs.GetInt ("all_gestures_count");
			}
		}
	}

	void OnEnable()
	{
		// Pairs with the removal in OnDisable, so a disabled component stops receiving
		// recognitions. OnDestroy removes the handler again, which is a no-op on a delegate that
		// no longer holds it.
		GestureBehaviour.OnRecognition += OnGestureRecognition;
		
	}
	
	void OnDisable()
	{
		GestureBehaviour.OnRecognition -= OnGestureRecognition;
		
	}

	void OnGestureRecognition(GestureRecognizer.Result gesture)
	{
		// Drops a recognition that arrives within 0.1 s of the previous accepted one. For example,
		// a previous one at 12.00 and a new one at 12.05 gives 0.05 < 0.1, so the new one is
		// ignored.
		if (Time.realtimeSinceStartup - lastGestureTime < 0.1f)
		{
			return;
		}

		if (!maraphonUnlocked) 
		{
			// Every recognition that passes the debounce is counted, including those later
			// rejected for a low score.
			totalGesturesCount++;
			if (totalGesturesCount >= 10000) 
			{
				// Unlocking happens only on iPhone or Android with a connected game service.
				// Otherwise the counter keeps rising and the check repeats on the next gesture.
				if ((Application.platform == RuntimePlatform.IPhonePlayer) || (Application.platform == RuntimePlatform.Android)) 
				{
					if (UM_GameServiceManager.instance.ConnectionSate == UM_ConnectionState.CONNECTED) {
						UM_GameServiceManager.instance.UnlockAchievement ("maraphon");
						SecurePlayerPrefs.SetInt("maraphon_achievement_unlocked", 1);
					}
				}
			}
		}

		// The timestamp is updated before the score check, so rejected gestures also restart the
		// debounce window.
		lastGestureTime = Time.realtimeSinceStartup;
		
		
		// A score of 0.005 or less counts as a failed drawing: the player gets incorrect-input
		// feedback and no weapon fires.
		if (gesture.Score <= 0.005) 
		{
			playerScript.GestureIncorrectInput();
			return;
		}
		else 
		{
			playerScript.GestureCorrectInput();
		}
		
		// Dispatch compares the exact gesture name. A name matching no branch still gets the
		// correct-input feedback above but triggers nothing else.
		if (gesture.Name.Equals("GestureAlpha")) 
		{
			playerScript.ShootLaser();
			// The tutorial check needs time slowed (timeScale below 1) and a stored
			// learning_gesture label for this gesture. That label differs from the gesture name
			// ("Alpha" for GestureAlpha). Clearing learning_gesture keeps later gestures from
			// completing the same lesson again.
			if (Time.timeScale < 1 && SecurePlayerPrefs.HasKey("learning_gesture") && SecurePlayerPrefs.GetString("learning_gesture").Equals("Alpha"))
			{
				// Arming the timer to 1 makes Update raise the slow-motion factor from 0 back to 1
				// over one real second.
				timeScaleRestoreTimer = 1;
				SecurePlayerPrefs.SetInt("hook_is_learned", 1);
				SecurePlayerPrefs.SetString("learning_gesture", string.Empty);
				ResetAnimator();
				DisableLLaserHint();
			}


			if (!laserUnlocked) 
			{
				laserShotsCount++;
				// Thresholds differ per weapon: laser, flamethrower, shield and machine gun need
				// 200, rocket 100, drill 50.
				if (laserShotsCount >= 200) 
				{
					if ((Application.platform == RuntimePlatform.IPhonePlayer) || (Application.platform == RuntimePlatform.Android)) 
					{
						if (UM_GameServiceManager.instance.ConnectionSate == UM_ConnectionState.CONNECTED) {
							UM_GameServiceManager.instance.UnlockAchievement ("laser_shots");
							// The stored flag is what Start reads next session to stop counting
							// this achievement.
							SecurePlayerPrefs.SetInt("laser_achievement_unlocked", 1);
						}
					}
				}
			}
		}
		else if (gesture.Name.Equals("GestureGamma")) 
		{
			playerScript.ShootFlameThrower();

			if (!pyroAchievementUnlocked) 
			{
				flameThrowerShotsCount++;
				if (flameThrowerShotsCount >= 200) 
				{
					if ((Application.platform == RuntimePlatform.IPhonePlayer) || (Application.platform == RuntimePlatform.Android)) 
					{
						if (UM_GameServiceManager.instance.ConnectionSate == UM_ConnectionState.CONNECTED) {
							UM_GameServiceManager.instance.UnlockAchievement ("pyro");
							SecurePlayerPrefs.SetInt("pyro_achievement_unlocked", 1);
						}
					}
				}
			}

			// The flamethrower counts toward its achievement before the tutorial check; laser and
			// shield run the check first. Both parts still run on the same gesture.
			if (Time.timeScale < 1 && SecurePlayerPrefs.HasKey("learning_gesture") && SecurePlayerPrefs.GetString("learning_gesture").Equals("Gamma"))
			{
				timeScaleRestoreTimer = 1;
				SecurePlayerPrefs.SetInt("gamma_is_learned", 1);
				SecurePlayerPrefs.SetString("learning_gesture", string.Empty);
				ResetAnimator();
				DisableFlameThrowerHint();
			}
		}
		else if (gesture.Name.Equals("GestureUberLaser")) 
		{
			playerScript.ShootUberLaser();
			if (Time.timeScale < 1 && SecurePlayerPrefs.HasKey("learning_gesture") && SecurePlayerPrefs.GetString("learning_gesture").Equals("UberLaser"))
			{
				timeScaleRestoreTimer = 1;
				SecurePlayerPrefs.SetInt("uber_is_learned", 1);
				SecurePlayerPrefs.SetString("learning_gesture", string.Empty);
				ResetAnimator();
				DisableULaserHint();
			}
		}
		else if (gesture.Name.Equals("GesturePlasmaShield")) 
		{
			playerScript.ActvatePlasmaShield();

			// The shield lesson uses the label "Circle" and stores circle_is_learned.
			if (Time.timeScale < 1 && SecurePlayerPrefs.HasKey("learning_gesture") && SecurePlayerPrefs.GetString("learning_gesture").Equals("Circle"))
			{
				timeScaleRestoreTimer = 1;
				SecurePlayerPrefs.SetInt("circle_is_learned", 1);
				SecurePlayerPrefs.SetString("learning_gesture", string.Empty);
				ResetAnimator();
				DisableShieldHint();
			}

			if (!shieldUnlocked) 
			{
				shieldActivationCount++;
				if (shieldActivationCount >= 200) 
				{
					if ((Application.platform == RuntimePlatform.IPhonePlayer) || (Application.platform == RuntimePlatform.Android)) 
					{
						if (UM_GameServiceManager.instance.ConnectionSate == UM_ConnectionState.CONNECTED) {
							UM_GameServiceManager.instance.UnlockAchievement ("shield_activations");
							SecurePlayerPrefs.SetInt("shield_achievement_unlocked", 1);
						}
					}
				}
			}
		}
		else if (gesture.Name.Equals("GestureTriangle")) 
		{
			playerScript.ShootMachinegun();

			if (!machGunUnlocked) 
			{
				machGunShotsCount++;
				if (machGunShotsCount >= 200) 
				{
					if ((Application.platform == RuntimePlatform.IPhonePlayer) || (Application.platform == RuntimePlatform.Android)) 
					{
						if (UM_GameServiceManager.instance.ConnectionSate == UM_ConnectionState.CONNECTED) {
							UM_GameServiceManager.instance.UnlockAchievement ("mach_gun_shots");
							SecurePlayerPrefs.SetInt("mach_gun_achievement_unlocked", 1);
						}
					}
				}
			}

			// The machine-gun lesson uses the label "Triangle" and stores v_is_learned.
			if (Time.timeScale < 1 && SecurePlayerPrefs.HasKey("learning_gesture") && SecurePlayerPrefs.GetString("learning_gesture").Equals("Triangle"))
			{
				timeScaleRestoreTimer = 1;
				SecurePlayerPrefs.SetInt("v_is_learned", 1);
				SecurePlayerPrefs.SetString("learning_gesture", string.Empty);
				ResetAnimator();
				DisableMachGunHint();
			}
		}
		else if (gesture.Name.Equals("GestureRocket")) 
		{
			playerScript.ShootRocketLauncher();

			if (!rocketUnlocked) 
			{
				rocketShotsCount++;
				if (rocketShotsCount >= 100) 
				{
					if ((Application.platform == RuntimePlatform.IPhonePlayer) || (Application.platform == RuntimePlatform.Android)) 
					{
						if (UM_GameServiceManager.instance.ConnectionSate == UM_ConnectionState.CONNECTED) {
							UM_GameServiceManager.instance.UnlockAchievement ("rocket_shots");
							SecurePlayerPrefs.SetInt("rocket_achievement_unlocked", 1);
						}
					}
				}
			}

			if (Time.timeScale < 1 && SecurePlayerPrefs.HasKey("learning_gesture") && SecurePlayerPrefs.GetString("learning_gesture").Equals("Rocket"))
			{
				timeScaleRestoreTimer = 1;
				SecurePlayerPrefs.SetInt("rocket_is_learned", 1);
				SecurePlayerPrefs.SetString("learning_gesture", string.Empty);
				ResetAnimator();
				DisableRocketHint();
			}
		}
		else if (gesture.Name.Equals("GestureDrill")) 
		{
			playerScript.ShootDrill();

			if (Time.timeScale < 1 && SecurePlayerPrefs.HasKey("learning_gesture") && SecurePlayerPrefs.GetString("learning_gesture").Equals("Drill"))
			{
				timeScaleRestoreTimer = 1;
				SecurePlayerPrefs.SetInt("drill_is_learned", 1);
				SecurePlayerPrefs.SetString("learning_gesture", string.Empty);
				ResetAnimator();
				DisableDrillHint();
			}

			if (!drillUnlocked) 
			{
				drillShotsCount++;
				if (drillShotsCount >= 50) 
				{
					if ((Application.platform == RuntimePlatform.IPhonePlayer) || (Application.platform == RuntimePlatform.Android)) 
					{
						if (UM_GameServiceManager.instance.ConnectionSate == UM_ConnectionState.CONNECTED) {
							UM_GameServiceManager.instance.UnlockAchievement ("drill_shots");
							SecurePlayerPrefs.SetInt("drill_achievement_unlocked", 1);
						}
					}
				}
			}
		}
	}

	void OnDestroy()
	{
		// Counters are saved only here, so progress since Start is persisted when this component
		// is destroyed.
		SecurePlayerPrefs.SetInt ("all_gestures_count", totalGesturesCount);
		SecurePlayerPrefs.SetInt ("laser_shots_count", laserShotsCount);
		SecurePlayerPrefs.SetInt ("flamethrower_shots_count", flameThrowerShotsCount);
		SecurePlayerPrefs.SetInt ("shield_activation_count", shieldActivationCount);
		SecurePlayerPrefs.SetInt ("mach_gun_shots_count", machGunShotsCount);
		SecurePlayerPrefs.SetInt ("rocket_shots_count", rocketShotsCount);
		SecurePlayerPrefs.SetInt ("drill_shots_count", drillShotsCount);

		GestureBehaviour.OnRecognition -= OnGestureRecognition;
	}
	
	// Update is called once per frame
	void Update()
	{
		// Trace with the timer at 1 and a frame of 0.016 s: it becomes 0.984 and SlowMotion gets
		// 0.016. When it reaches 0 or below, it is clamped to 0 and SlowMotion(1) is called once,
		// then this block stops running.
		if (timeScaleRestoreTimer > 0)
		{
			timeScaleRestoreTimer -= Time.unscaledDeltaTime;
			if (timeScaleRestoreTimer <= 0)
			{
				timeScaleRestoreTimer = 0;
			}
			// An exact value of 0.5 is moved to 0.49, so SlowMotion receives 0.51 instead of 0.5
			// on that frame.
			if (timeScaleRestoreTimer == 0.5f) {
				timeScaleRestoreTimer = 0.49f;
			}
			SpecialEffectsHelper.SlowMotion (1 - timeScaleRestoreTimer);
		}
	}

	private void ResetAnimator()
	{
		// Returns the shared hint animator to clip index 0 after a lesson is completed.
		HintAnimator.SetInteger("clip_idx", 0);
	}

	/// <summary>
	/// Each Disable*Hint method removes the TypewriterEffect component from the shared hint label,
	/// turns off show_hint on that weapon's animator and blanks the label text.
	/// </summary>
	private void DisableFlameThrowerHint()
	{
		GameObject.Destroy(HintLabel.gameObject.GetComponent<TypewriterEffect>());
		flameAnimator.SetBool("show_hint", false);
		HintLabel.text = string.Empty;
	}

	private void DisableShieldHint()
	{
		GameObject.Destroy(HintLabel.gameObject.GetComponent<TypewriterEffect>());
		shieldAnimator.SetBool("show_hint", false);
		HintLabel.text = string.Empty;
	}

	private void DisableRocketHint()
	{
		GameObject.Destroy(HintLabel.gameObject.GetComponent<TypewriterEffect>());
		rocketAnimator.SetBool("show_hint", false);
		HintLabel.text = string.Empty;
	}

	private void DisableMachGunHint()
	{
		GameObject.Destroy(HintLabel.gameObject.GetComponent<TypewriterEffect>());
		machGunAnimator.SetBool("show_hint", false);
		HintLabel.text = string.Empty;
	}

	private void DisableLLaserHint()
	{
		GameObject.Destroy(HintLabel.gameObject.GetComponent<TypewriterEffect>());
		lLaserAnimator.SetBool("show_hint", false);
		HintLabel.text = string.Empty;
	}

	private void DisableDrillHint()
	{
		GameObject.Destroy(HintLabel.gameObject.GetComponent<TypewriterEffect>());
		drillAnimator.SetBool("show_hint", false);
		HintLabel.text = string.Empty;
	}

	private void DisableULaserHint()
	{
		GameObject.Destroy(HintLabel.gameObject.GetComponent<TypewriterEffect>());
		uLaserAnimator.SetBool("show_hint", false);
		HintLabel.text = string.Empty;
	}

	/// <summary>
	/// The only public hint method. No gesture branch here calls it, so it is reachable only from
	/// outside this class.
	/// </summary>
	public void DisableUltraSoundHint()
	{
		GameObject.Destroy(HintLabel.gameObject.GetComponent<TypewriterEffect>());
		ultraSoundAnimator.SetBool("show_hint", false);
		HintLabel.text = string.Empty;
	}
}
