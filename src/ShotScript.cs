using UnityEngine;

/// <summary>
/// A fired shot. InitShot starts its lifetime, and it goes back to its pool when that has run
/// out in game time.
/// </summary>
public class ShotScript : MonoBehaviour {

	public float damage = 1.0f;
	public int missChance;
	public bool isEnemyShot;
	public float lifeTime = 2.0f;

	float lifeTimer;

	public void InitShot()
	{
		lifeTimer = lifeTime;
	}

	void Update()
	{
		lifeTimer -= Time.deltaTime;
		if (lifeTimer <= 0)
		{
			PoolBoss.Despawn(transform);
		}
	}
}
