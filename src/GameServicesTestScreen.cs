/*
 * Menu for testing game services sign-in, leaderboards and achievements. Sign-in state is read
 * from the service on every draw, so the signed-in buttons appear as soon as IsSignedIn turns
 * true, with no local flag involved.
 */
using UnityEngine;

public class GameServicesTestScreen : BaseTestScreen
{
		bool setUp = false;
		/// <summary>
		/// This is a local counter that starts at 0 and is never read back from the leaderboard.
		/// </summary>
		int currentScore = 0;
		
		public GameServicesTestScreen()
		{
				
		}
		
		public override BaseTestScreen OnDrawScreen()
		{
				
				BaseTestScreen.BeginButtonLayoutArea();
				
				BaseTestScreen.LayoutLabel("GAME SERVICES");
				
				if (LayoutButton("Main Menu"))
				{
						return AVTestSuite.GetScreen<MainTestScreen>();
				}
				
				if (!AVGameServices.Instance.IsSignedIn())
				{
						if (LayoutButton("Sign In"))
						{
								AVGameServices.Instance.SignIn();
						}
				}
				else
				{
						if (LayoutButton("Sign Out"))
						{
								AVGameServices.Instance.SignOut();
						}
						
						
						if (LayoutButton("Show Leaderboards"))
						{
								AVGameServices.Instance.ShowLeaderboards();
						}
						
						if (LayoutButton("Show Achievements"))
						{
								AVGameServices.Instance.ShowAchievements();
						}
						
						
						LayoutLabel("Current score:"+currentScore);
						
						if (LayoutButton("Increase Score"))
						{
								// The counter is incremented before submitting, so the first press
								// reports 1 to the first leaderboard in LeaderboardArray, the
								// second press reports 2, and so on.
								currentScore++;
								AVGameServices.Instance.UpdateLeaderboard(AVAppConstants.LeaderboardArray[0],currentScore);
						}
						
						if (LayoutButton("Unlock Achievement"))
						{
								AVGameServices.Instance.UnlockAchievement(AVAppConstants.AchievementsArray[0]);
						}
						
				}
				
				
				
				BaseTestScreen.EndButtonLayoutArea();
				
				return null;
		}
}
