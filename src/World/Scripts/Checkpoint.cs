/*
 * Marks a respawn point: when the player enters its trigger it fires the Activated animation
 * trigger, moves the object named Checkpoint to its own position and starts its child particle
 * effect, which stops when the player leaves.
 */
using UnityEngine;

[AddComponentMenu("Pixel Wizard/World/Checkpoint")]
[RequireComponent(typeof(BoxCollider2D), typeof(Animator))]
public class Checkpoint : WizardBehaviour
{
	private Animator m_animatorController;
	private int m_animatorTriggerHash;

	private ParticleSystem m_particleEffect;

	void Start()
	{
		m_particleEffect = this.GetComponentInChildren<ParticleSystem>();

		m_animatorController = GetComponent<Animator>();
		// The trigger name is hashed once in Start instead of on every hit.
		m_animatorTriggerHash = Animator.StringToHash("Activated");
	}

	void OnTriggerEnter2D(Collider2D other)
	{
		if (other.gameObject.CompareTag("Player"))
		{
			m_animatorController.SetTrigger(m_animatorTriggerHash);
			GameObject.Find("Checkpoint").transform.position = transform.position;
			m_particleEffect.Play();
		}
	}

	void OnTriggerExit2D(Collider2D other)
	{
		if (other.gameObject.CompareTag("Player"))
		{
			m_particleEffect.Stop();
		}
	}
}
