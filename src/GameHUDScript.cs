/*
 * Runs the in-game HUD for eight quick-access weapon buttons, a level progress bar and the
 * slow-motion ramp that ends a tutorial prompt. Start caches each button's sprite and finds each
 * weapon script on the robot or laser objects, then loads the saved use counts. Each frame, Update
 * animates the progress bar and turns every weapon's remaining cooldown into a radial fill,
 * enabling a button once its fill reaches one. The button handlers fire through PlayerScript,
 * spend and save one use only when the shot succeeds, and pause play with a dialog when no uses
 * are left. Counts, flags and cooldown totals are shared fields that the handlers and Update both
 * read and write.
 */
using System;
using UnityEngine;

public class GameHUDScript : MonoBehaviour
{
    /// <summary>
    /// Default use counts for each quick button. LoadQuickAcessButtons keeps a default only when
    /// its saved key is absent, so these values apply only before a count has ever been saved.
    /// </summary>
    public int shieldCount = 3;
    public int uberLaserCount = 3;
    public int littleLaserCount = 3;
    public int flameThrowerCount = 3;
    public int rocketLauncherCount = 3;
    public int machineGunCount = 3;
    public int ultraSoundBeamCount = 2;
    public int DrillCount = 3;

    public UILabel scoreLabel;
    public UIButton shieldCooldownCircle;
    /// <summary>
    /// Each cooldown sprite is taken from the same object as its button in Start; the button must
    /// carry a UISprite or the fill updates in Update will fail.
    /// </summary>
    UISprite shieldCooldownProgressSprite;
    public UILabel shieldQuickAccessCountLabel;
    public UIButton lLaserCooldownCircle;
    UISprite lLaserCooldownProgressSprite;
    public UILabel lLaserQuickAccessCountLabel;
    public UIButton flameThrowerCooldownCircle;
    UISprite flameThrowerProgressSprite;
    public UILabel flameThrowerAccessCountLabel;
    public UIButton machGunCooldownCircle;
    UISprite machGunProgressSprite;
    public UILabel machGunQuickAccessCountLabel;
    public UIButton rocketCooldownCircle;
    UISprite rocketProgressSprite;
    public UILabel rocketQuickAccessCountLabel;
    public UIButton uLaserCooldownCircle;
    UISprite uLaserProgressSprite;
    public UILabel uLaserQuickAccessCountLabel;
    public UIButton ultraSoundCooldownCirclel;
    UISprite ultraSoundProgressSprite;
    public UILabel ultraSoundQuickAccessCountLabel;
    public UIButton drillCooldownCircle;
    UISprite drillProgressSprite;
    public UILabel drillCountLabel;

    PlasmaShieldScript shieldScript;
    WeaponLaserScript littleLaserScript;
    FlamethrowerScript flamethrowerScript;
    MachineGunScript machineGunScript;
    WeaponRocketLauncherScript rocketLauncherScript;
    WeaponLaserScript uberLaserScript;
    UltraSoundBeamScript ultraSoundBeamScript;
    DrillWeapon drillScript;

    public GameObject robot;
    /// <summary>
    /// Both laser objects carry a WeaponLaserScript, so they are held apart here instead of being
    /// searched under the robot, where a child search would return only the first one found.
    /// </summary>
    public GameObject lLaser;
    public GameObject uLaser;
    PlayerScript playerScript;
    GeneratorScript generatorScript;

    public UIProgressBar LevelProgress;
    public UILabel levelProgressLabel;

    /// <summary>
    /// Length in seconds of one progress bar animation. It is counted in scaled time and is also
    /// the divisor for each frame's step.
    /// </summary>
    public float LvlProgressIncreaseTime = 0.3f;

    /// <summary>
    /// Full cooldown for each weapon, used as the divisor for its fill. Update reads these every
    /// frame, and the click handlers refresh them after a successful shot.
    /// </summary>
    float shieldCooldownTime;
    /// <summary>
    /// Scratch value shared by all eight cooldown blocks in Update; it is rewritten before every
    /// use and carries nothing between blocks.
    /// </summary>
    float cooldownFill;

