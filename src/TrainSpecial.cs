/*
 * Triggering the special starts playback of the assigned particle system.
 */
using UnityEngine;

public class TrainSpecial : CarSpecial {

	public ParticleSystem particles;

	public override void TriggerSpecial()
	{
		particles.Play();
	}


}
