/*
 * Spawns the selected wizard when the scene loads and publishes itself through the static
 * instance. Awake copies the saved choice from PixelData, instantiates that prefab at a Checkpoint
 * child created on demand, strips the clone suffix from its name, and moves it to a position saved
 * under the scene's name if one is stored. Start resets the time scale and logs the scene name to
 * analytics when a tracker is assigned.
 */
using System.Collections.Generic;
using UnityEngine;

public class WizardSpawner : WizardBehaviour {

    public static WizardSpawner instance;

    public GoogleAnalyticsV3 googleAnalytics;

    [Range(0, 7)]
    public int selectedWizard;      // The eight available wizards.

    public List<GameObject> wizardPrefabs = new List<GameObject>();

    /// <summary>
    /// Created lazily as a child at the spawner's own origin; Checkpoint triggers later move the
    /// object that GameObject.Find returns for that name.
    /// </summary>
    GameObject m_checkPoint
    {
        get
        {
            if (m_checkPointRef == null)
            {
                m_checkPointRef = new GameObject("Checkpoint");
                m_checkPointRef.transform.parent = this.transform;
                m_checkPointRef.transform.localPosition = Vector3.zero;
            }

            return m_checkPointRef;
        }
    }

    private GameObject m_spawnedWizard;

    private GameObject m_checkPointRef;

    void Awake()
    {
        instance = this;

        selectedWizard = PixelData.selectedWizard;

        // The saved choice must index into wizardPrefabs, whose inspector range is 0 to 7.
        m_spawnedWizard = (GameObject)Instantiate(wizardPrefabs[selectedWizard], m_checkPoint.transform.position, Quaternion.identity);
        m_spawnedWizard.name = m_spawnedWizard.name.Replace("(Clone)", string.Empty); // Get rid of the "Clone" suffix when instantiating the gameobject.

        // A stored Vector3.zero counts as no saved position, so a wizard saved exactly at the
        // origin spawns at the checkpoint instead.
        if (PlayerPrefsPro.GetVector3(Application.loadedLevelName) != Vector3.zero)
        {
            m_spawnedWizard.transform.position = PlayerPrefsPro.GetVector3(Application.loadedLevelName);
        }
    }

    void Start()
    {
        Time.timeScale = 1.0f;
        if (googleAnalytics != null)
        {
            googleAnalytics.LogScreen(Application.loadedLevelName);

            Debug.Log("Sent Log To Google Analytics: " + Application.loadedLevelName);
        }
    }
}
