// Stand-in for Core GameKit's PoolBoss: one pool a prefab, reusing despawned instances.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public static class PoolBoss
{
	static readonly Dictionary<Transform, List<Transform>> pools = new Dictionary<Transform, List<Transform>>();

	/// <summary>An inactive instance from the prefab's pool, or a new one, placed and activated.</summary>
	public static Transform SpawnInPool(Transform prefab, Vector3 position, Quaternion rotation)
	{
		if (!pools.TryGetValue(prefab, out List<Transform> pool))
		{
			pools[prefab] = pool = new List<Transform>();
		}
		pool.RemoveAll(t => !t);
		Transform instance = pool.FirstOrDefault(t => !t.gameObject.activeSelf);
		if (instance == null)
		{
			instance = Object.Instantiate(prefab, position, rotation);
			pool.Add(instance);
		}
		instance.position = position;
		instance.rotation = rotation;
		instance.gameObject.SetActive(true);
		return instance;
	}

	public static void Despawn(Transform instance)
	{
		instance.gameObject.SetActive(false);
	}
}
