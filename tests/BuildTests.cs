using UnityEngine;
using Xunit;

public class BuildTests : GameTest
{
	[Fact]
	public void FirstStartSetsUpTheSaveDataOnce()
	{
		Engine.levels = new[] { "Start" };
		Engine.sceneBuilder = level =>
		{
			var check = new GameObject("PrefsCheck");
			check.SetActive(false);
			check.AddComponent<PlayerPrefsCheck>();
			check.SetActive(true);
		};
		Load(0);
		foreach (int level in new[] { 1, 42, 43, 44, 45, 46 }) Assert.Equal(1, PixelData.unlockedLevels[level]);
		Assert.Equal(0, PixelData.unlockedLevels[2]);
		Assert.Equal(1, PlayerPrefs.GetInt("UnlockedWizard_0"));
		Assert.Equal(0, PlayerPrefs.GetInt("UnlockedWizard_1"));
		Assert.Equal(60, Application.targetFrameRate);
		Assert.Equal("English", Localization.language);

		PlayerPrefs.SetInt("Coins", 7);
		Load(0);
		Engine.RunFrame();
		Assert.Equal(7, PixelData.coins);
		Assert.Null(GameObject.Find("PrefsCheck"));
	}

	[Fact]
	public void PoolsReuseTheirObjectsInTurnAndPersistentOnesOutliveALevel()
	{
		GameObject spark = Engine.Prefab("Spark");
		spark.AddComponent<ParticleSystem>();
		Engine.levels = new[] { "Pools", "Empty" };
		Engine.sceneBuilder = level =>
		{
			if (level > 0) return;
			var pools = new GameObject("Pools");
			pools.SetActive(false);
			var setup = pools.AddComponent<PoolSetup>();
			setup.sizePerPool = 2;
			setup.poolablePrefabs.Add(spark);
			pools.SetActive(true);
		};
		Load(0);
		var first = PoolManager.pools["Spark"].objects;
		Assert.All(first, o => Assert.False(o.activeSelf));

		PoolManager.GetInstance("Spark", new Vector3(1f, 2f, 0f));
		Assert.True(first[0].activeSelf && first[0].GetComponent<ParticleSystem>().isPlaying);
		Assert.Equal(new Vector3(1f, 2f, 0f), first[0].transform.position);
		Assert.False(first[1].activeSelf);
		PoolManager.GetInstance("Spark", Vector3.zero);
		PoolManager.GetInstance("Spark", new Vector3(5f, 0f, 0f));
		Assert.Equal(5f, first[0].transform.position.x);

		Load(1);
		Assert.True(first[0]);
		Load(0);
		Engine.RunFrame();
		Assert.False(first[0]);
		Assert.NotSame(first, PoolManager.pools["Spark"].objects);

		PoolManager.GetInstance("Nothing");
		Assert.Contains("Please make sure a Pool is specified.", log.ToString());
	}
}
