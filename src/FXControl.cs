/*
 * Reports whether this object's particle system is no longer alive, fetching the component itself
 * if IsFinished runs before Start.
 */
using UnityEngine;

public class FXControl : MonoBehaviour {

    protected ParticleSystem particle;

    void Start()
    {
        particle = GetComponent<ParticleSystem>();
    }

    public virtual bool IsFinished()
    {
        if(particle == null)
        {
            particle = GetComponent<ParticleSystem>();
        }
        return !particle.IsAlive();
    }
}
