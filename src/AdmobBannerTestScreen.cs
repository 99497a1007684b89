/*
 * AdMob test screen. Init creates the manager and its interstitials, after which buttons show or
 * hide the banner and show an interstitial.
 */
using UnityEngine;

public class AdmobBannerTestScreen : BaseTestScreen
{
	private bool setup = false;
	public override BaseTestScreen OnDrawScreen ()
	{
		BeginButtonLayoutArea();

		LayoutLabel("ADMOB");

		if(LayoutButton("Main Menu"))
		{
			// The banner is hidden before returning to the main menu so that it does not stay on
			// screen.
			AVAdMobManager.Instance.HideBanner();
			return AVTestSuite.GetScreen<MainTestScreen>();
		}

		if( !setup )
		{
			if( LayoutButton("Init Adverts"))
			{
				AVAdMobManager.Create ();
				AVAdMobManager.Instance.CreateAdMobInterstitials();
				setup = true;
			}
		}
		else
		{
			if(LayoutButton("Show Banner"))
			{
				AVAdMobManager.Instance.ShowBanner();
			}

			if(LayoutButton("Hide Banner"))
			{
				AVAdMobManager.Instance.HideBanner();
			}

			if( LayoutButton("Show Interstitial"))
			{
				AVAdMobManager.Instance.ShowAbMobIntersitial();
			}
		}

		EndButtonLayoutArea();

		return null;
	}
}
