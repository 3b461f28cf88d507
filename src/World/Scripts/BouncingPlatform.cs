/*
 * Makes the wizard jump whenever the player physically collides with this platform.
 */
using UnityEngine;

[AddComponentMenu("Pixel Wizard/World/Bouncing Platform")]
[RequireComponent(typeof(Collider2D))]
public class BouncingPlatform : WizardBehaviour
{
	void OnCollisionEnter2D(Collision2D coll)
	{
		if (coll.gameObject.CompareTag("Player"))
		{
			WizardController.instance.Jump();
		}
	}
}
