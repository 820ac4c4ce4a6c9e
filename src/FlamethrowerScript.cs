/*
 * Flamethrower weapon type; PlayerScript.Start looks it up under the robot by type.
 */
using UnityEngine;

public class FlamethrowerScript : WeaponScript {
}
