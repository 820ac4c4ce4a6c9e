/*
 * Builds the object tree the game scripts expect and keeps references that Program reads back. The
 * constructor runs before the first Engine.Frame. It parents the lasers and weapons under the
 * robot, where PlayerScript.Start finds them, and the buttons and labels under the HUD. It leaves
 * the enemy and shot templates, the laser pieces and the dialogs inactive, so the engine sends
 * them nothing until they are activated. Wait advances frames, and Click, CloseRefillDialog and
 * Learn carry out the typed commands' UI actions.
 */
using System;
using UnityEngine;
using SecPlayerPrefs;

/// <summary>
/// Plays the Unity editor's part: creates the game scene's objects and wires their public fields
/// as the Inspector would. It holds no game rule of its own.
/// </summary>
public class Scene
{
	/// <summary>
	/// Enemies live on this layer, and both lasers' layerMask is 1 &lt;&lt; 8 = 256, so the laser
	/// raycast sees only enemy objects.
	/// </summary>
	public const int EnemyLayer = 8;
	public static readonly string[] ButtonNames = { "shield", "llaser", "flame", "machgun", "rocket", "ulaser", "ultrasound", "drill", "dynamic" };

	public GameObject robot;
	public PlayerScript player;
	public GeneratorScript generator;
	public WeaponLaserScript littleLaser;
	public WeaponLaserScript uberLaser;
	public WeaponScript[] weapons;
	public GameHUDScript hud;
	/// <summary>
	/// Index i matches ButtonNames[i] across buttons, countLabels and hintAnimators; the last two
	/// hold eight, because 'dynamic' has neither a count label nor a hint animator.
	/// </summary>
	public UIButton[] buttons = new UIButton[ButtonNames.Length];
	public UILabel[] countLabels = new UILabel[8];
	public RunOutOffQuickShotsDialog refillDialog;
	public GestureRobotScript gestures;
	public Animator[] hintAnimators = new Animator[8];
	public DynamicEnemyHintMenu dynamicHint;
	public GetEnergyDialog energyDialog;

