using UnityEngine;

/*! \brief Base of the enemies: moves, turns and takes damage */
public class EnemyController : WizardBehaviour
{
	public float maxSpeed;
	public int health = 1;

	/*! \brief Set the horizontal velocity */
	public void Move(float horizontal, float speed)
	{
		rigidbody2D.velocity = new Vector2(horizontal * speed, rigidbody2D.velocity.y);
	}

	/*! \brief Turn the sprite around */
	protected void Flip()
	{
		Vector3 theScale = transform.localScale;
		theScale.x *= -1;
		transform.localScale = theScale;
	}

	/*! \brief Lose health, die at 0 */
	public void ApplyDamage(int damage)
	{
		health -= damage;
		if (health <= 0)
		{
			Destroy(gameObject);
		}
	}
}
