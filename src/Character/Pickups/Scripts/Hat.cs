/*
 * When collected, it bursts into amountOfCoins coin copies spawned one unit above it, each given a
 * random velocity of up to m_coinForce on each axis, then destroys itself.
 */
using UnityEngine;

public class Hat : Pickup
{
	public int amountOfCoins;
	public GameObject coinPrefab;

	private float m_coinForce = 5.0f;

	public override void Collect()
	{
		for (int i = 0; i < amountOfCoins; i++)
		{
			GameObject instance = (GameObject)Instantiate(coinPrefab, transform.position + Vector3.up, Quaternion.identity);
			instance.rigidbody2D.velocity = new Vector2(Random.Range(-m_coinForce, m_coinForce), Random.Range(-m_coinForce, m_coinForce));
		}
		
		Destroy(gameObject);
	}
}
