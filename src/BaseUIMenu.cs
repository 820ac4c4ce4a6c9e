using UnityEngine;

/// <summary>
/// A menu shown and hidden by activating its GameObject.
/// </summary>
public class BaseUIMenu : MonoBehaviour
{
	public void Show()
	{
		gameObject.SetActive(true);
	}

	public void Hide()
	{
		gameObject.SetActive(false);
	}
}
