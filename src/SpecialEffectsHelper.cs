using UnityEngine;

/// <summary>
/// Slow motion for the tutorial, and the ultrasound hint that the HUD hides.
/// </summary>
public class SpecialEffectsHelper : MonoBehaviour
{
	public static SpecialEffectsHelper Instance;

	void Awake()
	{
		Instance = this;
	}

	public static void SlowMotion(float factor)
	{
		Time.timeScale = factor;
	}

	public void DisableUltraSoundHint()
	{
		FindObjectOfType<GestureRobotScript>().DisableUltraSoundHint();
	}
}
