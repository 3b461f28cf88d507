/*
 * Builds a fixed set of inactive copies of a prefab under one parent object and hands them out in
 * round-robin order. The constructor registers the pool with PoolManager under the prefab's name,
 * first deleting any pool already stored under that name. Instantiate moves, rotates and activates
 * the next copy, restarts its particle systems and advances the index, so with capacity 3 the
 * copies are reused as 0, 1, 2, 0.
 */
using System.Collections.Generic;
using UnityEngine;

public class Pool
{
	public List<GameObject> objects = new List<GameObject>();

	private int m_index = 0;
	private GameObject m_poolObject;

	public Pool(GameObject prefab, int capacity) : this(prefab, capacity, false) {}

	public Pool(GameObject prefab, int capacity, bool persistent)
	{
		if (PoolManager.PoolExists(prefab.name))
		{
			PoolManager.RemovePool(prefab.name);
		}
		PoolManager.AddPool(prefab.name, this);

		m_poolObject = new GameObject("ObjectPool( "+prefab.name+" )");

		for (int i = 0; i < capacity; i++)
		{
			GameObject instance = Object.Instantiate(prefab) as GameObject;
			instance.transform.parent = m_poolObject.transform;
			instance.SetActive(false);
			objects.Add(instance);
		}

		// Only the parent is marked, and the copies survive scene loads because they are its
		// children.
		if (persistent) Object.DontDestroyOnLoad(m_poolObject);
	}

	public void DeletePool()
	{
		Object.Destroy(m_poolObject);
	}

	public void Instantiate(Vector3 position)
	{
		Instantiate(position, Quaternion.identity);
	}

	public void Instantiate(Vector3 position, Quaternion rotation)
	{
		objects[m_index].transform.position = position;
		objects[m_index].transform.rotation = rotation;
		objects[m_index].SetActive(true);

		ParticleSystem[] particles = objects[m_index].GetComponentsInChildren<ParticleSystem>();
		if (particles.Length > 0)
		{
			for (int i = 0; i < particles.Length; i++)
			{
				// Stopping before playing restarts effects that are still running from a copy's
				// previous use.
				particles[i].Stop();
				particles[i].Play();
			}
		}

		m_index = ++m_index % objects.Count;
	}
}
