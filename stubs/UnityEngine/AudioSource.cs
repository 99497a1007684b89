// Stand-in for UnityEngine: AudioSource (generated skeleton).
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public sealed class AudioSource : Behaviour
    {
        public AudioClip clip { get; set; }
        public bool loop { get; set; }
        public float volume { get; set; }
        public void Play() { throw new System.NotImplementedException(); }
        public void PlayOneShot(AudioClip clip, float volumeScale) { throw new System.NotImplementedException(); }
    }
}