    /// <summary>
    /// All flags start true, so the first Update computes every fill. A weapon whose cooldown is
    /// already zero gets a fill of 1 and is enabled on that first frame.
    /// </summary>
    private bool isShieldCooldown = true;
    private bool isFlameCooldown = true;
    private bool isRocketCooldown = true;
    private bool isMachGunCooldown = true;
    private bool isLaserCooldown = true;
    private bool isDrillCooldown = true;
    private bool isUberLaserCooldown = true;
    private bool isUltraSoundCooldown = true;

    float lLaserCooldownTime;
    float flameThrowerCooldownTime;
    float machineGunCooldownTime;
    float rocketCooldownTime;
    float drillCooldownTime;
    float uberLaserCooldownTime;
    float ultraSoundCooldownTime;

    /// <summary>
    /// Seconds left in the ramp back to normal time after a tutorial button press; zero means no
    /// ramp is running.
    /// </summary>
    float timeScaleRestoreTimer;
	
	/// <summary>
	/// x is the completed amount and y the total, both from GeneratorScript; the bar shows x/y and
	/// the label prints "x/y".
	/// </summary>
	Vector2 completeProgress;
    /// <summary>
    /// lvlProgress is the animated bar value, lastLvlProgress is the bar value when the current
    /// animation began, and lvlProgressTarget is the highest ratio an animation has started toward.
    /// The target starts at 0, so the first positive ratio starts an animation.
    /// </summary>
    float lvlProgress;
    float lastLvlProgress;
    float lvlProgressTarget;
    float lvlProgressValueChangeTimer;

    public UILabel HpLabel;

    /// <summary>
    /// Shown by every click handler when its count is zero. The handler sets quickShotName just
    /// before Show so the dialog knows which weapon ran out.
    /// </summary>
    public RunOutOffQuickShotsDialog NotHaveQuickShotsDialog;

    /// <summary>
    /// Each cooldown property follows the same pattern. Setting true records that the weapon is
    /// cooling down and disables its button at once. Setting false only clears the flag and does
    /// not re-enable the button. Buttons are re-enabled by Update when the fill reaches 1, or by
    /// CheckCooldownCirclesState.
    /// </summary>
    public bool IsShieldCooldown
    {
        get
        {
            return isShieldCooldown;
        }
        set {
            isShieldCooldown = value;
            if (value)
            {
                shieldCooldownCircle.isEnabled = false;
            }
        }
    }

    public bool IsFlameCooldown
    {
        get
        {
            return isFlameCooldown;
        }
        set
        {
            isFlameCooldown = value;
            if (value) 
            {
            flameThrowerCooldownCircle.isEnabled = false;
            }
        }
    }
    /// <summary>
    /// Unlike the other weapons, Update enables the rocket button only while it is disabled. If
    /// this is set true while the button stays enabled, the flag stays true and the fill keeps
    /// being recomputed.
    /// </summary>
    public bool IsRocketCooldown
    {
        get
        {
            return isRocketCooldown;
        }
        set
        {
            isRocketCooldown = value;
            if (value)
            {
                rocketCooldownCircle.isEnabled = false;
            }
        }
    }
    public bool IsMachGunCooldown
    {
        get
        {
            return isMachGunCooldown;
        }
        set
        {
            isMachGunCooldown = value;
            if (value)
            {
                machGunCooldownCircle.isEnabled = false;
            }
        }
    }
    public bool IsLaserCooldown
    {
        get
        {
            return isLaserCooldown;
        }
        set
        {
            isLaserCooldown = value;
            if (value)
            {
                lLaserCooldownCircle.isEnabled = false;
            }
        }
    }
    public bool IsDrillCooldown
    {
        get
        {
            return isDrillCooldown;
        }
        set
        {
            isDrillCooldown = value;
            if (value)
            {
                drillCooldownCircle.isEnabled = false;
            }
        }
    }
    public bool IsUberLaserCooldown
    {
        get
        {
            return isUberLaserCooldown;
        }
        set
        {
            isUberLaserCooldown = value;
            if (value)
            {
                uLaserCooldownCircle.isEnabled = false;
            }
        }
    }
    public bool IsUltraSoundCooldown
    {
        get
        {
            return isUltraSoundCooldown;
        }
        set 
        {
            isUltraSoundCooldown = value;
            if (value)
            {
                ultraSoundCooldownCirclel.isEnabled = false;
            }
        }
    }

