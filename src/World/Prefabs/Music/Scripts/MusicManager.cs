/*
 * Plays a playlist that survives scene loads: Start makes the object persistent, stores the
 * source's volume and starts the first track. Update mutes or restores that volume from the shared
 * mute flag and moves to the next track once the length of the last started track has passed.
 */
using System.Collections.Generic;
using UnityEngine;

public class MusicManager : MonoBehaviour
{
    public List<AudioClip> tracks = new List<AudioClip>();

    private AudioSource m_audioSource;
    private int m_index = 0;
    private float m_startTime;
	
    public AudioSource audioSource
    {
        get
        {
            if (m_audioSource == null)
            {
                m_audioSource = GetComponent<AudioSource>();
            }
            return m_audioSource;
        }
    }

    void Start ()
    {
        DontDestroyOnLoad(gameObject);

        m_initVolume = audioSource.volume;

        Play();
    }

    /// <summary>
    /// Default used until Start replaces it with the source's own volume.
    /// </summary>
    private float m_initVolume = 0.6f;

    void Update()
    {
        if (PixelData.muteAudio)
            audioSource.volume = 0;
        else
            audioSource.volume = m_initVolume;

        if (!audioSource.isPlaying)
            audioSource.Play();

        // Play advances m_index right after starting a clip, so (m_index + Count - 1) % Count is
        // the playing track; with 3 tracks and m_index 0 it reads track 2. Real time ignores the
        // time scale.
        if (Time.realtimeSinceStartup >= m_startTime + tracks[(m_index + tracks.Count - 1) % tracks.Count].length)
            Play();
    }
    
    void Play()
    {
        audioSource.clip = tracks[m_index];
        audioSource.Play();

        m_startTime = Time.realtimeSinceStartup;

        m_index = ++m_index % tracks.Count;
    }
}
