using UnityEngine;

public class AVGameServicesEditor : AVGameServices
{
	public override void OnStart()
	{
	}

	public override void SignIn()
	{
	}

	public override void SignOut()
	{
	}

	public override bool IsSignedIn()
	{
		return false;
	}

	public override void IncrementAchievement(AVAchievementID id, int value)
	{
	}

	/// <summary>
	/// Reports success even though IsSignedIn is false, so achievements are marked Submitted in the
	/// editor.
	/// </summary>
	public override bool UnlockAchievement(AVAchievementID id)
	{
		Debug.Log("UnlockAchievement :" + id.Name);
		return true;
	}

	public override void ShowAchievements()
	{
	}

	public override void ShowLeaderboard(AVLeaderboardID id)
	{
	}

	public override void UpdateLeaderboard(AVLeaderboardID id, float score)
	{
		Debug.Log("UpdateLeaderboard :" + id.Name + " ,score:" + score);
	}

	public override void ShowLeaderboards()
	{
	}
}
