/*
 * Checks level objects in Town and W01L01: doors and their saved progress, checkpoints, coins and
 * hats, patrolling enemies, enemy projectiles, moving platforms, fading sprites and crystals.
 * Positions come from the scene layouts, so moving objects in those scenes changes these numbers.
 * Locked reads a door's state from whether its DoorLock child is active.
 */
using UnityEngine;
using Xunit;

public class WorldTests : GameTest
{
	static bool Locked(string door) { return GameObject.Find(door).transform.FindChild("DoorLock").gameObject.activeSelf; }

	[Fact]
	public void DoorsOpenOnlyWhenUnlockedAndSaveTheWayThrough()
	{
		Play("Town");
		Assert.False(Locked("Door1"));
		Assert.True(Locked("Door2"));
		// Pressing Door beside the locked Door2 at x 8 leaves the wizard in Town.
		Place(8f, 0.5f);
		Frames(2, "Door");
		Assert.Equal("Town", Application.loadedLevelName);

		// Near Door1 the door button fades in to full alpha over 70 frames; away from it the
		// button fades out and no door is closest.
		Place(4f, 0.5f);
		Frames(70);
		Assert.Equal(1f, Label("DoorButton").color.a);
		Place(0f, 0.5f);
		Frames(70);
		Assert.Null(Wizard.m_closestDoor);
		Assert.Equal(0f, Label("DoorButton").color.a);

		Place(4f, 0.5f);
		// The extra frame lets Door1 become the closest door before Door is pressed; entering it
		// saves x 4 as the Town return point.
		Frames(1);
		Frames(2, "Door");
		Assert.Equal("W01L01", Application.loadedLevelName);
		Assert.Equal(new Vector3(4f, 0.5f, 0f), PlayerPrefsPro.GetVector3("Town"));

		// The exit at x 28 unlocks level 2, saves the 5 coins, and returns the wizard to Town at
		// the saved x 4 with Door2 open.
		PixelData.coins = 5;
		Place(28f, 0.5f);
		Frames(1);
		Frames(3, "Door");
		Assert.Equal("Town", Application.loadedLevelName);
		Assert.Equal(1, PlayerPrefs.GetInt("UnlockedLevel_2"));
		Assert.Equal(5, PlayerPrefs.GetInt("Coins"));
		Assert.False(Locked("Door2"));
		Assert.Equal(4f, Position.x);
	}

	[Fact]
	public void CheckpointsMoveTheRespawnPoint()
	{
		Play("W01L01");
		var flag = GameObject.Find("Flag");
		// Touching the flag at x 10 moves the Checkpoint there, so after death the wizard respawns
		// at x 10.
		Place(10f, 0.5f);
		Frames(2);
		Assert.Equal(flag.transform.position, GameObject.Find("Checkpoint").transform.position);
		Assert.True(flag.GetComponent<Animator>().GetBool("Activated"));
		Assert.True(flag.GetComponentInChildren<ParticleSystem>().isPlaying);
		Place(6f, 0.5f);
		Frames(2);
		// Leaving the flag stops its particles, while the checkpoint stays moved.
		Assert.False(flag.GetComponentInChildren<ParticleSystem>().isPlaying);
		Wizard.GetComponent<WizardLife>().health = 0;
		Frames(150);
		Assert.Equal(10f, Position.x);
	}

	[Fact]
	public void CoinsAreCollectedAndHatsSpillCoins()
	{
		Play("W01L01");
		// The coin at x 2 adds one coin, with a sparkle that is gone after 40 frames.
		Place(2f, 0.5f);
		Frames(2);
		Assert.Equal(1, PixelData.coins);
		Assert.True(GameObject.Find("CoinSound").audio.isPlaying);
		Assert.NotNull(GameObject.Find("Sparkle(Clone)"));
		Frames(40);
		Assert.Null(GameObject.Find("Sparkle(Clone)"));

		Place(7f, 0.5f);
		Frames(2);
		Assert.Null(GameObject.Find("Hat"));
		var spilled = GameObject.Find("Coin(Clone)");
		// A coin spilled from the hat at x 7 starts solid and turns into a trigger after 40
		// frames.
		Assert.False(spilled.collider2D.isTrigger);
		Frames(40);
		Assert.True(spilled.collider2D.isTrigger);
	}

