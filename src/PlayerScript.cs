using System;
using UnityEngine;

/// <summary>
/// The robot: fires its weapons for the HUD buttons and the gestures. Each shot that fires starts
/// its HUD cooldown circle; a weapon still cooling down fires nothing and reports false.
/// </summary>
public class PlayerScript : MonoBehaviour {

	public AudioSource correctGestureSound;
	public AudioSource wrongGestureSound;

	PlasmaShieldScript shieldScript;
	FlamethrowerScript flamethrowerScript;
	MachineGunScript machineGunScript;
	WeaponRocketLauncherScript rocketLauncherScript;
	UltraSoundBeamScript ultraSoundBeamScript;
	DrillWeapon drillScript;
	WeaponLaserScript littleLaserScript;
	WeaponLaserScript uberLaserScript;
	GameHUDScript hud;

	void Start()
	{
		shieldScript = GetComponentInChildren<PlasmaShieldScript>();
		flamethrowerScript = GetComponentInChildren<FlamethrowerScript>();
		machineGunScript = GetComponentInChildren<MachineGunScript>();
		rocketLauncherScript = GetComponentInChildren<WeaponRocketLauncherScript>();
		ultraSoundBeamScript = GetComponentInChildren<UltraSoundBeamScript>();
		drillScript = GetComponentInChildren<DrillWeapon>();
		foreach (WeaponLaserScript laser in GetComponentsInChildren<WeaponLaserScript>())
		{
			if (laser.isLittleLaser)
			{
				littleLaserScript = laser;
			}
			else
			{
				uberLaserScript = laser;
			}
		}
		hud = FindObjectOfType<GameHUDScript>();
	}

	bool Fire(bool canAttack, Action attack, Action startCooldown)
	{
		if (!canAttack)
		{
			return false;
		}
		attack();
		startCooldown();
		return true;
	}

	public bool ActvatePlasmaShield()
	{
		return Fire(shieldScript.CanAttack, () => shieldScript.Attack(false), () => hud.IsShieldCooldown = true);
	}

	public bool ShootFlameThrower()
	{
		return Fire(flamethrowerScript.CanAttack, () => flamethrowerScript.Attack(false), () => hud.IsFlameCooldown = true);
	}

	public bool ShootMachinegun()
	{
		return Fire(machineGunScript.CanAttack, () => machineGunScript.Attack(false), () => hud.IsMachGunCooldown = true);
	}

	public bool ShootRocketLauncher()
	{
		return Fire(rocketLauncherScript.CanAttack, () => rocketLauncherScript.Attack(false), () => hud.IsRocketCooldown = true);
	}

	public bool ShootUltraSoundBeam()
	{
		return Fire(ultraSoundBeamScript.CanAttack, () => ultraSoundBeamScript.Attack(false), () => hud.IsUltraSoundCooldown = true);
	}

	public bool ShootDrill()
	{
		return Fire(drillScript.CanAttack, () => drillScript.Attack(false), () => hud.IsDrillCooldown = true);
	}

	/// <summary>
	/// The beam takes the saved colour first. LoadLaserColor needs the laser's Start to have run,
	/// so it is not called from Start here.
	/// </summary>
	public bool ShootLaser()
	{
		littleLaserScript.LoadLaserColor();
		return Fire(littleLaserScript.CanAttack, littleLaserScript.Attack, () => hud.IsLaserCooldown = true);
	}

	public bool ShootUberLaser()
	{
		return Fire(uberLaserScript.CanAttack, uberLaserScript.Attack, () => hud.IsUberLaserCooldown = true);
	}

	public void PauseTime()
	{
		Time.timeScale = 0;
	}

	public void GestureCorrectInput()
	{
		correctGestureSound.Play();
	}

	public void GestureIncorrectInput()
	{
		wrongGestureSound.Play();
	}
}
