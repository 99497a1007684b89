/*
 * Triggering the special starts a new trail on every assigned emitter, passing 1000 and 0.
 */
using UnityEngine;

public class IceCreamSpecial : CarSpecial {

	public TrailEmitter[] trails;

	public override void TriggerSpecial()
	{
		for(int i = 0; i < trails.Length; i++)
		{
			trails[i].NewTrail(1000, 0);
		}
	}
 
}
