using System.Collections.Generic;
using UnityEngine;

public static class PixelData
{
	public const string playerTag = "Player";
	public const string enemyTag = "Enemy";

	// Public, static variables are saved across each scene. They can be accessed by any script. 
	// These static variables make it easier to synchronize each value between each level.
	public static int wizardHealth;		// How much health the wizard has.
	public static int deaths;			// How many times the wizard has died.
    public static int coins;            // How many coins the wizard has obtained.

    /// <summary>
    /// Indexed by level ID, 0 to totalLevels - 1. Filled only by LoadData.
    /// </summary>
    public static int[] unlockedLevels; // What levels are open, or enabled.

    public static bool paused;			// Are we paused?
	public static bool muteAudio;
	public static bool sessionStarted;

    public static bool hasPlayed;       // False if this is our first time playing.

	public static int selectedWizard;	// The wizard that is selected for the town/level select.

    public static int totalLevels = 48;

	// Overwrite values with last saved.
	public static void LoadData()
	{
		// Any nonzero stored value reads as true.
		hasPlayed = PlayerPrefs.GetInt("HasPlayed", 0) == 0 ? false : true;
		muteAudio   = PlayerPrefs.GetInt("MuteAudio", 0) == 0 ? false : true;

		selectedWizard = PlayerPrefs.GetInt("SelectedWizard", 0);

		deaths = PlayerPrefs.GetInt("Deaths", 0);
		coins  = PlayerPrefs.GetInt("Coins" , 0);

		unlockedLevels = new int[totalLevels];
		for (int i = 0; i < totalLevels; i++)
		{
			unlockedLevels[i] = PlayerPrefs.GetInt("UnlockedLevel_" + i, 0);
		}

	}
	
	/// <summary>
	/// Writes only these four values. Level and wizard unlocks are written by their own methods.
	/// </summary>
	public static void Save()
	{
		PlayerPrefs.SetInt("Deaths", deaths);
        PlayerPrefs.SetInt("Coins" , coins);
		PlayerPrefs.SetInt("MuteAudio", (muteAudio == false ? 0 : 1));
		PlayerPrefs.SetInt("SelectedWizard", selectedWizard);
	}

	public static void SetWizard(int wizardIndex)
	{
		selectedWizard = wizardIndex;
		PlayerPrefs.SetInt("SelectedWizard", selectedWizard);
	}

	public static List<bool> LoadWizards()
	{
		List<bool> wizards = new List<bool>();
		// Fixed at eight wizards, matching WizardSpawner's 0–7 range.
		for (int i = 0; i < 8; i++)
		{
			wizards.Add(PlayerPrefs.GetInt("UnlockedWizard_" + i, 0) == 0 ? false : true);
		}

		return wizards;
	}

	/// <summary>
	/// Adds a new entry so the game knows to initialize everything.
	/// </summary>
	public static void NewGame()
	{
		PlayerPrefs.SetInt("HasPlayed", 1);
	}

	public static void SaveWizards(List<bool> wizards)
	{
		for (int i = 0; i < wizards.Count; i++)
		{
			PlayerPrefs.SetInt("UnlockedWizard_" + i, wizards[i] == false ? 0 : 1);
		}
	}

	/// <summary>
	/// Writes straight to PlayerPrefs. unlockedLevels stays stale until LoadData runs again.
	/// </summary>
	public static void UnlockLevel(int levelID)
	{
		PlayerPrefs.SetInt("UnlockedLevel_" + levelID, 1);
	}

	public static void Setup()
	{
		// Clears every PlayerPrefs key, including wizard unlocks, the shop-modal flag and any
		// saved positions.
		PlayerPrefs.DeleteAll();
		PlayerPrefs.SetInt("HasPlayed", 0);
		PlayerPrefs.SetInt("Deaths", 0);
        PlayerPrefs.SetInt("Coins" , 0);
		for (int i = 0; i < totalLevels; i++)
		{
			PlayerPrefs.SetInt("UnlockedLevel_" + i, 0);
		}

		// First level is open. This is so the player can get a feel for controlling the wizard.
		PlayerPrefs.SetInt("UnlockedLevel_1", 1);

		// Sets this so that we can test the last portion of levels.
		PlayerPrefs.SetInt("UnlockedLevel_42", 1);
		PlayerPrefs.SetInt("UnlockedLevel_43", 1);
		PlayerPrefs.SetInt("UnlockedLevel_44", 1);
		PlayerPrefs.SetInt("UnlockedLevel_45", 1);
		PlayerPrefs.SetInt("UnlockedLevel_46", 1);

		// Red wizard is open.
		PlayerPrefs.SetInt("UnlockedWizard_0", 1);
    }
}
