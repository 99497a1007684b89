// Stand-in for UnityEngine: Animator (keeps the played state; normalized time runs with scaled time over stateLength seconds).
namespace UnityEngine
{
    public class Animator : Behaviour
    {
        public float stateLength = 1;
        string state = "";
        float startTime;

        public void Play(string stateName) { state = stateName; startTime = Time.time; }
        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex) =>
            new AnimatorStateInfo(state, (Time.time - startTime) / stateLength);
    }
}
