/*
 * Places the old man at the checkpoint and dialogue key matching the furthest saved milestone.
 * Awake checks the milestones in order and, for each flag stored as 1, moves to Checkpoints[i+1]
 * and sets keys[i+1]; the last match wins, so with the first and third flags set he ends at
 * Checkpoints[3] with OldManBegins_4.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class OldManController : WizardBehaviour
{
    public DialogueStarter DialogueStarter;
    public List<Transform> Checkpoints = new List<Transform>();

    private String[] levels = new []
    {
        "UnlockedLevel_11",
        "UnlockedLevel_21",
        "UnlockedLevel_31",
        "UnlockedLevel_40",
        "BeatFinalBoss"
    };
    private String[] keys = new []
    {
        "OldManBegins_1",
        "OldManBegins_2",
        "OldManBegins_3",
        "OldManBegins_4",
        "OldManBegins_5",
        "OldManBegins_6"
    };


    void Awake()
    {
        Debug.Log(PlayerPrefs.GetInt("UnlockedLevel_11"));
        // Offsetting by one leaves slot 0 for the state before any milestone, so Checkpoints needs
        // six entries to cover all five flags.
        for (int i = 0; i < levels.Length; i++)
        {
            if (PlayerPrefs.GetInt(levels[i]) == 1)
            {
                transform.position = Checkpoints[i + 1].position;
                DialogueStarter.Key = keys[i + 1];
            }
        }
    }

    void Update()
    {
    }
}
