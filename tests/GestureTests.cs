/*
 * Feeds recognizer results straight into GestureBehaviour through SceneTest.Gesture and checks
 * what follows: weapons firing or staying ready, the correct or wrong sound, a lesson saved with
 * its hint cleared, and a shot counter that carries over to a new Scene through the saved prefs.
 */
using SecPlayerPrefs;
using UnityEngine;
using Xunit;

public class GestureTests : SceneTest
{
	[Fact]
	public void GestureFiresUnlessScoreIsLowOrTooSoon()
	{
		Scene.Wait(0.2f);
		Gesture("GestureRocket", 0.9f);
		Assert.False(scene.weapons[3].CanAttack);
		Assert.True(scene.player.correctGestureSound.isPlaying);

		Scene.Wait(0.2f);
		Gesture("GestureDrill", 0.005f);
		Assert.True(scene.weapons[5].CanAttack);
		Assert.True(scene.player.wrongGestureSound.isPlaying);
		// No Wait separates this from the low-score gesture, and even a good score leaves the
		// drill unfired.
		Gesture("GestureDrill", 0.9f);
		Assert.True(scene.weapons[5].CanAttack);
	}

	[Fact]
	public void LessonFinishedByGesture()
	{
		Scene.Wait(0.2f);
		scene.Learn("Gamma");
		Gesture("GestureGamma", 0.9f);
		Assert.Equal(1, SecurePlayerPrefs.GetInt("gamma_is_learned"));
		Assert.Equal("", SecurePlayerPrefs.GetString("learning_gesture"));
		Assert.Equal("", scene.gestures.HintLabel.text);
		Assert.False(scene.hintAnimators[2].GetBool("show_hint"));
		Scene.Wait(1.1f);
		Assert.Null(scene.gestures.HintLabel.GetComponent<TypewriterEffect>());
		Assert.Equal(1, Time.timeScale);
	}

	[Fact]
	public void AchievementUnlocksOnlyOnMobileAndCountersCarryOver()
	{
		SecurePlayerPrefs.SetInt("rocket_shots_count", 99);
		Application.platform = RuntimePlatform.LinuxPlayer;
		Scene.Wait(0.2f);
		Gesture("GestureRocket", 0.9f);
		Assert.False(SecurePlayerPrefs.HasKey("rocket_achievement_unlocked"));
		// Quitting saves the counter: 99 plus this shot gives 100. The new Scene starts from that
		// saved count.
		Engine.Quit();
		Assert.Equal(100, SecurePlayerPrefs.GetInt("rocket_shots_count"));

		scene = new Scene();
		Scene.Wait(0.2f);
		Gesture("GestureRocket", 0.9f);
		Assert.True(SecurePlayerPrefs.HasKey("rocket_achievement_unlocked"));
	}
}
