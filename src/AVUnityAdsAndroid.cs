/*
 * Android Unity Ads variant that uses the fixed rewardedVideoZone for both showing and
 * availability checks. It stores that zone in m_lastZone before showing, so completion can report
 * it.
 */
using UnityEngine;

public class AVUnityAdsAndroid : AVUnityAdsManager
{
	//############### MONO

	public override void OnStart ()
	{
		AVAndroidInterface.UnityAds.SetUp ("YOUR_UNITYADS_GAME_ID");
	}

	public override void ShowVideo ()
	{
		m_lastZone = "rewardedVideoZone";
		AVAndroidInterface.UnityAds.ShowVideo ("rewardedVideoZone");
	}

	public override bool VideoAvailable ()
	{
		return AVAndroidInterface.UnityAds.IsVideoAvailable ("rewardedVideoZone");
	}
}