    /// <summary>
    /// The order matters here: LoadQuickAcessButtons ends in UpdateCdTime, which reads the weapon
    /// scripts. Those scripts must be found first.
    /// </summary>
    void Start()
    {
        shieldCooldownProgressSprite = shieldCooldownCircle.GetComponent<UISprite>();
        lLaserCooldownProgressSprite = lLaserCooldownCircle.GetComponent<UISprite>();
        flameThrowerProgressSprite = flameThrowerCooldownCircle.GetComponent<UISprite>();
        machGunProgressSprite = machGunCooldownCircle.GetComponent<UISprite>();
        rocketProgressSprite = rocketCooldownCircle.GetComponent<UISprite>();
        uLaserProgressSprite = uLaserCooldownCircle.GetComponent<UISprite>();
        ultraSoundProgressSprite = ultraSoundCooldownCirclel.GetComponent<UISprite>();
        drillProgressSprite = drillCooldownCircle.GetComponent<UISprite>();

        // Most weapons are found by child search under the robot, which returns the first match on
        // the robot or its descendants.
        shieldScript = robot.GetComponentInChildren<PlasmaShieldScript>();
        littleLaserScript = lLaser.GetComponent<WeaponLaserScript>();
        flamethrowerScript = robot.GetComponentInChildren<FlamethrowerScript>();
        machineGunScript = robot.GetComponentInChildren<MachineGunScript>();
        rocketLauncherScript = robot.GetComponentInChildren<WeaponRocketLauncherScript>();
        uberLaserScript = uLaser.GetComponent<WeaponLaserScript>();
        ultraSoundBeamScript = robot.GetComponentInChildren<UltraSoundBeamScript>();
        drillScript = robot.GetComponentInChildren<DrillWeapon>();

        playerScript = robot.GetComponent<PlayerScript>();
        generatorScript = robot.GetComponent<GeneratorScript>();

        LoadQuickAcessButtons();


        // Shows the starting "x/y" text right away. The bar itself is left for Update to animate
        // once the ratio is above the stored target.
        completeProgress = generatorScript.GetLevelCompletePercent();
		levelProgressLabel.text = completeProgress.x + "/" + completeProgress.y;
    }

    /// <summary>
    /// Reads each saved count where its key exists, then writes all eight counts to their labels.
    /// Save calls in the click handlers use the same key strings, so a key changed in one place
    /// must change in both.
    /// </summary>
    public void LoadQuickAcessButtons()
    {
        if (SecPlayerPrefs.SecurePlayerPrefs.HasKey("QuickShieldButtonsCount"))
        {
            shieldCount = SecPlayerPrefs.SecurePlayerPrefs.GetInt("QuickShieldButtonsCount");
        }
        if (SecPlayerPrefs.SecurePlayerPrefs.HasKey("QuickLittleLaserButtonsCount"))
        {
            littleLaserCount = SecPlayerPrefs.SecurePlayerPrefs.GetInt("QuickLittleLaserButtonsCount");
        }
        if (SecPlayerPrefs.SecurePlayerPrefs.HasKey("QuickFireThrowerButtonsCount"))
        {
            flameThrowerCount = SecPlayerPrefs.SecurePlayerPrefs.GetInt("QuickFireThrowerButtonsCount");
        }
        if (SecPlayerPrefs.SecurePlayerPrefs.HasKey("QuickMachineGunButtonsCount"))
        {
            machineGunCount = SecPlayerPrefs.SecurePlayerPrefs.GetInt("QuickMachineGunButtonsCount");
        }
        if (SecPlayerPrefs.SecurePlayerPrefs.HasKey("QuickRocketButtonsCount"))
        {
            rocketLauncherCount = SecPlayerPrefs.SecurePlayerPrefs.GetInt("QuickRocketButtonsCount");
        }
        if (SecPlayerPrefs.SecurePlayerPrefs.HasKey("QuickUberLaserButtonsCount"))
        {
            uberLaserCount = SecPlayerPrefs.SecurePlayerPrefs.GetInt("QuickUberLaserButtonsCount");
        }
        if (SecPlayerPrefs.SecurePlayerPrefs.HasKey("QuickUltraSoundButtonsCount"))
        {
            ultraSoundBeamCount = SecPlayerPrefs.SecurePlayerPrefs.GetInt("QuickUltraSoundButtonsCount");
        }
        if (SecPlayerPrefs.SecurePlayerPrefs.HasKey("QuickDrilldButtonsCount"))
        {
            DrillCount = SecPlayerPrefs.SecurePlayerPrefs.GetInt("QuickDrilldButtonsCount");
        }

        shieldQuickAccessCountLabel.text = shieldCount.ToString();
        lLaserQuickAccessCountLabel.text = littleLaserCount.ToString();
        flameThrowerAccessCountLabel.text = flameThrowerCount.ToString();
        machGunQuickAccessCountLabel.text = machineGunCount.ToString();
        rocketQuickAccessCountLabel.text = rocketLauncherCount.ToString();
        uLaserQuickAccessCountLabel.text = uberLaserCount.ToString();
        ultraSoundQuickAccessCountLabel.text = ultraSoundBeamCount.ToString();
        drillCountLabel.text = DrillCount.ToString();

        // Refreshes every full cooldown at the end, so a caller that reloads the counts also
        // resyncs the fill divisors.
        UpdateCdTime();
    }

