/*
 * Menu for testing the ratings manager: three buttons pass fixed arguments to open the store
 * rating page, compose an email and share text, with no setup step.
 */
using UnityEngine;

public class RatingsManagerTestScreen : BaseTestScreen
{
		bool setUp = false;
		int currentScore = 0;

		public RatingsManagerTestScreen()
		{
				
		}

		public override BaseTestScreen OnDrawScreen()
		{

				BaseTestScreen.BeginButtonLayoutArea();

				BaseTestScreen.LayoutLabel("Ratings Manager");

				if (LayoutButton("Main Menu"))
				{
						return AVTestSuite.GetScreen<MainTestScreen>();
				}


				if (LayoutButton("Open To Rate"))
				{
						// Each press calls the manager directly and nothing comes back to this
						// screen, so success has to be checked on the device.
						AVRatingsManager.Instance.OpenStoreToRate();
				}

				if (LayoutButton("Open Email"))
				{
						AVRatingsManager.Instance.OpenEmail("tester@studio.example","The shared code email button works","it really does");
				}
	
				if (LayoutButton("Share"))
				{
						AVRatingsManager.Instance.Share("Wow look i can share", "this is what I can share");

				}

				BaseTestScreen.EndButtonLayoutArea();

				return null;
		}
}
