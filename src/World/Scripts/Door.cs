/*
 * A door the player can open to load another scene. Awake locks it when the saved flag for levelID
 * is 0 and shows or hides the DoorLock child to match. Entering or leaving the trigger sets
 * WizardController's m_closestDoor, which UIController reads to show the door button. Open saves
 * progress, unlocks the next level at an exit, stores the wizard's position in hub scenes and
 * loads levelID.
 */
using UnityEngine;

[RequireComponent(typeof(Collider2D))]
public class Door : WizardBehaviour
{
	private Transform m_doorLock;

	public bool locked = false;
	public bool levelExit;
	public int levelID;

	public void Awake()
	{
		// This only ever locks, so a door set locked in the inspector stays locked even when its
		// level flag is 1.
		if (PlayerPrefs.GetInt("UnlockedLevel_" + levelID, 0) == 0)
		{
			locked = true;
		}

		m_doorLock = transform.FindChild("DoorLock");
		if (!m_doorLock)
		{
			// Without a DoorLock child the lock sprite is not touched.
			return;
		}

		if (locked)
		{
			m_doorLock.gameObject.SetActive(true);
		}
		else
		{
			m_doorLock.gameObject.SetActive(false);
		}
	}

	public void SetLock(bool isLocked)
	{
		locked = isLocked;
	}

	public void RemoveLockSprite()
	{
		m_doorLock.gameObject.SetActive(false);
	}

	void OnTriggerEnter2D(Collider2D coll)
	{
		if (coll.gameObject.CompareTag("Player"))
		{
			WizardController.instance.m_closestDoor = this;
		}
	}

	void OnTriggerExit2D(Collider2D coll)
	{
		if (coll.gameObject.CompareTag("Player"))
		{
			WizardController.instance.m_closestDoor = null;
		}
	}

	public void Open()
	{
		if (!locked)
		{
			PixelData.Save();

			if (levelExit)
			{
				// The unlocked level is the build index after the current scene, not levelID.
				PixelData.UnlockLevel(Application.loadedLevel + 1);
			}

			// Save the position if we are at the town/level select. As we don't
			// save the position in the checkpoint object.
			if (Application.loadedLevelName.Contains("LevelSelect") ||
			    Application.loadedLevelName.Contains("Town"))
			{
				PlayerPrefsPro.SetVector3(Application.loadedLevelName, WizardController.instance.transform.position);
			}

			Application.LoadLevel(levelID);
		}
	}
}