    /// <summary>
    /// Rocket and drill use their shooting rate as the full cooldown, while the other six use
    /// GetFullCooldown. The click handlers use the same choice per weapon.
    /// </summary>
    public void UpdateCdTime()
    {
        shieldCooldownTime = shieldScript.GetFullCooldown;
        lLaserCooldownTime = littleLaserScript.GetFullCooldown;
        flameThrowerCooldownTime = flamethrowerScript.GetFullCooldown;
        machineGunCooldownTime = machineGunScript.GetFullCooldown;
        rocketCooldownTime = rocketLauncherScript.shootingRate;
        uberLaserCooldownTime = uberLaserScript.GetFullCooldown;
        ultraSoundCooldownTime = ultraSoundBeamScript.GetFullCooldown;
        drillCooldownTime = drillScript.shootingRate;
    }
	
    /// <summary>
    /// Counts frames up to 60 for the periodic button refresh at the end of Update.
    /// </summary>
    int frameCounter;

    void Update()
    {
        // The ramp uses unscaled time so it still advances while timeScale is slowed. Example: the
        // timer is set to 1, and after 0.25 s of real time it reads 0.75, so SlowMotion receives
        // 0.25. It reaches 1.0 when the timer clamps to 0.
        if (timeScaleRestoreTimer > 0)
        {
            timeScaleRestoreTimer -= Time.unscaledDeltaTime;
            if (timeScaleRestoreTimer <= 0)
            {
                timeScaleRestoreTimer = 0;
            }
            // A timer of exactly 0.5 is moved to 0.49, so SlowMotion receives 0.51 instead of 0.5
            // on that frame.
            if (timeScaleRestoreTimer == 0.5f)
            {
                timeScaleRestoreTimer = 0.49f;
            }
            SpecialEffectsHelper.SlowMotion(1.0f - timeScaleRestoreTimer);
        }

		completeProgress = generatorScript.GetLevelCompletePercent();
        // Progress is compared as a fraction of x over y, so a y of zero yields a non-finite
        // ratio. A new animation starts only when the current ratio rises above the one the last
        // animation set out for, and it starts from where the bar stands.
        if (lvlProgressTarget < (completeProgress.x/completeProgress.y))
        {
            lvlProgressTarget = completeProgress.x/completeProgress.y;
            lastLvlProgress = lvlProgress = LevelProgress.value;
            lvlProgressValueChangeTimer = LvlProgressIncreaseTime;
			levelProgressLabel.text = completeProgress.x + "/" + completeProgress.y;
        }

        if (lvlProgressValueChangeTimer > 0)
        {
            // This counts in scaled time, so the animation stops while the game is paused at
            // timeScale 0.
            lvlProgressValueChangeTimer -= Time.deltaTime;
            
            // Moves the bar by the gap between the start value and the current ratio, divided by
            // the duration. Since the start is below the ratio, subtracting a negative amount
            // raises the bar. Example: start 0.2, ratio 0.5, duration 0.3 and a frame of 0.1 s
            // give a step of 0.3×0.1/0.3 = 0.1, so the bar reaches 0.5 after three such frames.
            lvlProgress -= ((lastLvlProgress - (completeProgress.x/completeProgress.y)) * Time.deltaTime)/LvlProgressIncreaseTime;
            LevelProgress.value = lvlProgress;

            // Snaps to the exact ratio when time runs out, which removes the overshoot or
            // shortfall left by uneven frame times.
            if (lvlProgressValueChangeTimer <= 0)
            {
                LevelProgress.value = (completeProgress.x/completeProgress.y);
            }
        }

        if (isShieldCooldown)
        {
            // The fill is one minus the remaining fraction. Example: a full cooldown of 4 with 1
            // second left gives 1 − 0.25 = 0.75. Once the remaining time is 0 or less, the fill is
            // at least 1 and the button is enabled.
            cooldownFill = 1f - (shieldScript.ShowCooldown/shieldCooldownTime);
            shieldCooldownProgressSprite.fillAmount = cooldownFill;
            if (cooldownFill >= 1f)
            {
                shieldCooldownCircle.isEnabled = true;
                isShieldCooldown = false;
                // Re-applies the enabled state 0.1 s later through CheckCooldownCirclesState. This
                // repeats the enable for every button whose flag is still false at that moment.
                Invoke("CheckCooldownCirclesState", 0.1f);
            }
        }

        if (isLaserCooldown)
        {
            cooldownFill = 1f - (littleLaserScript.ShowCooldown/lLaserCooldownTime);
            lLaserCooldownProgressSprite.fillAmount = cooldownFill;
            if (cooldownFill >= 1f)
            {
                lLaserCooldownCircle.isEnabled = true;
                isLaserCooldown = false;
                Invoke("CheckCooldownCirclesState", 0.1f);
            }
        }

        if (isFlameCooldown)
        { 
            cooldownFill = 1f - (flamethrowerScript.ShowCooldown/flameThrowerCooldownTime);
            flameThrowerProgressSprite.fillAmount = cooldownFill;
            if (cooldownFill >= 1f)
            {
                flameThrowerCooldownCircle.isEnabled = true;
                isFlameCooldown = false;
                Invoke("CheckCooldownCirclesState", 0.1f);
            }
        }
        if (isMachGunCooldown)
        {
            cooldownFill = 1f - machineGunScript.ShowCooldown/machineGunCooldownTime;
            machGunProgressSprite.fillAmount = cooldownFill;
            if (cooldownFill >= 1f)
            {
                machGunCooldownCircle.isEnabled = true;
                isMachGunCooldown = false;
                Invoke("CheckCooldownCirclesState", 0.1f);
            }
        }
        if (isRocketCooldown)
        {
            cooldownFill = 1f - rocketLauncherScript.ShowCooldown/rocketCooldownTime;
            rocketProgressSprite.fillAmount = cooldownFill;
            // Both conditions must hold, so a rocket button that is already enabled leaves
            // isRocketCooldown true and this block keeps running each frame.
            if (!rocketCooldownCircle.isEnabled && cooldownFill >= 1.0f)
            {
                rocketCooldownCircle.isEnabled = true;
                isRocketCooldown = false;
                Invoke("CheckCooldownCirclesState", 0.1f);
            }
        }
        if (isUberLaserCooldown)
        {
            cooldownFill = 1f - uberLaserScript.ShowCooldown/uberLaserCooldownTime;
            uLaserProgressSprite.fillAmount = cooldownFill;
            if (cooldownFill >= 1f)
            {
                uLaserCooldownCircle.isEnabled = true;
                isUberLaserCooldown = false;
                Invoke("CheckCooldownCirclesState", 0.1f);
            }
        }
        if (isUltraSoundCooldown)
        {
            cooldownFill = 1f - ultraSoundBeamScript.ShowCooldown/ultraSoundCooldownTime;
            ultraSoundProgressSprite.fillAmount = cooldownFill;
            if (cooldownFill >= 1f)
            {
                ultraSoundCooldownCirclel.isEnabled = true;
                isUltraSoundCooldown = false;
                Invoke("CheckCooldownCirclesState", 0.1f);
            }
        }
        if (isDrillCooldown)
        {
            cooldownFill = 1f - drillScript.ShowCooldown / drillCooldownTime;
            drillProgressSprite.fillAmount = cooldownFill;
            if (cooldownFill >= 1f)
            {
                drillCooldownCircle.isEnabled = true;
                isDrillCooldown = false;
                Invoke("CheckCooldownCirclesState", 0.1f);
            }
        }
        frameCounter++;
        // Every 60 frames, each weapon with no cooldown left has its button set disabled and then
        // enabled. The button ends enabled whatever its cooldown flag says.
        if (frameCounter >= 60)
        {
            if (shieldScript.ShowCooldown <= 0)
            {
                shieldCooldownCircle.isEnabled = false;
                shieldCooldownCircle.isEnabled = true;
            }
            if (littleLaserScript.ShowCooldown <= 0)
            {
                lLaserCooldownCircle.isEnabled = false;
                lLaserCooldownCircle.isEnabled = true;
            }
            if (flamethrowerScript.ShowCooldown <= 0)
            {
                flameThrowerCooldownCircle.isEnabled = false;
                flameThrowerCooldownCircle.isEnabled = true;
            }
            if (machineGunScript.ShowCooldown <= 0)
            {
                machGunCooldownCircle.isEnabled = false;
                machGunCooldownCircle.isEnabled = true;
            }
            if (rocketLauncherScript.ShowCooldown <= 0)
            {
                rocketCooldownCircle.isEnabled = false;
                rocketCooldownCircle.isEnabled = true;
            }
            if (uberLaserScript.ShowCooldown <= 0)
            {
                uLaserCooldownCircle.isEnabled = false;
                uLaserCooldownCircle.isEnabled = true;
            } 
            if (ultraSoundBeamScript.ShowCooldown <= 0)
            {
                ultraSoundCooldownCirclel.isEnabled = false;
                ultraSoundCooldownCirclel.isEnabled = true;
            }
            if (drillScript.ShowCooldown <= 0)
            {
                drillCooldownCircle.isEnabled = false;
                drillCooldownCircle.isEnabled = true;
            }
            frameCounter = 0;
        }
    }

