/// <summary>
/// Maps zone indexes onto AVAppConstants.AndroidAdColonyZones for the native AdColony bridge; an
/// out-of-range index throws.
/// </summary>
public class AVAdColonyManagerAndroid : AVAdColonyManager
{
	public override void OnStart()
	{
		// Zones are joined with a trailing comma, so zones a and b give "a,b,".
		string zones = string.Empty;
		for (int i = 0; i < AVAppConstants.AndroidAdColonyZones.Length; i++)
		{
			zones = zones + AVAppConstants.AndroidAdColonyZones[i] + ",";
		}
		AVAndroidInterface.AdColony.SetUp(string.Empty, zones);
	}

	public override void ShowVideo(int zoneIndex)
	{
		AVAndroidInterface.AdColony.ShowVideo(AVAppConstants.AndroidAdColonyZones[zoneIndex]);
	}

	public override bool VideoAvailable(int zoneIndex)
	{
		return AVAndroidInterface.AdColony.IsVideoAvailable(AVAppConstants.AndroidAdColonyZones[zoneIndex]);
	}
}
