/*
 * Checks that the energy dialog offers an advert only when a rewarded placement is ready. A
 * finished advert adds its reward to the saved energy and to the upgrade menu label, and a skipped
 * one adds nothing.
 */
using SecPlayerPrefs;
using UnityEngine.Advertisements;
using Xunit;

public class EnergyTests : SceneTest
{
	[Fact]
	public void FinishedAdCreditsRewardAndSkippedOneNothing()
	{
		Scene.Wait(0.1f);
		GetEnergyDialog dialog = scene.energyDialog;
		Advertisement.readyPlacement = null;
		dialog.Show();
		Assert.False(dialog.showAdvButton.activeSelf);
		Assert.True(dialog.toShopCenterButton.activeSelf);

		Advertisement.readyPlacement = "rewardedVideo";
		Advertisement.nextResult = ShowResult.Finished;
		// Setting the maximum equal to the minimum fixes the reward, so the exact energy total can
		// be asserted.
		dialog.maxAdsRevard = dialog.minAdsRevard;
		dialog.Show();
		Assert.True(dialog.showAdvButton.activeSelf);
		dialog.ShowAdv();
		Assert.Equal(dialog.minAdsRevard, SecurePlayerPrefs.GetInt("Energy"));
		Assert.Equal(dialog.minAdsRevard.ToString(), dialog.UpgradeMenu.energyLabel.text);
		Assert.True(dialog.energyEarnedMenu.gameObject.activeSelf);

		Advertisement.nextResult = ShowResult.Skipped;
		dialog.ShowAdv();
		Assert.Equal(dialog.minAdsRevard, SecurePlayerPrefs.GetInt("Energy"));
		Advertisement.readyPlacement = null;
	}
}
