/*
 * Plasma shield weapon; PlayerScript fires it through ActvatePlasmaShield after checking
 * CanAttack.
 */
using UnityEngine;

public class PlasmaShieldScript : WeaponScript {
}
