/*
 * Offers energy through a rewarded video ad or the shop. Show picks the visible buttons by ad
 * readiness before opening the menu. ShowAdv plays the ad and, only on a finished view, grants a
 * random amount between minAdsRevard and maxAdsRevard, shows it and refreshes the upgrade menu.
 */
using UnityEngine;
using UnityEngine.Advertisements;

public class GetEnergyDialog : BaseUIMenu
{
	public int minAdsRevard;
	public int maxAdsRevard;
	public EarnedEnergyMenu energyEarnedMenu;
	public UpgradeMenuScript UpgradeMenu;

	public GameObject showAdvButton;
	public GameObject toShopButton;

	public GameObject toShopCenterButton;

	public void Show()
	{
		// With no ad ready, only the centered shop button is shown.
		if (Advertisement.IsReady ("rewardedVideo"))
        {
			showAdvButton.SetActive(true);
			toShopButton.SetActive(true);
			toShopCenterButton.SetActive(false);
        }
		else
		{
			showAdvButton.SetActive(false);
			toShopButton.SetActive(false);
			toShopCenterButton.SetActive(true);
		}
		
		base.Show ();
	}

	public void ShowAdv() 
	{
		// Readiness is checked again because it may change after the dialog opened. If no ad is
		// ready, nothing happens.
		if (Advertisement.IsReady ("rewardedVideo")) 
		{
			Advertisement.Show ("rewardedVideo", new ShowOptions() { resultCallback = result => 
				{
					if (result == ShowResult.Finished)
					{
						// reward them; the int Range leaves out its upper bound, so it is raised by 1.
						int reward = Random.Range(minAdsRevard, maxAdsRevard + 1);
						// With minAdsRevard 5 and maxAdsRevard 10, the reward is any value from 5
						// to 10.
						energyEarnedMenu.SetEarnedEnergyAmount(reward);
						energyEarnedMenu.Show();
						UpgradeMenu.Refresh();

					}
					else if (result == ShowResult.Skipped)
					{
						// Do not reward.
					}
					else if (result == ShowResult.Failed)
					{
						// Do not reward.
					}
				} 
			});
		}
	}
}
