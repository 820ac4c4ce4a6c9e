/*
 * Rocket launcher weapon type; PlayerScript.ShootRocketLauncher fires it after checking CanAttack.
 */
using UnityEngine;

public class WeaponRocketLauncherScript : WeaponScript {
}
