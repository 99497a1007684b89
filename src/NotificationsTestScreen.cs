/*
 * Menu for testing local notifications: one button cancels notifications through the manager, and
 * another schedules a single test notification two minutes ahead. Unlike the ad screens, it has no
 * Init step and shows no result label.
 */
using System;
using UnityEngine;

public class NotificationsTestScreen : BaseTestScreen
{
		bool setUp = false;
		string lastResult="not setup";
		
		public NotificationsTestScreen()
		{

		}
		
		public override BaseTestScreen OnDrawScreen()
		{
				
				BaseTestScreen.BeginButtonLayoutArea();
				
				BaseTestScreen.LayoutLabel("NOTIFICATIONS");
				
				if (LayoutButton("Main Menu"))
				{
						return AVTestSuite.GetScreen<MainTestScreen>();
				}


				if (LayoutButton("Cancel"))
				{
					AVNotificationsManager.Instance.CancelNotifications();
				}

				if (LayoutButton("Set for 2 mins"))
				{
					// This uses local time, so a press at 10:15:00 asks for 10:17:00.
					var notificationTime = DateTime.Now.Add(TimeSpan.FromMinutes(2));
					AVNotificationsManager.Instance.SetNotification(notificationTime,"Test title", "test contents");
				}

				BaseTestScreen.EndButtonLayoutArea();
				
				return null;
		}
		
		void VideoShown(string zone)
		{
				
				Debug.Log ("Video shown");
				
				lastResult = "Video Shown at " + DateTime.Now.ToLongTimeString();
		}
}
