/// <summary>
/// iOS variant where every call is a no-op and sign-in always reads as false.
/// </summary>
public class AVGameServicesiOS : AVGameServices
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
	/// Still returns true, so AVAchievementManager marks achievements Submitted and does not retry
	/// them.
	/// </summary>
	public override bool UnlockAchievement(AVAchievementID id)
	{
		return true;
	}

	public override void ShowAchievements()
	{
	}

	/// <summary>
	/// Takes a progress value but does nothing with it.
	/// </summary>
	public void SendAchievement(AVAchievementID id, float progress)
	{
	}

	public override void ShowLeaderboard(AVLeaderboardID id)
	{
	}

	public override void UpdateLeaderboard(AVLeaderboardID id, float score)
	{
	}

	public override void ShowLeaderboards()
	{
	}
}
