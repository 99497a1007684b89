/*
 * Sends interstitial setup, using a placement id, and display to the Android Facebook ads bridge.
 */
using UnityEngine;

public class AVFacebookAdManagerAndroid : AVFacebookAdManager
{
	//############### MONO

	public override void OnStart ()
	{
		AVAndroidInterface.FacebookAds.SetUp ("YOUR_FACEBOOK_PLACEMENT_ID");
	}

	public override void ShowInterstitial ()
	{
		AVAndroidInterface.FacebookAds.ShowAd ();
	}
}
