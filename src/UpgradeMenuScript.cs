using UnityEngine;
using SecPlayerPrefs;

/// <summary>
/// Shows the saved energy.
/// </summary>
public class UpgradeMenuScript : MonoBehaviour
{
	public UILabel energyLabel;

	public void Refresh()
	{
		energyLabel.text = SecurePlayerPrefs.GetInt("Energy").ToString();
	}
}