    /// <summary>
    /// Called only through Invoke from Update. It enables every button whose flag is false and
    /// leaves the buttons still cooling down untouched.
    /// </summary>
    void CheckCooldownCirclesState()
    {
        if (!isShieldCooldown)
        {
            shieldCooldownCircle.isEnabled = true;
        }
        if (!isFlameCooldown)
        {
            flameThrowerCooldownCircle.isEnabled = true;
        }
        if (!isRocketCooldown)
        {
            rocketCooldownCircle.isEnabled = true;
        }
        if (!isMachGunCooldown)
        {
            machGunCooldownCircle.isEnabled = true;
        }
        if (!isLaserCooldown)
        {
            lLaserCooldownCircle.isEnabled = true;
        }
        if (!isDrillCooldown)
        {
            drillCooldownCircle.isEnabled = true;
        }
        if (!isUberLaserCooldown)
        {
            uLaserCooldownCircle.isEnabled = true;
        }
        if (!isUltraSoundCooldown)
        {
            ultraSoundCooldownCirclel.isEnabled = true;
        }
    }

    /// <summary>
    /// Every weapon handler follows this shape. With uses left, it tries the shot, and only a
    /// successful shot spends and saves one use and refreshes the full cooldown. A failed shot
    /// changes nothing. With no uses left, it pauses time, disables the HUD colliders and shows the
    /// dialog named for the weapon.
    /// </summary>
    public void OnShieldBtnClick()
    {
        if (shieldCount > 0)
        {
            if (playerScript.ActvatePlasmaShield())
            {
                shieldCount--;
                shieldQuickAccessCountLabel.text = shieldCount.ToString();
                SecPlayerPrefs.SecurePlayerPrefs.SetInt("QuickShieldButtonsCount", shieldCount);
                // Re-reads the full cooldown after the shot, so the fill divisor matches the value
                // the weapon holds now.
                shieldCooldownTime = shieldScript.GetFullCooldown;
            }
        }
        else
        {          
            playerScript.PauseTime();
            DeactivateControls();
            NotHaveQuickShotsDialog.quickShotName = "shield";            
            NotHaveQuickShotsDialog.Show();
        }
    }
    public void OnLLaserBtnClick()
    {
        if (littleLaserCount > 0)
        {
            if (playerScript.ShootLaser())
            {
                littleLaserCount--;
                lLaserQuickAccessCountLabel.text = littleLaserCount.ToString();
                SecPlayerPrefs.SecurePlayerPrefs.SetInt("QuickLittleLaserButtonsCount", littleLaserCount);
                lLaserCooldownTime = littleLaserScript.GetFullCooldown;
            }
        }
        else
        {         
            playerScript.PauseTime();
            DeactivateControls();
            NotHaveQuickShotsDialog.quickShotName = "laser";    
            NotHaveQuickShotsDialog.Show();
        }
    }

