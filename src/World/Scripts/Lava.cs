/*
 * Kills the player on contact by setting its WizardLife health to zero, and destroys any object
 * tagged Enemy that enters the trigger.
 */
using UnityEngine;

[RequireComponent(typeof(BoxCollider2D), typeof(Animator))]
public class Lava : WizardBehaviour
{
	public int burnDamage = 1000;

	void OnTriggerEnter2D(Collider2D coll)
	{
		if (coll.gameObject.CompareTag("Player"))
		{
			coll.gameObject.GetComponent<WizardLife>().health = 0;
		}
		if (coll.gameObject.CompareTag("Enemy"))
		{
			Destroy(coll.gameObject);
		}
	}
}
