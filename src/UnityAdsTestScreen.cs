/*
 * Menu for testing Unity Ads video: Init subscribes VideoShown to OnVideoWatched, then Show Video
 * replaces Init, and the label updates only when the manager raises that event.
 */
using System;
using UnityEngine;

public class UnityAdsTestScreen : BaseTestScreen
{
		bool setUp = false;
		string lastResult="not setup";
		
		public UnityAdsTestScreen()
		{
				
		}
		
		public override BaseTestScreen OnDrawScreen()
		{
				
				BaseTestScreen.BeginButtonLayoutArea();
				
				BaseTestScreen.LayoutLabel("UNITY ADS");
				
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
								AVUnityAdsManager.Instance.OnVideoWatched+= VideoShown;
						}
						
				}
				else
				{
						if (LayoutButton("Show Video"))
						{
								AVUnityAdsManager.Instance.ShowVideo();
						}
				}
				
				BaseTestScreen.LayoutLabel(lastResult);
				
				BaseTestScreen.EndButtonLayoutArea();
				
				return null;
		}
		
		/// <summary>
		/// This runs when the manager raises OnVideoWatched. The zone argument is ignored and only
		/// the local time is recorded.
		/// </summary>
		void VideoShown(string zone)
		{
				
				Debug.Log ("Video shown");
				
				lastResult = "Video Shown at " + DateTime.Now.ToLongTimeString();
		}
}
