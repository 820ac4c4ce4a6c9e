/*
 * Runs the two lasers and a pooled projectile gun in a scene. It checks beam colour and length
 * against enemies picked by the layer mask, the laser's timed shut-off and cooldown, and the
 * shot's damage, direction and reuse.
 */
using SecPlayerPrefs;
using UnityEngine;
using Xunit;

public class WeaponTests : SceneTest
{
	[Fact]
	public void LaserBeamStopsAtEnemiesOnItsMaskAndCoolsDownAfterFiring()
	{
		SecurePlayerPrefs.SetInt("CurrentLittleLaserPowerColor", 6);
		Scene.Wait(3.1f);
		WeaponLaserScript little = scene.littleLaser;
		scene.Click("llaser");
		scene.Click("ulaser");
		Scene.Wait(0.1f);
		Assert.Equal(Color.red, little.middle.GetComponent<SpriteRenderer>().color);
		Assert.True(little.end.activeSelf);
		Assert.Equal(22, little.middle.transform.localScale.x, 3);
		Assert.Equal(5, scene.uberLaser.middle.transform.localScale.x, 3);

		scene.uberLaser.StopShooting();
		Assert.True(scene.uberLaser.CanAttack);
		// Shifting the mask one layer past the enemy layer leaves nothing to hit, so the beam runs
		// to its full 80 with no end piece.
		little.layerMask = 1 << (Scene.EnemyLayer + 1);
		Scene.Wait(0.1f);
		Assert.False(little.end.activeSelf);
		Assert.Equal(80, little.middle.transform.localScale.x, 3);
		Assert.False(scene.uberLaser.middle.activeSelf);

		// After 4.1 s of firing in total, the little laser switches off; one second later it can
		// attack again.
		Scene.Wait(3.9f);
		Assert.False(little.IsLaserOn);
		Assert.False(little.CanAttack);
		Scene.Wait(1);
		Assert.True(little.CanAttack);
	}

	[Fact]
	public void ShotComesFromThePoolAndFliesAlongTheWeapon()
	{
		Scene.Wait(0.1f);
		WeaponScript gun = scene.weapons[2];
		gun.damag = 3;
		gun.missChance = 20;
		gun.transform.localEulerAngles = new Vector3(0, 0, 90);
		gun.Attack(false);
		ShotScript shot = Object.FindObjectOfType<ShotScript>();
		Assert.Equal(3, shot.damage);
		Assert.Equal(20, shot.missChance);
		Assert.False(shot.isEnemyShot);
		Assert.False(gun.CanAttack);
		gun.ResetWeapon();
		Assert.True(gun.CanAttack);
		Scene.Wait(0.5f);
		// Rotated 90 degrees about z, the shot moves along y only, reaching y = 5 after 0.5 s.
		Assert.Equal(0, shot.transform.position.x, 3);
		Assert.Equal(5, shot.transform.position.y, 3);

		Scene.Wait(1.6f);
		Assert.False(shot.gameObject.activeSelf);
		gun.angleMin = 30;
		gun.angleMax = 60;
		gun.Attack(true);
		Assert.InRange(gun.transform.localEulerAngles.z, 30, 60);
		// The same shot object is active again, reused from the pool for the enemy attack.
		Assert.True(shot.gameObject.activeSelf);
		Assert.True(shot.isEnemyShot);
	}
}
