using UnityEngine;
using SecPlayerPrefs;

/// <summary>
/// Credits earned energy to the saved "Energy" and shows the amount.
/// </summary>
public class EarnedEnergyMenu : BaseUIMenu
{
	public UILabel amountLabel;

	public void SetEarnedEnergyAmount(int amount)
	{
		SecurePlayerPrefs.SetInt("Energy", SecurePlayerPrefs.GetInt("Energy") + amount);
		amountLabel.text = amount.ToString();
	}
}
