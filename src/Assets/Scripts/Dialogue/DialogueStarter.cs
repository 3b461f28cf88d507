/*
 * Shows a dialogue while the player is inside this object's trigger, passing the inspector-set
 * Text and Key to the shared Dialogue instance, and hides it once the player leaves.
 */
using System;
using UnityEngine;

[RequireComponent(typeof(Collider2D))]
[AddComponentMenu("Pixel Wizard/Add Dialogue...")]
public class DialogueStarter : WizardBehaviour
{
    [Multiline]
    public string Text;
    /// <summary>
    /// OldManController overwrites this in its Awake, so the key sent to Dialogue can depend on
    /// saved progress.
    /// </summary>
    public String Key;

    // Use this for initialization
    void Start ()
    {
        
    }
    
    // Update is called once per frame
    void Update () 
    {
    }

    void OnTriggerEnter2D(Collider2D coll)
    {
        if (coll.gameObject.CompareTag("Player"))
        {
            Dialogue.Instance.Show(Text, Key);
        }
    }

    void OnTriggerExit2D(Collider2D coll)
    {
        if (coll.gameObject.CompareTag("Player"))
        {
            Dialogue.Instance.Hide();
        }
    }
}