	public Scene()
	{
		Application.platform = RuntimePlatform.Android;
		UM_GameServiceManager.instance.Connect();

		robot = new GameObject("robot");
		player = robot.AddComponent<PlayerScript>();
		player.correctGestureSound = robot.AddComponent<AudioSource>();
		player.wrongGestureSound = robot.AddComponent<AudioSource>();
		generator = robot.AddComponent<GeneratorScript>();
		// The enemy template stays inactive, so raycasts skip it, while PoolBoss's clones are
		// activated when spawned.
		CircleCollider2D enemy = Add<CircleCollider2D>("enemy", null);
		enemy.gameObject.layer = EnemyLayer;
		enemy.gameObject.SetActive(false);
		generator.enemyPrefab = enemy.transform;
		// Five enemies, one per 3 s of game time: the last appears after about 15 s at time scale
		// 1, or 60 s of waiting at 0.25.
		generator.enemiesCount = 5;
		generator.spawnRate = 3;

		littleLaser = Laser("little laser", true);
		uberLaser = Laser("uber laser", false);
		// The arguments are each weapon's shootingRate and whether its shot moves; the two lasers
		// are built separately and are not in this array.
		weapons = new WeaponScript[] { Weapon<PlasmaShieldScript>(3, false), Weapon<FlamethrowerScript>(2, true), Weapon<MachineGunScript>(0.5f, true), Weapon<WeaponRocketLauncherScript>(3, true), Weapon<UltraSoundBeamScript>(2, true), Weapon<DrillWeapon>(2, true) };

		hud = Add<GameHUDScript>("hud", null);
		hud.robot = robot;
		hud.lLaser = littleLaser.gameObject;
		hud.uLaser = uberLaser.gameObject;
		for (int i = 0; i < buttons.Length; i++)
		{
			buttons[i] = Add<UIButton>(ButtonNames[i], hud.transform);
			buttons[i].gameObject.AddComponent<UISprite>();
			// Click reads this Collider's enabled flag, so a button without one would throw there.
			buttons[i].gameObject.AddComponent<Collider>();
		}
		for (int i = 0; i < countLabels.Length; i++)
		{
			countLabels[i] = Add<UILabel>(ButtonNames[i] + " count", hud.transform);
		}
		hud.shieldCooldownCircle = buttons[0];
		hud.lLaserCooldownCircle = buttons[1];
		hud.flameThrowerCooldownCircle = buttons[2];
		hud.machGunCooldownCircle = buttons[3];
		hud.rocketCooldownCircle = buttons[4];
		hud.uLaserCooldownCircle = buttons[5];
		hud.ultraSoundCooldownCirclel = buttons[6];
		hud.drillCooldownCircle = buttons[7];
		hud.shieldQuickAccessCountLabel = countLabels[0];
		hud.lLaserQuickAccessCountLabel = countLabels[1];
		hud.flameThrowerAccessCountLabel = countLabels[2];
		hud.machGunQuickAccessCountLabel = countLabels[3];
		hud.rocketQuickAccessCountLabel = countLabels[4];
		hud.uLaserQuickAccessCountLabel = countLabels[5];
		hud.ultraSoundQuickAccessCountLabel = countLabels[6];
		hud.drillCountLabel = countLabels[7];
		hud.LevelProgress = Add<UIProgressBar>("level", hud.transform);
		hud.levelProgressLabel = Add<UILabel>("level label", hud.transform);

		refillDialog = Add<RunOutOffQuickShotsDialog>("refill dialog", null);
		refillDialog.nameLabel = Add<UILabel>("refill label", refillDialog.transform);
		// It is hidden before the first frame, so its behaviours get Awake only on the first Frame
		// after it is shown.
		refillDialog.Hide();
		hud.NotHaveQuickShotsDialog = refillDialog;

		gestures = Add<GestureRobotScript>("gestures", null);
		gestures.robot = robot;
		gestures.HintLabel = Add<UILabel>("hint", null);
		gestures.HintLabel.gameObject.AddComponent<TypewriterEffect>();
		gestures.HintLabel.text = "Draw the gesture to fire";
		gestures.HintAnimator = Add<Animator>("hint animator", null);
		for (int i = 0; i < hintAnimators.Length; i++)
		{
			hintAnimators[i] = Add<Animator>(ButtonNames[i] + " hint", null);
			// Every hint animator starts with show_hint set.
			hintAnimators[i].SetBool("show_hint", true);
		}
		gestures.shieldAnimator = hintAnimators[0];
		gestures.lLaserAnimator = hintAnimators[1];
		gestures.flameAnimator = hintAnimators[2];
		gestures.machGunAnimator = hintAnimators[3];
		gestures.rocketAnimator = hintAnimators[4];
		gestures.uLaserAnimator = hintAnimators[5];
		gestures.ultraSoundAnimator = hintAnimators[6];
		gestures.drillAnimator = hintAnimators[7];

		Add<SpecialEffectsHelper>("special effects", null);
		dynamicHint = Add<DynamicEnemyHintMenu>("dynamic hint", null);

		energyDialog = Add<GetEnergyDialog>("energy dialog", null);
		energyDialog.minAdsRevard = 10;
		energyDialog.maxAdsRevard = 20;
		energyDialog.showAdvButton = Add<UIButton>("watch ad", energyDialog.transform).gameObject;
		energyDialog.toShopButton = Add<UIButton>("to shop", energyDialog.transform).gameObject;
		energyDialog.toShopCenterButton = Add<UIButton>("to shop centre", energyDialog.transform).gameObject;
		energyDialog.energyEarnedMenu = Add<EarnedEnergyMenu>("earned energy", null);
		energyDialog.energyEarnedMenu.amountLabel = Add<UILabel>("earned label", energyDialog.energyEarnedMenu.transform);
		energyDialog.energyEarnedMenu.Hide();
		energyDialog.UpgradeMenu = Add<UpgradeMenuScript>("upgrade", null);
		energyDialog.UpgradeMenu.energyLabel = Add<UILabel>("upgrade label", energyDialog.UpgradeMenu.transform);
		energyDialog.Hide();
	}