    public void OnFlameThrowerBtnClick()
    {
        if (flameThrowerCount > 0)
        {
            if (playerScript.ShootFlameThrower())
            {
                flameThrowerCount--;
                flameThrowerAccessCountLabel.text = flameThrowerCount.ToString();
                SecPlayerPrefs.SecurePlayerPrefs.SetInt("QuickFireThrowerButtonsCount", flameThrowerCount);
                flameThrowerCooldownTime = flamethrowerScript.GetFullCooldown;
            }
        }
        else
        {          
            playerScript.PauseTime();
            DeactivateControls();
            NotHaveQuickShotsDialog.quickShotName = "flamethrower";
            NotHaveQuickShotsDialog.Show();
        }
    }
    public void OnMachGunBtnClick()
    {
        if (machineGunCount > 0)
        {
            if (playerScript.ShootMachinegun())
            {
                machineGunCount--;
                machGunQuickAccessCountLabel.text = machineGunCount.ToString();
                SecPlayerPrefs.SecurePlayerPrefs.SetInt("QuickMachineGunButtonsCount", machineGunCount);
                machineGunCooldownTime = machineGunScript.GetFullCooldown;
            }
        }
        else
        {     
            playerScript.PauseTime();
            DeactivateControls();
            NotHaveQuickShotsDialog.quickShotName = "machinegun";
            NotHaveQuickShotsDialog.Show();
        }

    }
    public void OnRocketLouncherBtnClick()
    {
        if (rocketLauncherCount > 0)
        {
            if (playerScript.ShootRocketLauncher())
            {
                rocketLauncherCount--;
                rocketQuickAccessCountLabel.text = rocketLauncherCount.ToString();
                SecPlayerPrefs.SecurePlayerPrefs.SetInt("QuickRocketButtonsCount", rocketLauncherCount);
                // Rocket uses shootingRate as its cooldown total here, matching UpdateCdTime.
                rocketCooldownTime = rocketLauncherScript.shootingRate;
            }
        }
        else
        {         
            playerScript.PauseTime();
            DeactivateControls();
            NotHaveQuickShotsDialog.quickShotName = "rocket";
            NotHaveQuickShotsDialog.Show();
        }
       
    }
    public void OnULaserBtnClick()
    {
        if (uberLaserCount > 0)
        {
            if (playerScript.ShootUberLaser())
            {
                uberLaserCount--;
                uLaserQuickAccessCountLabel.text = uberLaserCount.ToString();
                SecPlayerPrefs.SecurePlayerPrefs.SetInt("QuickUberLaserButtonsCount", uberLaserCount);
                uberLaserCooldownTime = uberLaserScript.GetFullCooldown;
            }
        }
        else
        {
            playerScript.PauseTime();
            DeactivateControls();
            NotHaveQuickShotsDialog.quickShotName = "uberlaser";
            NotHaveQuickShotsDialog.Show();
        }
    }
    /// <summary>
    /// A press during the ultrasound tutorial also falls through to the normal firing logic below,
    /// so the same press ends the tutorial and tries a shot.
    /// </summary>
    public void OnUltraSoundBtnClick()
    {
        // If you press this button while learning GUI is displayed
        // then we consider it as the learning complete and move on.
        if (Time.timeScale < 1f && SecPlayerPrefs.SecurePlayerPrefs.HasKey("learning_gesture")
            && SecPlayerPrefs.SecurePlayerPrefs.GetString("learning_gesture").Equals("UltraSound"))
        {
            SecPlayerPrefs.SecurePlayerPrefs.SetInt("ultra_sound_learned", 1);
            SecPlayerPrefs.SecurePlayerPrefs.SetString("learning_gesture", string.Empty);
            // Starts the one-second ramp in Update that brings time back from slow motion.
            timeScaleRestoreTimer = 1f;
            // A missing hint helper throws NullReferenceException, which is swallowed here so the
            // button press still goes on to fire.
            try
            {
                SpecialEffectsHelper.Instance.DisableUltraSoundHint();
            }
            catch (NullReferenceException)
            {
            } 
        }
        if (ultraSoundBeamCount > 0)
        {
            // Unlike the other handlers, this one leaves ultraSoundCooldownTime as UpdateCdTime
            // last set it.
            if (playerScript.ShootUltraSoundBeam())
            {
                ultraSoundBeamCount--;
                ultraSoundQuickAccessCountLabel.text = ultraSoundBeamCount.ToString();
                SecPlayerPrefs.SecurePlayerPrefs.SetInt("QuickUltraSoundButtonsCount", ultraSoundBeamCount);
            }
        }
        else
        {    
            playerScript.PauseTime();
            DeactivateControls();
            NotHaveQuickShotsDialog.quickShotName = "ultrasound";
            NotHaveQuickShotsDialog.Show();
        }
    }

