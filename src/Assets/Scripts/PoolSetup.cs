/*
 * Builds one Pool of sizePerPool objects per listed prefab in Awake, before other scripts' Start
 * runs.
 */
using UnityEngine;
using System.Collections.Generic;

public class PoolSetup : WizardBehaviour 
{
	public int sizePerPool;
	public List<GameObject> poolablePrefabs = new List<GameObject>();
	
	void Awake()
	{
		for(int i = 0; i < poolablePrefabs.Count; i++)
		{
			new Pool(poolablePrefabs[i], sizePerPool,true);
		}
	}	
}
