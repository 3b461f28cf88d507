/*
 * Drives the wizard in the W01L01 and Town scenes through the shared GameTest helpers, asserting
 * on position, physics, animator parameters, audio, pooled objects and saved preferences. Each
 * test first loads or plays a level, then runs frames with named inputs held. The tests depend on
 * where W01L01 places its checkpoint, lava, trampoline, slime and walls. Fireball builds a
 * gravity-free enemy projectile that the world tests reuse.
 */
using UnityEngine;
using Xunit;

public class PlayerTests : GameTest
{
	/// <summary>
	/// One frame with the button, then one frame without it, so the impulse shows in the velocity;
	/// an upward speed above 6 counts as a jump and separates it from walking or falling.
	/// </summary>
	static bool Jumped(string button) { Frames(1, button); Frames(1); return Wizard.rigidbody2D.velocity.y > 6f; }

	[Fact]
	public void SpawnsTheSelectedWizardAtTheCheckpointOrTheSavedTownPlace()
	{
		// The selection has to be in PlayerPrefs before PixelData.LoadData reads it; index 2 is
		// expected to spawn GreenWizard.
		Load(0);
		PlayerPrefs.SetInt("SelectedWizard", 2);
		PixelData.LoadData();
		// Set to 0.5 so the final assertion shows that loading a level resets the time scale to 1.
		Time.timeScale = 0.5f;
		Load("W01L01");
		Engine.RunFrame();
		Assert.Equal("GreenWizard", Wizard.gameObject.name);
		Assert.Equal(GameObject.Find("Checkpoint").transform.position, Position);
		Assert.Contains("Analytics: screen W01L01", log.ToString());
		Assert.Equal(1f, Time.timeScale);

		// In Town a saved position overrides the checkpoint as the spawn point.
		PlayerPrefsPro.SetVector3("Town", new Vector3(5f, 0.5f, 0f));
		Load("Town");
		Assert.Equal(new Vector3(5f, 0.5f, 0f), Position);
	}

	[Fact]
	public void MovesWithTheButtonsTurnsAndStopsAtWalls()
	{
		Play("W01L01");
		Frames(31, "MoveRight");
		// After 31 frames of MoveRight the wizard has covered exactly 2.5 units, to three
		// decimals.
		Assert.Equal(2.5f, Position.x, 3);
		Assert.Equal(1f, Wizard.animator.GetFloat("Speed"));
		// Two idle frames let the wizard come to rest before the stop position is taken; ten more
		// must not move it.
		Frames(2);
		float stopped = Position.x;
		Frames(10);
		Assert.Equal(stopped, Position.x);
		Assert.Equal(0f, Wizard.animator.GetFloat("Speed"));

		Frames(11, "MoveLeft");
		Assert.True(Position.x < stopped - 0.8f);
		Assert.False(Wizard.m_facingRight);
		Assert.Equal(-1f, Wizard.transform.localScale.x);

		// Starting from x 28.5, sixty frames of MoveRight end at 29.75, so a wall stops the wizard
		// there.
		Place(28.5f, 0.5f);
		Frames(60, "MoveRight");
		Assert.Equal(29.75f, Position.x, 3);
	}

	[Fact]
	public void JumpsFromTheGroundTwiceAtMostAndBouncesOnTrampolines()
	{
		Play("W01L01");
		PixelData.muteAudio = true;
		Assert.True(Jumped("W"));
		Assert.False(GameObject.Find("Jump").audio.isPlaying);
		// Twenty frames later the wizard is airborne and a second jump is allowed, but a third is
		// refused.
		Frames(20);
		Assert.True(Jumped("Jump"));
		Frames(20);
		Assert.False(Jumped("Jump"));

		// A hundred and twenty frames give time to land, which allows jumping again.
		Frames(120);
		PixelData.muteAudio = false;
		Assert.True(Jumped("Jump"));
		Assert.True(GameObject.Find("Jump").audio.isPlaying);
		// With doubleJump cleared, only the jump from the ground works.
		Wizard.doubleJump = false;
		Frames(20);
		Assert.False(Jumped("Jump"));

		Frames(120);
		// Walking onto the trampoline at x 12 lifts the wizard above y 1 within 15 frames.
		Place(12f, 0.5f);
		Frames(15, "MoveRight");
		Assert.True(Position.y > 1f);
	}

	[Fact]
	public void ShootsPooledBoltsThatHurtEnemiesAndStopAtShields()
	{
		Play("W01L01");
		var slime = GameObject.Find("Slime").GetComponent<NPCController>();
		slime.transform.position = new Vector3(4f, 0.5f, 0f);
		Frames(1, "Attack");
		// The first pooled bolt is the one activated; it starts at x 0.5 and moves at 10 units a
		// second.
		GameObject bolt = PoolManager.pools["MagicBolt"].objects[0];
		Assert.True(bolt.activeSelf);
		Assert.Equal(0.5f, bolt.transform.position.x, 3);
		Assert.Equal(10f, bolt.rigidbody2D.velocity.x);
		Assert.True(GameObject.Find("Shoot").audio.isPlaying);

		// While paused the bolt's velocity is zeroed and Attack does not activate the next pooled
		// bolt.
		PixelData.paused = true;
		Frames(5);
		Assert.Equal(0f, bolt.rigidbody2D.velocity.x);
		Frames(1, "Attack");
		Assert.False(PoolManager.pools["MagicBolt"].objects[1].activeSelf);
		PixelData.paused = false;
		Frames(30);
		Assert.False(bolt.activeSelf);
		// One hit takes the slime's health to 1 and returns the bolt to the pool.
		Assert.Equal(1, slime.health);
		Frames(1, "Space");
		Frames(30);
		// Space also fires; the second hit destroys the slime, and Unity's bool conversion is
		// false for a destroyed object.
		Assert.False(slime);

		// A Shield-tagged collider at x -2 sits between the wizard and an Enemy at x -3, so the
		// bolt fired left must stop there and leave the target untouched.
		var shield = new GameObject("Barrier") { tag = "Shield" };
		shield.AddComponent<BoxCollider2D>();
		shield.transform.position = new Vector3(-2f, 0.5f, 0f);
		var target = new GameObject("Target") { tag = "Enemy" };
		target.AddComponent<BoxCollider2D>();
		target.AddComponent<EnemyController>().transform.position = new Vector3(-3f, 0.5f, 0f);
		Frames(2, "MoveLeft");
		Frames(1, "Attack");
		Frames(30);
		Assert.Equal(1, target.GetComponent<EnemyController>().health);
		Assert.False(PoolManager.pools["MagicBolt"].objects[2].activeSelf);
	}