	/// <summary>
	/// The new GameObject enters Engine.scene in its constructor, and its parent is set before the
	/// component is added; no message runs until the next Engine.Frame.
	/// </summary>
	static T Add<T>(string name, Transform parent) where T : Component, new()
	{
		GameObject gameObject = new GameObject(name);
		gameObject.transform.parent = parent;
		return gameObject.AddComponent<T>();
	}

	WeaponLaserScript Laser(string name, bool little)
	{
		WeaponLaserScript laser = Add<WeaponLaserScript>(name, robot.transform);
		laser.gameObject.AddComponent<AudioSource>();
		laser.isLittleLaser = little;
		laser.layerMask = 1 << EnemyLayer;
		laser.start = Piece(name + " start");
		laser.middle = Piece(name + " middle");
		laser.end = Piece(name + " end");
		return laser;
	}

	static GameObject Piece(string name)
	{
		SpriteRenderer sprite = Add<SpriteRenderer>(name, null);
		// The 0.5 by 0.2 size is read back only while the piece is active; an inactive piece
		// reports empty bounds.
		sprite.bounds = new Bounds { size = new Vector3(0.5f, 0.2f, 0) };
		sprite.gameObject.SetActive(false);
		return sprite.gameObject;
	}

	T Weapon<T>(float shootingRate, bool flies) where T : WeaponScript, new()
	{
		// Each weapon is named after its type and parented to the robot, where PlayerScript.Start
		// looks it up by type.
		T weapon = Add<T>(typeof(T).Name, robot.transform);
		weapon.gameObject.AddComponent<AudioSource>();
		weapon.shootingRate = shootingRate;
		ShotScript shot = Add<ShotScript>(typeof(T).Name + " shot", null);
		// Only flying shots get a MoveScript; the shield's shot template gets none.
		if (flies)
		{
			shot.gameObject.AddComponent<MoveScript>();
		}
		shot.gameObject.SetActive(false);
		weapon.shotPrefab = shot.transform;
		return weapon;
	}

	/// <summary>
	/// Runs frames of 1/60 s for that many seconds of real time.
	/// </summary>
	public static void Wait(float seconds)
	{
		// The frame count is seconds × 60, rounded: 0.5 gives 30 frames and 0.005 gives none. Game
		// time grows by 1/60 × Time.timeScale per frame, so 'wait 4' at 0.25 moves it 1 s.
		for (int i = 0; i < Math.Round(seconds * 60); i++)
		{
			Engine.Frame(1 / 60f);
		}
	}

	/// <summary>
	/// A touch on a HUD button reaches its handler only while the button is enabled and its
	/// collider is on, as NGUI's touch does.
	/// </summary>
	public bool Click(string name)
	{
		// The name must be one of ButtonNames, which Program checks; an unknown name gives -1 and
		// an out-of-range index.
		int i = Array.IndexOf(ButtonNames, name);
		if (!buttons[i].isEnabled || !buttons[i].GetComponent<Collider>().enabled)
		{
			return false;
		}
		Action[] handlers = { hud.OnShieldBtnClick, hud.OnLLaserBtnClick, hud.OnFlameThrowerBtnClick, hud.OnMachGunBtnClick, hud.OnRocketLouncherBtnClick, hud.OnULaserBtnClick, hud.OnUltraSoundBtnClick, hud.OnDrillBtnClick, hud.DynamicLearnedButtonPressed };
		handlers[i]();
		return true;
	}

	/// <summary>
	/// The refill dialog's close button.
	/// </summary>
	public void CloseRefillDialog()
	{
		refillDialog.Hide();
		hud.ActivateControls();
		// Time returns to full speed whatever it was, so closing also ends a lesson's 0.25 slow
		// motion.
		Time.timeScale = 1;
	}

	/// <summary>
	/// What the tutorial screen sets before a lesson.
	/// </summary>
	public void Learn(string tag)
	{
		// The tag is stored encrypted under 'learning_gesture' before time slows to a quarter.
		SecurePlayerPrefs.SetString("learning_gesture", tag);
		SpecialEffectsHelper.SlowMotion(0.25f);
	}
}
