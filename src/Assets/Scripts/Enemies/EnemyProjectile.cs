/*
 * Enemy shot sent rightward at speed; each collision counts a bounce and damages the player on
 * contact, and a non-bouncer is destroyed on its first hit.
 */
using UnityEngine;

public class EnemyProjectile : WizardBehaviour
{
	public bool bouncer;
	public int bounces;
	public int bounceLimit;

	public float speed = 10;

	// Use this for initialization
	void Start () 
	{
		rigidbody2D.velocity = new Vector2( speed, 0 );
	}

	void OnCollisionEnter2D( Collision2D coll ) {
		bounces++;
		if ( !bouncer ){
			if ( coll.gameObject.CompareTag("Player" ) )
			{
				coll.gameObject.GetComponent<WizardLife>().ApplyDamage();
			}
			Destroy(gameObject);
		} else {
			if ( coll.gameObject.CompareTag("Player" ) )
			{
				coll.gameObject.GetComponent<WizardLife>().ApplyDamage();
				Destroy(gameObject);
			}
			// With bounceLimit 2, the third collision destroys it.
			if ( bounces > bounceLimit ){
				Destroy (gameObject);
			}
		}	
	}
}
