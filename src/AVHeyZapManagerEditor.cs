/*
 * Simulates a rewarded video that is always available and completes without playing anything.
 */
using UnityEngine;
using System.Collections;

public class AVHeyZapManagerEditor : AVHeyZapManager
{
	//############### MONO

	public override void OnStart ()
	{

	}

	public override void ShowVideo (string zoneIndex)
	{
		StartCoroutine (VideoCompleted (zoneIndex));
	}

	IEnumerator VideoCompleted (string zoneIndex)
	{
		// Waiting for the end of the frame makes completion arrive after ShowVideo returns. This
		// class never sets m_lastZone, so OnVideoWatched gets whatever it already holds.
		yield return new WaitForEndOfFrame ();

		VideoComplete (zoneIndex);
	}

	public override bool VideoAvailable ()
	{
		return true;
	}
}
