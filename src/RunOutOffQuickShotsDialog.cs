using UnityEngine;

/// <summary>
/// Tells the player that a quick shot has no uses left, naming it.
/// </summary>
public class RunOutOffQuickShotsDialog : BaseUIMenu
{
	public string quickShotName;
	public UILabel nameLabel;

	public new void Show()
	{
		nameLabel.text = quickShotName;
		base.Show();
	}
}
