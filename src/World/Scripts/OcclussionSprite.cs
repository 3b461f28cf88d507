/*
 * Hides the sprite while the player stands inside its trigger and shows it again when they leave,
 * either by toggling the renderer or, with smoothTransition, by fading the alpha over
 * transitionTime seconds.
 */
using System.Collections;
using UnityEngine;

[AddComponentMenu("Pixel Wizard/World/Occlusion Sprite")]
[RequireComponent(typeof(Collider2D))]
public class OcclussionSprite : WizardBehaviour
{
	public bool smoothTransition = true;
	public float transitionTime = 1.0f;

	private SpriteRenderer m_spriteRenderer;
	private bool m_isOccluding;

	public SpriteRenderer spriteRenderer
	{
		get
		{
			if (!m_spriteRenderer)
			{
				m_spriteRenderer = GetComponent<SpriteRenderer>();
			}
			return m_spriteRenderer;
		}
		set
		{
			m_spriteRenderer = value;
		}
	}

	void Awake()
	{
		collider2D.isTrigger = true;
	}

	void OnTriggerEnter2D(Collider2D coll)
	{
		if (coll.gameObject.CompareTag("Player"))
		{
			// Entering gives a target alpha of 0, or disables the renderer; leaving gives 1, or
			// enables it.
			Occlude(false);
		}
	}

	void OnTriggerExit2D(Collider2D coll)
	{
		if (coll.gameObject.CompareTag("Player"))
		{
			Occlude(true);
		}
	}

	void Occlude(bool status)
	{
		if (smoothTransition)
		{
			if (m_isOccluding)
			{
				StopCoroutine("LerpOcclusion");
			}

			StartCoroutine(LerpOcclusion(status ? 1.0f : 0.0f));
		}
		else
		{
			spriteRenderer.enabled = status;
		}
	}

	IEnumerator LerpOcclusion(float target)
	{
		m_isOccluding = true;

		// The fade starts from the current alpha, so a reversal mid-fade continues from there;
		// from 0.4 to 1 with transitionTime 1, alpha is 0.7 after half a second.
		float alpha = spriteRenderer.color.a;
		Color color = spriteRenderer.color;

		float t = 0.0f;
		while (t < 1.0f)
		{
			color.a = Mathf.Lerp(alpha, target, t);
			spriteRenderer.color = color;

			yield return null;

			// t grows after the yield, so the first frame sets the starting alpha.
			t += Time.deltaTime / transitionTime;
		}

		m_isOccluding = false;
	}
}
