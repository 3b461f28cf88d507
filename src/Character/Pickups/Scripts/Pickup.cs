using UnityEngine;

[RequireComponent(typeof(Animator), typeof(Collider2D))]
public class Pickup : WizardBehaviour
{
    /// <summary>
    /// This method is invoked when the player collides against the pickup.
    /// </summary>
    public virtual void Collect()
    { }

    /// <summary>
    /// Calls Collect when the player enters. The base Collect does nothing, so subclasses supply
    /// the effect.
    /// </summary>
    void OnTriggerEnter2D(Collider2D coll)
	{
		if (coll.gameObject.CompareTag("Player"))
		{
			Collect();
		}
	}
}
