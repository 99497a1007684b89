/*
 * AdMob banners and interstitials. Instance lazily creates a persistent object named after this
 * class and sets up the banner with the Android AdMob key; interstitials are created with the
 * interstitial key. The native bridge reports an interstitial on screen with VideoShown and its
 * closing with VideoDismissed, which raise OnVideoShown and OnVideoDismissed (the menu mutes the
 * game in between). The banner shows at the bottom centre unless a configuration is given.
 */
using UnityEngine;

public delegate void AVAdMobVideoHandler();

public class AVAdMobManager : MonoBehaviour
{
	public static AVAdMobManager Instance
	{
		get
		{
			if (AVAdMobManager.m_Instance == null)
			{
				AVAdMobManager.m_Instance = new GameObject().AddComponent<AVAdMobManager>();
				AVAdMobManager.m_Instance.gameObject.name = "AVAdMobManager";
				UnityEngine.Object.DontDestroyOnLoad(AVAdMobManager.m_Instance.gameObject);
				AVAndroidInterface.AdMob.SetUp(AVAppConstants.AndroidAdMobKey);
			}
			return AVAdMobManager.m_Instance;
		}
	}

	/// <summary>
	/// Touches Instance only to create the object early; the result is discarded.
	/// </summary>
	public static void Create()
	{
		AVAdMobManager instance = AVAdMobManager.Instance;
	}

	public void CreateAdMobInterstitials()
	{
		AVAndroidInterface.AdMob.CreateInterstitial(AVAppConstants.AndroidAdMobInterstitialKey);
	}

	public void ShowAbMobIntersitial()
	{
		AVAndroidInterface.AdMob.ShowInterstitial();
	}

	public void ShowBanner()
	{
		ShowBannerWithConfiguration(AVAdPositionConfiguration.eAdConfigBottomCenter);
	}

	public void ShowBannerWithConfiguration(AVAdPositionConfiguration configuration)
	{
		AVAndroidInterface.AdMob.ShowBanner(configuration.ToString());
	}

	public void HideBanner()
	{
		AVAndroidInterface.AdMob.HideBanner();
	}

	public void VideoShown(string param)
	{
		if (this.OnVideoShown != null)
		{
			this.OnVideoShown();
		}
	}

	public void VideoDismissed(string param)
	{
		if (this.OnVideoDismissed != null)
		{
			this.OnVideoDismissed();
		}
	}

	public event AVAdMobVideoHandler OnVideoShown;

	public event AVAdMobVideoHandler OnVideoDismissed;

	public static AVAdMobManager m_Instance;
}
