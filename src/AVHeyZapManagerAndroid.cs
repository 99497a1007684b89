/*
 * Android HeyZap variant. It sets up with a publisher id, records the zone before showing so
 * VideoComplete can report it, and asks the bridge whether a video is available.
 */
using UnityEngine;

public class AVHeyZapManagerAndroid : AVHeyZapManager
{
	//############### MONO

	public override void OnStart ()
	{
		AVAndroidInterface.HeyZap.SetUp ("YOUR_HEYZAP_PUBLISHER_ID");
	}

	public override void ShowVideo (string videoZone)
	{
        m_lastZone = videoZone;
		AVAndroidInterface.HeyZap.ShowVideo ();
	}

	public override bool VideoAvailable ()
	{
		return AVAndroidInterface.HeyZap.IsVideoAvailable ();
	}

}
