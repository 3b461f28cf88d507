using UnityEngine;

/*! \brief Follows the wizard, or a point of interest while one is set */
public class CameraController : WizardBehaviour
{
	public static CameraController Instance;

	private Transform m_target;

	void Awake()
	{
		Instance = this;
	}

	void LateUpdate()
	{
		Transform target = m_target != null ? m_target : WizardController.instance.transform;
		transform.position = new Vector3(target.position.x, target.position.y, transform.position.z);
	}

	public void SetTarget(Transform target)
	{
		m_target = target;
	}

	public void ResetTarget()
	{
		m_target = null;
	}
}
