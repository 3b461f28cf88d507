/*
 * A pickup that becomes collectable after an optional delay by turning its collider into a
 * trigger. Collecting it adds one to the shared coin count, spawns a particle burst destroyed
 * after its duration, plays the shared coin sound unless audio is muted, and removes the coin.
 */
using UnityEngine;

public class Coin : Pickup
{
	[Range(0.0f, 1.0f)]
	public float activationDelay;

	public GameObject particlesPrefab;
	public GameObject coinSound;

	void Start()
	{
		if (activationDelay > 0.0f)
		{
			Invoke("ActivateTrigger", activationDelay);
		}
		else
		{
			ActivateTrigger();
		}
		// The inspector value is replaced here by the scene object named CoinSound.
		coinSound = GameObject.Find("CoinSound");
	}

	/// <summary>
	/// Collects this coin by removing it from the scene.
	/// </summary>
	public override void Collect()
	{
		PixelData.coins++;

		GameObject particlesAnimObject = (GameObject)Instantiate(particlesPrefab, transform.position, Quaternion.identity);
		Destroy(particlesAnimObject, particlesAnimObject.GetComponent<ParticleSystem>().duration);
		if (!PixelData.muteAudio)
		{
			coinSound.audio.Play();
		}

		Destroy(gameObject);
	}

	void ActivateTrigger()
	{
		collider2D.isTrigger = true;
	}
}
