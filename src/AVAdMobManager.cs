using UnityEngine;

public delegate void AVAdMobVideoHandler();

public class AVAdMobManager : MonoBehaviour
{
	public static AVAdMobManager Instance { get { return null; } }
	public static void Create() { }
	public void CreateAdMobInterstitials() { }
	public void ShowAbMobIntersitial() { }
	public void ShowBanner() { }
	public void ShowBannerWithConfiguration(AVAdPositionConfiguration configuration) { }
	public void HideBanner() { }
	public event AVAdMobVideoHandler OnVideoShown;
	public event AVAdMobVideoHandler OnVideoDismissed;
}
