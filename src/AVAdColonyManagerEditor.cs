/*
 * Fakes ads: every zone reports available, and ShowVideo completes on its own.
 */
using System.Collections;
using UnityEngine;

public class AVAdColonyManagerEditor : AVAdColonyManager
{
	public override void OnStart()
	{
	}

	public override void ShowVideo(int zoneIndex)
	{
		base.StartCoroutine(this.VideoCompleted());
	}

	private IEnumerator VideoCompleted()
	{
		// Completion fires at frame end, after the caller, with a fixed zone regardless of index.
		yield return new WaitForEndOfFrame();
		this.VideoComplete("Resurrection");
		yield break;
	}

	public override bool VideoAvailable(int zoneIndex)
	{
		return true;
	}
}
