/*
 * Keeps one global registry from names to Pool objects that persists across scenes; Pool
 * constructors fill it and GetInstance places the next pooled copy.
 */
using System.Collections.Generic;
using UnityEngine;

public static class PoolManager
{
	public static Dictionary<string, Pool> pools = new Dictionary<string, Pool> ();

	public static void AddPool(string name, Pool pool)
	{
		// Dictionary.Add throws on a duplicate name, which is why Pool's constructor removes an
		// existing entry first.
		pools.Add(name, pool);
	}

	public static void RemovePool(string name)
	{
		pools[name].DeletePool();
		pools.Remove(name);
	}

	public static bool PoolExists(string name)
	{
		return pools.ContainsKey(name);
	}

	public static void GetInstance(string name)
	{
		GetInstance(name, Vector3.zero, Quaternion.identity);
	}

	public static void GetInstance(string name, Vector3 position)
	{
		GetInstance(name, position, Quaternion.identity);
	}

	public static void GetInstance(string name, Vector3 position, Quaternion rotation)
	{
		// An unknown name only logs a warning and places nothing.
		if (!PoolExists(name))
		{
			Debug.LogWarning("Please make sure a Pool is specified.");
			return;
		}

		pools[name].Instantiate(position, rotation);
	}
}
