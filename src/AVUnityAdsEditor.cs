/*
 * Unity Ads variant that always reports a video as available and calls VideoComplete one
 * end-of-frame after ShowVideo.
 */
using UnityEngine;
using System.Collections;

public class AVUnityAdsEditor : AVUnityAdsManager
{
	//############### MONO

	public override void OnStart ()
	{

	}

	public override void ShowVideo ()
	{
		StartCoroutine (VideoCompleted (string.Empty));
	}

	IEnumerator VideoCompleted (string videoZone)
	{
		yield return new WaitForEndOfFrame ();

		VideoComplete (videoZone);
	}

	public override bool VideoAvailable ()
	{
		return true;
	}
}
