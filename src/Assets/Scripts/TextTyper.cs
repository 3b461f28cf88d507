/*
 * Types text into the attached UILabel one letter at a time, starting two seconds after Start
 * through an Invoke of Play. Each frame Update adds the next letter once the accumulated time
 * reaches 1/lettersPerSecond, then resets the timer, and it stops when every letter has been
 * appended.
 */
using UnityEngine;

[RequireComponent(typeof(UILabel))]
public class TextTyper : WizardBehaviour
{
    public int lettersPerSecond;

    [Multiline]
    public string text;

    private bool m_isPlaying;
    private float m_cachedTime;
    private int m_cachedLetter;

    private UILabel m_label;

    public UILabel label
    {
        get
        {
            if (!m_label)
            {
                m_label = GetComponent<UILabel>();
            }
            return m_label;
        }
        set
        {
            m_label = value;
        }
    }

    void Start()
    {
        Invoke("Play", 2.0f);
    }
	
    void Update()
    {
        if (m_isPlaying)
        {
            // Example: at 10 letters per second the threshold is 0.1 seconds; with
            // lettersPerSecond at zero the float division gives infinity, so no letter is ever
            // added.
            if (m_cachedTime >= 1.0f / lettersPerSecond)
            {
                label.text += text[m_cachedLetter];
                m_cachedLetter++;
                m_cachedTime = 0.0f;
            }

            m_cachedTime += Time.deltaTime;

            if (m_cachedLetter == text.Length)
            {
                Stop();
            }
        }
    }

    void Play()
    {
        m_isPlaying = true;
    }

    void Stop()
    {
        m_isPlaying = false;
    }
}
