// Stand-in for UnityEngine: AudioSource (holds what it was told to play; no sound).
namespace UnityEngine
{
    public sealed class AudioSource : Behaviour
    {
        public AudioClip clip { get; set; }
        public bool loop { get; set; }
        public float volume { get; set; } = 1;
        public bool isPlaying { get; private set; }
        public AudioClip lastOneShot { get; private set; }
        public int oneShots { get; private set; }

        public void Play() => isPlaying = true;
        public void PlayOneShot(AudioClip clip, float volumeScale) { lastOneShot = clip; oneShots++; }
    }
}
