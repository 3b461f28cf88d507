/*
 * Pooled player shot: each activation sets its velocity from the wizard's facing, pause freezes it
 * and resume restores that velocity, and a hit deactivates it for reuse instead of destroying it.
 */
using UnityEngine;

[RequireComponent(typeof(Rigidbody2D), typeof(BoxCollider2D), typeof(Animator))]
[AddComponentMenu("Pixel Wizard/Weapons/Projectile")]
public class Projectile : WizardBehaviour 
{
	
	public float speed = 10;
	public int damage = 1;

	private Vector2 m_speed;
	private bool m_wasPaused;

	public GameObject onHitParticles;
	
	void OnCollisionEnter2D( Collision2D coll ) 
	{
		// A shield absorbs the shot: no damage and no particles.
		if ( coll.gameObject.CompareTag("Shield") )
		{
			gameObject.SetActive(false);
			return;
		}	
		
		if ( coll.gameObject.CompareTag("Enemy" ) )
		{
			coll.gameObject.GetComponent<EnemyController>().ApplyDamage(damage);
		}

		//Particles effect on collision
		if ( onHitParticles != null ) 
		{
			GameObject particles = (GameObject) Instantiate(onHitParticles, transform.position, Quaternion.identity);
			
			// The particle object is removed after its system's duration.
			Destroy(particles, particles.GetComponent<ParticleSystem>().duration);
		}
		gameObject.SetActive(false);
	}

	void Update()
	{
		if (PixelData.paused)
		{
			rigidbody2D.velocity = Vector2.zero; //Stop the projectile!
			m_wasPaused = true;
		}
		else if (m_wasPaused)
		{
			rigidbody2D.velocity = m_speed;
			m_wasPaused = false;
		}
	}
	
	void OnEnable()
	{
		
		// Speed is reset to 10 on each reuse and then signed, so facing left gives a velocity of
		// (-10, 0).
		speed = 10f;
		speed *= WizardController.instance.m_facingRight ? 1 : -1; 
		
		rigidbody2D.velocity = new Vector2(speed, 0f);
		m_speed = rigidbody2D.velocity;						
	}

	public static bool operator !(Projectile a)
	{
		if ( a == null ){ return false; }
		return true;
	}
}
