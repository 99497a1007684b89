/*
 * Menu for testing HeyZap video: Init subscribes VideoShown to the manager's OnVideoWatched event
 * and then exposes Show Video, and lastResult changes only when that event fires.
 */
using System;
using UnityEngine;

public class HeyZapTestScreen : BaseTestScreen
{
		bool setUp = false;
		string lastResult="not setup";
		
		public HeyZapTestScreen()
		{
        
		}
		
		public override BaseTestScreen OnDrawScreen()
		{
				
				BaseTestScreen.BeginButtonLayoutArea();
				
				BaseTestScreen.LayoutLabel("HEYZAP");
				
				if (LayoutButton("Main Menu"))
				{
						return AVTestSuite.GetScreen<MainTestScreen>();
				}
				
				if (!setUp)
				{
						
						if (LayoutButton("Init"))
						{
								lastResult = "Setup complete";
								// setUp hides the Init button afterwards, which stops this screen
								// from adding VideoShown to the event more than once.
								setUp = true;
								AVHeyZapManager.Instance.OnVideoWatched+= VideoShown;
						}
						
				}
				else
				{
						if (LayoutButton("Show Video"))
						{
								AVHeyZapManager.Instance.ShowVideo(String.Empty);
						}
				}
				
				BaseTestScreen.LayoutLabel(lastResult);
				
				BaseTestScreen.EndButtonLayoutArea();
				
				return null;
		}

		void VideoShown(string zone)
		{
				
				Debug.Log ("Video shown");
				
				lastResult = "Video Shown at " + DateTime.Now.ToLongTimeString();
		}
}
