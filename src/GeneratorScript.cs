using UnityEngine;

/// <summary>
/// Spawns the level's enemies, one every spawnRate seconds of game time, spawnDistance ahead of
/// the robot, until enemiesCount are out.
/// </summary>
public class GeneratorScript : MonoBehaviour {

	public Transform enemyPrefab;
	public int enemiesCount = 10;
	public float spawnRate = 3f;
	public float spawnDistance = 6f;

	int spawnedCount;
	float spawnTimer;

	void Update()
	{
		if (spawnedCount >= enemiesCount)
		{
			return;
		}
		spawnTimer += Time.deltaTime;
		if (spawnTimer >= spawnRate)
		{
			spawnTimer -= spawnRate;
			PoolBoss.SpawnInPool(enemyPrefab, transform.position + transform.right * spawnDistance, enemyPrefab.rotation);
			spawnedCount++;
		}
	}

	/// <summary>
	/// x is the enemies spawned so far, y all of the level's.
	/// </summary>
	public Vector2 GetLevelCompletePercent()
	{
		return new Vector2(spawnedCount, enemiesCount);
	}
}
