/// <summary>
/// Banner placements; AVAdMobManager passes the chosen value's name, via ToString, to the native
/// banner.
/// </summary>
public enum AVAdPositionConfiguration
{
	eAdConfigBottomCenter
}
