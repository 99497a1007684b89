// Stand-in for UnityEngine: ParticleSystem (alive for `duration` seconds of scaled time after Play).
namespace UnityEngine
{
    public sealed class ParticleSystem : Component
    {
        public float duration = 2;
        float playTime = float.NegativeInfinity;

        public bool isPlaying => IsAlive();
        public void Play() => playTime = Time.time;
        public bool IsAlive() => Time.time < playTime + duration;
    }
}
