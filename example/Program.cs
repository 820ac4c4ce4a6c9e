/*
 * Drives the game from standard input. Main builds the Scene and runs one frame so its behaviours
 * get Awake and Start. It then hands each non-blank line's words to Run, prints Run's message if
 * there is one, and then prints State's one-line summary. Game time passes only through that first
 * frame and the wait command, since only they call Engine.Frame. At end of input Engine.Quit ends
 * every behaviour and writes PlayerPrefs to its file.
 */
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.Advertisements;

/// <summary>
/// Plays Unity's part: builds the scene, runs its frames and delivers the player's input, typed as
/// commands on standard input, one a line. Prints the game's state after each.
/// </summary>
public static class Program
{
	const string Usage = "usage: wait SECONDS | click shield|llaser|flame|machgun|rocket|ulaser|ultrasound|drill|dynamic | gesture NAME SCORE | close | learn TAG | energy | watch | ad none|finished|skipped|failed";

	public static void Main()
	{
		Scene scene = new Scene();
		Engine.Frame(1 / 60f);
		string line;
		while ((line = Console.ReadLine()) != null)
		{
			// Empty entries are dropped, so repeated spaces still separate words, and a blank line
			// gives no words and prints nothing at all, not even the state.
			string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
			if (words.Length > 0)
			{
				string message = Run(scene, words);
				if (message != null)
				{
					Console.WriteLine(message);
				}
				Console.WriteLine(State(scene));
			}
		}
		Engine.Quit();
	}

	/// <summary>
	/// Carries out one command. Returns a message when it can't.
	/// </summary>
	static string Run(Scene scene, string[] words)
	{
		float number;
		// This is set only for exactly two words, so 'wait 1 2' or a bare 'click' matches no case
		// and prints the usage.
		string argument = words.Length == 2 ? words[1] : null;
		switch (words[0])
		{
			// Invariant culture makes '0.5' parse alike on every machine; a negative or unreadable
			// duration falls through to the usage text.
			case "wait" when float.TryParse(argument, NumberStyles.Float, CultureInfo.InvariantCulture, out number) && number >= 0:
				Scene.Wait(number);
				return null;
			case "click" when Scene.ButtonNames.Contains(argument):
				return scene.Click(argument) ? null : argument + " is off";
			case "gesture" when words.Length == 3 && float.TryParse(words[2], NumberStyles.Float, CultureInfo.InvariantCulture, out number):
				GestureBehaviour.Recognize(new GestureRecognizer.Result { Name = words[1], Score = number });
				return null;
			case "close" when words.Length == 1:
				scene.CloseRefillDialog();
				return null;
			case "learn" when argument != null:
				scene.Learn(argument);
				return null;
			case "energy" when words.Length == 1:
				scene.energyDialog.Show();
				return null;
			case "watch" when words.Length == 1:
				// This checks activeInHierarchy, not activeSelf, so the button counts as pressable
				// only while the dialog holding it is shown too.
				if (!scene.energyDialog.showAdvButton.activeInHierarchy)
				{
					return "the ad button is not shown";
				}
				scene.energyDialog.ShowAdv();
				return null;
			case "ad" when argument == "none":
				Advertisement.readyPlacement = null;
				return null;
			// Matching ignores case, but Enum.TryParse also takes numbers such as '1', which the
			// digit test turns away.
			case "ad" when Enum.TryParse(argument, true, out ShowResult result) && !char.IsDigit(argument[0]):
				Advertisement.readyPlacement = "rewardedVideo";
				Advertisement.nextResult = result;
				return null;
			default:
				return Usage;
		}
	}

	/// <summary>
	/// The enabled list relies on buttons sharing ButtonNames' order. Time shows Time.timeScale,
	/// e.g. 0.25 after learn. Beam gives the little laser's middle piece x scale while that piece
	/// is active.
	/// </summary>
	static string State(Scene scene)
	{
		WeaponLaserScript laser = scene.littleLaser;
		GetEnergyDialog energy = scene.energyDialog;
		return string.Format(CultureInfo.InvariantCulture,
			"counts {0} | enabled {1} | level {2} {3:0.00} | time {4:0.##} | refill {5} | energy {6} | earned '{7}' upgrade '{8}' | hint '{9}' | beam {10}",
			string.Join(" ", scene.countLabels.Select(l => l.text)),
			string.Join(" ", Scene.ButtonNames.Where((name, i) => scene.buttons[i].isEnabled)),
			scene.hud.levelProgressLabel.text, scene.hud.LevelProgress.value, Time.timeScale,
			scene.refillDialog.gameObject.activeSelf ? "shown '" + scene.refillDialog.nameLabel.text + "'" : "hidden",
			energy.gameObject.activeSelf ? "shown:" + (energy.showAdvButton.activeSelf ? " ad" : "") + (energy.toShopButton.activeSelf ? " shop" : "") + (energy.toShopCenterButton.activeSelf ? " shop-centre" : "") : "hidden",
			energy.energyEarnedMenu.amountLabel.text, energy.UpgradeMenu.energyLabel.text, scene.gestures.HintLabel.text,
			laser.middle.activeSelf ? string.Format(CultureInfo.InvariantCulture, "middle x {0:0.##}, end {1}", laser.middle.transform.localScale.x, laser.end.activeSelf ? "shown" : "hidden") : "off");
	}
}
