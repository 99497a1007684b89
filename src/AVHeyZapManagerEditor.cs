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

	public override void ShowVideo (string videoZone)
	{
		StartCoroutine (VideoCompleted (videoZone));
	}

	IEnumerator VideoCompleted (string videoZone)
	{
		// Waiting for the end of the frame makes completion arrive after ShowVideo returns. This
		// class never sets m_lastZone, so OnVideoWatched gets whatever it already holds.
		yield return new WaitForEndOfFrame ();

		VideoComplete (videoZone);
	}

	public override bool VideoAvailable ()
	{
		return true;
	}
}
