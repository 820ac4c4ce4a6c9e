using UnityEngine;

/// <summary>
/// The hint shown while the "Dynamic" lesson is taught.
/// </summary>
public class DynamicEnemyHintMenu : BaseUIMenu
{
}
