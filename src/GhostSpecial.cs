/*
 * Triggering the special starts playback of the assigned particle system.
 */
using UnityEngine;

public class GhostSpecial : CarSpecial {

	public ParticleSystem particles;

	public override void TriggerSpecial()
	{
		particles.Play();
	}
}
