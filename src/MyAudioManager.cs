/*
 * Plays one-shot sound effects through a shared source and can silence every sound under a game
 * root at once. MuteAllGameSounds disables each source whose object lacks a DontMute component and
 * remembers only those that were on, so UnMuteAllGameSounds restores exactly that set. The muted
 * flag also blocks the Play methods unless overrideMute is passed.
 */
using UnityEngine;
using System.Collections.Generic;

public class MyAudioManager : MonoBehaviour {

    private static MyAudioManager m_Instance;
    public GameObject gameRoot;
    public AudioClip[] carBumps;
    public AudioClip clickNeg;
    public AudioClip clickPos;
    public AudioClip containerOpen;
    public AudioClip countdown;
    public AudioClip countdownGo;
    public AudioClip flagDrop;
    public AudioClip flagPickup;
    public AudioClip respawn;
    public AudioClip water;
    public AudioClip coinShower;
    public AudioClip boxOpen;
    public AudioClip containerClick;
    public AudioClip playerJoined;
    public AudioClip playerLeft;
    public AudioClip joinedRoom;
    public AudioClip victory;
    [SerializeField]
    private AudioSource audioSource;
    [SerializeField]
    private bool muted = true;


    List<AudioSource> mutedSources = new List<AudioSource>();

    public static MyAudioManager Instance
    {
        get
        {
            
            return m_Instance;
        }
    }

    public void MuteAllGameSounds()
    {
        // Without the include-inactive argument, sources on inactive objects are skipped and left
        // as they are.
        AudioSource[] audioSources = gameRoot.GetComponentsInChildren<AudioSource>();
        for(int i = 0; i < audioSources.Length; i++)
        {
            if (audioSources[i].gameObject.GetComponent<DontMute>() == null)
            {
                // Sources that are already disabled are not recorded. A second mute call therefore
                // adds no duplicates, and unmute does not switch on sources that were off
                // beforehand.
                if (audioSources[i].enabled)
                {
                    mutedSources.Add(audioSources[i]);
                }
                audioSources[i].enabled = false;
            }
        }
        muted = true;
    }

    public void UnMuteAllGameSounds()
    {
        for (int i = 0; i < mutedSources.Count; i++)
        {
            mutedSources[i].enabled = true;
        }
        mutedSources.Clear();
        muted = false;
    }

    void Start()
    {
        audioSource = GetComponent<AudioSource>();
        m_Instance = this;
    }


    public void PlaySound(AudioClip clip, bool overrideMute = false, float volume = 1)
    {
        if (!muted || overrideMute)
        {
            audioSource.PlayOneShot(clip,volume);
        }
    }

    public void PlaySound(AudioClip clip, AudioSource source, bool overrideMute = false, float volume = 1)
    {
        if (!muted || overrideMute)
        {
            source.PlayOneShot(clip,volume);
        }
    }

    public void PlayRandomClip(AudioClip[] clips, AudioSource source, bool overrideMute = false, float volume = 1)
    {
        if (!muted || overrideMute)
        {
            // Integer Range excludes the upper bound, so any index from 0 to Length - 1 can be
            // picked; clips needs at least one entry.
            source.PlayOneShot(clips[Random.Range(0,clips.Length)],volume);
        }
    }
}