	public static EnemyProjectile Fireball(float x, bool bouncer = false)
	{
		var ball = new GameObject("Fireball");
		ball.AddComponent<Rigidbody2D>().gravityScale = 0f;
		ball.AddComponent<BoxCollider2D>().size = new Vector2(0.25f, 0.25f);
		ball.transform.position = new Vector3(x, 0.5f, 0f);
		var projectile = ball.AddComponent<EnemyProjectile>();
		projectile.speed = -5f;
		projectile.bouncer = bouncer;
		return projectile;
	}

	[Fact]
	public void EnemyProjectilesHurtOncePerCooldownWithKnockBack()
	{
		Play("W01L01");
		var life = Wizard.GetComponent<WizardLife>();
		// A fireball at x 1 moving left hits the wizard: it is destroyed, health drops from 3 to
		// 2, and knock-back pushes x below 0.
		var first = Fireball(1f);
		Frames(10);
		Assert.False(first);
		Assert.Equal(2, life.health);
		Assert.True(Wizard.animator.GetBool("Hit"));
		Assert.True(GameObject.Find("Hurt").audio.isPlaying);
		Assert.True(Position.x < 0f);
		Assert.Equal("2", Label("Health").text);

		Place(0f, 0.5f);
		// A second hit within the cooldown is ignored; after 60 more frames a third one counts,
		// bringing health to 1.
		Fireball(1f);
		Frames(8);
		Assert.Equal(2, life.health);
		Frames(60);
		Place(0f, 0.5f);
		Fireball(1f);
		Frames(8);
		Assert.Equal(1, life.health);
	}

	[Fact]
	public void DiesInLavaAndRespawnsAtTheCheckpointWithADeathCounted()
	{
		Play("W01L01");
		// Lava at x 17 kills within two frames and slows time to 0.5 during the death.
		Place(17f, 0.5f);
		Frames(2);
		Assert.True(Wizard.dead);
		Assert.True(Wizard.animator.GetBool("Death"));
		Assert.Equal(0.5f, Time.timeScale);
		Assert.NotNull(GameObject.Find("Poof(Clone)"));
		Assert.Contains(new[] { "Laugh1", "Laugh2", "Laugh3" }, n => GameObject.Find(n).audio.isPlaying);
		float x = Position.x;
		// A dead wizard ignores movement and attack input.
		Frames(10, "MoveRight", "Attack");
		Assert.Equal(x, Position.x);
		Assert.False(PoolManager.pools["MagicBolt"].objects[0].activeSelf);

		// After 120 frames the wizard respawns at the checkpoint with full health, one death
		// saved, and normal time.
		Frames(120);
		Assert.False(Wizard.dead);
		Assert.Equal(GameObject.Find("Checkpoint").transform.position, Position);
		Assert.Equal(3, Wizard.GetComponent<WizardLife>().health);
		Assert.Equal(1, PlayerPrefs.GetInt("Deaths"));
		Assert.Equal(1f, Time.timeScale);
	}

	[Theory]
	[InlineData(20, 0, true)]
	[InlineData(21, 0, false)]
	[InlineData(15, 0, false)]
	[InlineData(20, 1, false)]
	public void DeathShowsAnAdOnEveryFifthDeathPastFifteenToUnpaidUsers(int deaths, int payingUser, bool shown)
	{
		Play("W01L01");
		PlayerPrefs.SetInt("payingUser", payingUser);
		PixelData.deaths = deaths;
		// Zero health kills the wizard on the next frame, which runs the ad check.
		Wizard.GetComponent<WizardLife>().health = 0;
		Frames(1);
		Assert.Equal(shown, log.ToString().Contains("interstitial shown at GameOver"));
		Assert.Equal(shown, PixelData.paused);
	}

	[Fact]
	public void CameraFollowsTheWizardUnlessAPointOfInterestHoldsIt()
	{
		Play("W01L01");
		Frames(20, "MoveRight");
		Transform camera = CameraController.Instance.transform;
		// The camera follows x and y and stays at z -10.
		Assert.Equal(new Vector3(Position.x, Position.y, -10f), camera.position);
		// Near x 21 a point of interest holds the camera at (23, 5); at x 18 it follows the wizard
		// again.
		Place(21f, 1.5f);
		Frames(2);
		Assert.Equal(new Vector3(23f, 5f, -10f), camera.position);
		Place(18f, 5f);
		Frames(2);
		Assert.Equal(Position.x, camera.position.x);
	}
}
