/*
 * Root menu of the test suite: it shows one button per feature screen, and pressing one returns
 * that screen from AVTestSuite.GetScreen. Each feature screen's Main Menu button leads back here.
 */
using UnityEngine;

public class MainTestScreen : BaseTestScreen
{
		public MainTestScreen()
		{
				
		}

		public override BaseTestScreen OnDrawScreen()
		{
				// Only one button is handled per draw, because the first one pressed returns at
				// once and the buttons after it are not drawn in that call.
				BaseTestScreen.BeginButtonLayoutArea();

				if (LayoutButton("AdColony"))
				{
						return AVTestSuite.GetScreen<AdColonyTestScreen>();
				}

				if (LayoutButton("Admob"))
				{
						return AVTestSuite.GetScreen<AdmobBannerTestScreen>();
				}

				if (LayoutButton("FacebookAds"))
				{
						return AVTestSuite.GetScreen<FacebookAdsTestScreen>();
				}
				
				if (LayoutButton("HeyZap"))
				{
						return AVTestSuite.GetScreen<HeyZapTestScreen>();
				}

				if (LayoutButton("HouseAds"))
				{
						return AVTestSuite.GetScreen<HouseAdTestScreen>();
				}

				if (LayoutButton("GameServices"))
				{
						return AVTestSuite.GetScreen<GameServicesTestScreen>();
				}

				if (LayoutButton("IAP'S"))
				{
						return AVTestSuite.GetScreen<IAPTestScreen>();
				}

				if (LayoutButton("Ratings Manager"))
				{
						return AVTestSuite.GetScreen<RatingsManagerTestScreen>();
				}
				
				if (LayoutButton("Notifications"))
				{
						return AVTestSuite.GetScreen<NotificationsTestScreen>();
				}

				BaseTestScreen.EndButtonLayoutArea();

				return null;
		}


		/// <summary>
		/// This is empty because the menu has no per-frame work.
		/// </summary>
		public override void OnUpdate ()
		{
		}	
}
