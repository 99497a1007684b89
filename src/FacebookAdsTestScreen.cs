/*
 * Menu for testing Facebook interstitials: Init flips setUp and reads the manager singleton, then
 * Show Advert replaces Init, with lastResult shown below the buttons.
 */
using System;
using UnityEngine;

public class FacebookAdsTestScreen : BaseTestScreen
{
		bool setUp = false;
		string lastResult="not setup";

		public FacebookAdsTestScreen()
		{
		}

		public override BaseTestScreen OnDrawScreen()
		{

				BaseTestScreen.BeginButtonLayoutArea();

				BaseTestScreen.LayoutLabel("FACEBOOKADS");

				if (LayoutButton("Main Menu"))
				{
						return AVTestSuite.GetScreen<MainTestScreen>();
				}

				if (!setUp)
				{

						if (LayoutButton("Init"))
						{
								lastResult = "Setup complete";
								setUp = true;
								// Only the Instance getter is read here, and no manager method is
								// called until Show Advert is pressed.
								AVFacebookAdManager manager = AVFacebookAdManager.Instance;
						}

				}
				else
				{


						if (LayoutButton("Show Advert"))
						{
								AVFacebookAdManager.Instance.ShowInterstitial();
								// This stamps the local time of the request, because the screen
								// gets no event confirming that the ad was shown.
								lastResult = "ad display request at " + System.DateTime.Now.ToLongTimeString();
						}
				}



				BaseTestScreen.LayoutLabel(lastResult);

				BaseTestScreen.EndButtonLayoutArea();

				return null;
		}
}
