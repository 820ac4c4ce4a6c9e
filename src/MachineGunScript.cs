/*
 * Machine-gun weapon type, declaring no members beyond those WeaponScript provides.
 */
using UnityEngine;

public class MachineGunScript : WeaponScript {
}
