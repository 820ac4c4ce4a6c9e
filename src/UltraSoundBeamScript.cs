/*
 * Ultrasound beam weapon type with no members of its own beyond WeaponScript.
 */
using UnityEngine;

public class UltraSoundBeamScript : WeaponScript {
}