    public void OnDrillBtnClick()
	{
        if (DrillCount > 0)
        {
            if (playerScript.ShootDrill())
            {
                DrillCount--;
                drillCountLabel.text = DrillCount.ToString();
                SecPlayerPrefs.SecurePlayerPrefs.SetInt("QuickDrilldButtonsCount", DrillCount);
                // Drill uses shootingRate as its cooldown total here, matching UpdateCdTime.
                drillCooldownTime = drillScript.shootingRate;
            }
        }
        else
        {
            playerScript.PauseTime();
            DeactivateControls();
            NotHaveQuickShotsDialog.quickShotName = "drill";
            NotHaveQuickShotsDialog.Show();
        }
  
	}

    /// <summary>
    /// Disables every collider on this HUD object and its active children, which blocks clicks on
    /// the HUD while the out-of-uses dialog is shown. Colliders on inactive children are not found,
    /// so they are not changed.
    /// </summary>
    public void DeactivateControls()
    {
        var colliders = gameObject.GetComponentsInChildren<Collider>();
        foreach (Collider c in colliders)
        {
            c.enabled = false;
        }
    }

    /// <summary>
    /// Reverses DeactivateControls by re-enabling the colliders found on this object and its active
    /// children.
    /// </summary>
    public void ActivateControls()
    {
        var colliders = gameObject.GetComponentsInChildren<Collider>();
        foreach (Collider c in colliders)
        {
            c.enabled = true;
        }
    }

    /// <summary>
    /// This follows the same tutorial pattern as OnUltraSoundBtnClick but for the "Dynamic"
    /// gesture, and it fires nothing. FindObjectOfType returns null when no hint menu exists, and
    /// the resulting NullReferenceException from Hide is swallowed.
    /// </summary>
    public void DynamicLearnedButtonPressed()
    {
        // If you press this button while learning GUI is displayed
        // then we consider it as the learning complete and move on.
        if (Time.timeScale < 1f && SecPlayerPrefs.SecurePlayerPrefs.HasKey("learning_gesture")
            && SecPlayerPrefs.SecurePlayerPrefs.GetString("learning_gesture").Equals("Dynamic"))
        {
            SecPlayerPrefs.SecurePlayerPrefs.SetInt("dynamic_is_learned", 1);
            SecPlayerPrefs.SecurePlayerPrefs.SetString("learning_gesture", string.Empty);
            timeScaleRestoreTimer = 1f;
            try
            {
                FindObjectOfType<DynamicEnemyHintMenu>().Hide();
            }
            catch (NullReferenceException)
            {
            } 
        }
    }
}
