using UnityEngine;

/*! \brief Base of the game's scripts: adds the cached animator shortcut that Unity 4 lacks */
public class WizardBehaviour : MonoBehaviour
{
	private Animator m_animator;

	public Animator animator
	{
		get
		{
			if (m_animator == null)
			{
				m_animator = GetComponent<Animator>();
			}
			return m_animator;
		}
	}
}