	[Fact]
	public void EnemiesPatrolBetweenLedgesAndWallsAndDieInLava()
	{
		Play("W01L01");
		var slime = GameObject.Find("Slime");
		// Left starts high and right starts low, so the first sample sets both; over 600 frames
		// the slime ranges between x 21 and 25.
		float left = 30f, right = 0f;
		for (int frame = 0; frame < 600; frame++)
		{
			Frames(1);
			left = System.Math.Min(left, slime.transform.position.x);
			right = System.Math.Max(right, slime.transform.position.x);
		}
		Assert.InRange(left, 20.9f, 21.1f);
		Assert.InRange(right, 24.9f, 25.1f);

		slime.transform.position = new Vector3(27f, 0.5f, 0f);
		Frames(300);
		// Moved to x 27 it keeps patrolling inside 18 to 29.1; at x 17 lava destroys it.
		Assert.InRange(slime.transform.position.x, 18f, 29.1f);
		slime.transform.position = new Vector3(17f, 0.5f, 0f);
		Frames(2);
		Assert.False(slime);
	}

	[Fact]
	public void EnemyProjectilesBreakOnWallsUnlessTheyBounce()
	{
		Play("W01L01");
		// Three fireballs at x 29 fly right at speed 10 into the wall at different heights: the
		// plain one breaks, the one with bounceLimit 1 survives, and the one with bounceLimit
		// unset is destroyed.
		EnemyProjectile plain = PlayerTests.Fireball(29f), bouncer = PlayerTests.Fireball(29f, true), spent = PlayerTests.Fireball(29f, true);
		plain.speed = bouncer.speed = spent.speed = 10f;
		bouncer.transform.position = new Vector3(29f, 2f, 0f);
		spent.transform.position = new Vector3(29f, 4f, 0f);
		bouncer.bounceLimit = 1;
		Frames(20);
		Assert.False(plain);
		Assert.True(bouncer);
		Assert.False(spent);
	}

	[Fact]
	public void MovingPlatformsFollowTheirWaypointsCarryingTheWizard()
	{
		Play("W01L01");
		Transform lift = GameObject.Find("Lift").transform;
		Place(-4f, 2.25f);
		// After 59 frames the lift is at y 2.75 and carries the wizard as a child 0.75 above it.
		Frames(59);
		Assert.Equal(2.75f, lift.position.y, 2);
		Assert.Equal(lift, Wizard.transform.parent);
		Assert.Equal(lift.position.y + 0.75f, Position.y, 2);
		Frames(60);
		Assert.Equal(1, lift.GetComponent<MovingPlatform>().currentWaypointIndex);
		// Walking off removes the parent; the lift then returns to waypoint 0 at y 1.5.
		Frames(60, "MoveRight");
		Assert.Null(Wizard.transform.parent);
		Frames(60);
		Assert.Equal(0, lift.GetComponent<MovingPlatform>().currentWaypointIndex);
		Assert.Equal(1.5f, lift.position.y, 2);
	}

	[Fact]
	public void OcclusionSpritesFadeWhileTheWizardIsInside()
	{
		Play("W01L01");
		var bush = GameObject.Find("Bush").GetComponent<SpriteRenderer>();
		Place(-1.5f, 0.5f);
		// Inside the bush, its alpha is about half after 30 frames and 0 after 70; outside, it
		// returns to 1.
		Frames(30);
		Assert.InRange(bush.color.a, 0.4f, 0.6f);
		Frames(40);
		Assert.Equal(0f, bush.color.a, 3);
		Place(2f, 0.5f);
		Frames(70);
		Assert.Equal(1f, bush.color.a, 3);

		// Without smooth transition the renderer is switched off and on instead of fading.
		bush.GetComponent<OcclussionSprite>().smoothTransition = false;
		Place(-1.5f, 0.5f);
		Frames(2);
		Assert.False(bush.enabled);
		Place(2f, 0.5f);
		Frames(2);
		Assert.True(bush.enabled);
	}

	[Fact]
	public void CrystalsSnapToTheGridAndSpin()
	{
		Play("W01L01");
		// After 59 frames the crystal sits on (5.5, 3) and has turned 90 degrees around z.
		Frames(59);
		Transform crystal = GameObject.Find("Crystal").transform;
		Assert.Equal(new Vector3(5.5f, 3f, 0f), crystal.position);
		Assert.Equal(90f, crystal.eulerAngles.z, 1);
	}
}
