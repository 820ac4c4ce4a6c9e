/*
 * Drill weapon type adding nothing to WeaponScript; PlayerScript finds it by type.
 */
using UnityEngine;

public class DrillWeapon : WeaponScript {
}
