/*
 * Forwards game service calls to the native bridge using each id's AndroidID. Showing, unlocking
 * and leaderboard updates do nothing unless signed in, while SignIn, SignOut and
 * IncrementAchievement go through unconditionally.
 */
using UnityEngine;

internal class AVGameServicesAndroid : AVGameServices
{
	public override void OnStart()
	{
	}

	public override void SignIn()
	{
		AVAndroidInterface.GameServices.SignIn();
	}

	public override void IncrementAchievement(AVAchievementID id, int value)
	{
		AVAndroidInterface.GameServices.IncrementAchievement(id.AndroidID, value);
	}

	private void SignInComplete(string success)
	{
	}

	public override void SignOut()
	{
		AVAndroidInterface.GameServices.SignOut();
	}

	public override bool IsSignedIn()
	{
		return AVAndroidInterface.GameServices.IsSignedIn();
	}

	public override void ShowAchievements()
	{
		if (!this.IsSignedIn())
		{
			return;
		}
		AVAndroidInterface.GameServices.ShowAchievements();
	}

	public override void ShowLeaderboards()
	{
		Debug.Log("show lb clicked");
		if (!this.IsSignedIn())
		{
			return;
		}
		Debug.Log("Calling native");
		AVAndroidInterface.GameServices.ShowLeaderboards();
	}

	public override void ShowLeaderboard(AVLeaderboardID id)
	{
		if (!this.IsSignedIn())
		{
			return;
		}
		AVAndroidInterface.GameServices.ShowLeaderboard(id.AndroidID);
	}

	/// <summary>
	/// False when signed out, so the caller can retry later; true means the call was made, not that
	/// the platform accepted it.
	/// </summary>
	public override bool UnlockAchievement(AVAchievementID id)
	{
		if (!this.IsSignedIn())
		{
			return false;
		}
		AVAndroidInterface.GameServices.UnlockAchievement(id.AndroidID);
		return true;
	}

	public override void UpdateLeaderboard(AVLeaderboardID id, float score)
	{
		if (!this.IsSignedIn())
		{
			return;
		}
		// A score sent while signed out is dropped, not queued.
		AVAndroidInterface.GameServices.UpdateLeaderboard(id.AndroidID, score);
	}
}
