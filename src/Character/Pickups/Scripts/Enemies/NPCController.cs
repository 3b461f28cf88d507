/*
 * Patrols an NPC back and forth. Each physics step it moves in the current direction, then
 * reverses when a ground layer occupies the point one unit ahead, or is missing one unit ahead and
 * one unit below, so it turns at walls and at ledges. The sprite is flipped whenever the direction
 * and facing disagree.
 */
using UnityEngine;

[AddComponentMenu("Pixel Wizard/NPCs/NPC Controller")]
public class NPCController : EnemyController
{
	private bool m_facingRight = true;
    public LayerMask groundLayers;

	private float m_horizontal = 1.0f;

	void FixedUpdate()
	{
		Move(m_horizontal, maxSpeed);

        if (Physics2D.OverlapPoint(new Vector2(transform.position.x + m_horizontal, transform.position.y), (int)groundLayers) ||
            !Physics2D.OverlapPoint(new Vector2(transform.position.x + m_horizontal, transform.position.y - 1), (int)groundLayers))
		{
			// Example: moving right from x = 3, it probes (4, y) for a wall and (4, y - 1) for
			// floor.
			m_horizontal *= -1;
		}

		if (m_horizontal > 0 && !m_facingRight)
		{
			m_facingRight = !m_facingRight;
			Flip();
		}
		else if (m_horizontal < 0 && m_facingRight)
		{
			m_facingRight = !m_facingRight;
			Flip();
		}
	}

    void OnDrawGizmos()
    {
        Gizmos.color = Color.red;
        Gizmos.DrawWireSphere(new Vector2(transform.position.x + (renderer.bounds.extents.x * m_horizontal), transform.position.y), 0.1f);
        Gizmos.color = Color.blue;
        Gizmos.DrawWireSphere(new Vector2(transform.position.x + (renderer.bounds.size.x * m_horizontal), transform.position.y - 1f), 0.1f);
    }
}
