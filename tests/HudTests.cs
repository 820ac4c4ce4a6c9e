/*
 * Drives the HUD through clicks and gestures. It checks quick-button counts read from and written
 * to SecurePlayerPrefs, and the refill dialog that pauses the game and blocks the buttons when a
 * count is zero. It also checks cooldown fill and re-enabling, the level progress label, and
 * lessons finished by a HUD button.
 */
using System.Linq;
using SecPlayerPrefs;
using UnityEngine;
using Xunit;

public class HudTests : SceneTest
{
	[Fact]
	public void SavedCountsShowOnStartAndDefaultsStayWithoutKeys()
	{
		SecurePlayerPrefs.SetInt("QuickShieldButtonsCount", 7);
		SecurePlayerPrefs.SetInt("QuickDrilldButtonsCount", 5);
		Scene.Wait(0.1f);
		// Only the first and last counts have saved keys. The others show their defaults: 3,
		// except 2 for the seventh.
		Assert.Equal(new[] { "7", "3", "3", "3", "3", "3", "2", "5" }, scene.countLabels.Select(l => l.text));
	}

	[Fact]
	public void QuickShotFiresSpendsAndSavesButNotWhileCoolingDown()
	{
		Scene.Wait(0.1f);
		Assert.True(scene.Click("flame"));
		Assert.False(scene.weapons[1].CanAttack);
		Assert.Equal("2", scene.countLabels[2].text);
		Assert.Equal(2, SecurePlayerPrefs.GetInt("QuickFireThrowerButtonsCount"));

		// This click falls inside the flame thrower's cooldown, so Click reports false. A direct
		// handler call also leaves both the label and the saved count at 2.
		Assert.False(scene.Click("flame"));
		scene.hud.OnFlameThrowerBtnClick();
		Assert.Equal("2", scene.countLabels[2].text);
		Assert.Equal(2, SecurePlayerPrefs.GetInt("QuickFireThrowerButtonsCount"));
	}

	[Fact]
	public void NoUsesLeftPausesAndOffersRefillUntilClosed()
	{
		SecurePlayerPrefs.SetInt("QuickDrilldButtonsCount", 0);
		Scene.Wait(0.1f);
		Assert.True(scene.Click("drill"));
		Assert.Equal(0, Time.timeScale);
		// Every button collider is off while the dialog is open, which is why the shield click
		// below fails.
		Assert.All(scene.buttons, b => Assert.False(b.GetComponent<Collider>().enabled));
		Assert.True(scene.refillDialog.gameObject.activeSelf);
		Assert.Equal("drill", scene.refillDialog.nameLabel.text);
		Assert.False(scene.Click("shield"));

		scene.CloseRefillDialog();
		Assert.All(scene.buttons, b => Assert.True(b.GetComponent<Collider>().enabled));
		Assert.False(scene.refillDialog.gameObject.activeSelf);
	}

	[Fact]
	public void CooldownCircleFillsWhileDisabledForButtonAndGestureFire()
	{
		Scene.Wait(0.1f);
		scene.Click("flame");
		Scene.Wait(1);
		Assert.False(scene.buttons[2].isEnabled);
		// One second into the flame cooldown the fill is about half, which points to a cooldown
		// near two seconds. After 1.1 s more the button is enabled again.
		Assert.InRange(scene.buttons[2].GetComponent<UISprite>().fillAmount, 0.45f, 0.55f);
		Scene.Wait(1.1f);
		Assert.True(scene.buttons[2].isEnabled);

		Gesture("GestureTriangle", 0.9f);
		Assert.False(scene.buttons[3].isEnabled);
		Scene.Wait(0.6f);
		Assert.True(scene.buttons[3].isEnabled);
	}

	[Fact]
	public void LevelProgressFollowsSpawnedEnemies()
	{
		Scene.Wait(0.1f);
		Assert.Equal("0/5", scene.hud.levelProgressLabel.text);
		Scene.Wait(8.5f);
		// After 8.6 s two of five enemies have spawned, so the bar shows 2/5 = 0.4.
		Assert.Equal("2/5", scene.hud.levelProgressLabel.text);
		Assert.InRange(scene.hud.LevelProgress.value, 0.39f, 0.41f);
	}

	[Fact]
	public void LessonsFinishedByHudButtonOnlyDuringTheLesson()
	{
		Scene.Wait(0.1f);
		scene.Learn("UltraSound");
		scene.Click("ultrasound");
		Assert.Equal(1, SecurePlayerPrefs.GetInt("ultra_sound_learned"));
		Assert.False(scene.hintAnimators[6].GetBool("show_hint"));
		Assert.Equal("", scene.gestures.HintLabel.text);
		Scene.Wait(1.1f);
		Assert.Equal(1, Time.timeScale);

		// Before its lesson starts, the dynamic click saves nothing and leaves its hint showing.
		scene.Click("dynamic");
		Assert.False(SecurePlayerPrefs.HasKey("dynamic_is_learned"));
		Assert.True(scene.dynamicHint.gameObject.activeSelf);
		scene.Learn("Dynamic");
		scene.Click("dynamic");
		Assert.Equal(1, SecurePlayerPrefs.GetInt("dynamic_is_learned"));
		Assert.False(scene.dynamicHint.gameObject.activeSelf);
		Scene.Wait(1.1f);
		Assert.Equal(1, Time.timeScale);
	}
}
