// Stand-in for UnityEngine: Behaviour (a component that can be enabled; MonoBehaviours get OnEnable/OnDisable).
namespace UnityEngine
{
    public class Behaviour : Component
    {
        internal bool en = true;
        public bool enabled
        {
            get => en;
            set
            {
                if (en == value) return;
                en = value;
                if (this is MonoBehaviour b && b.awoken) { if (value) Engine.TurnOn(b); else Engine.TurnOff(b); }
            }
        }
    }
}
