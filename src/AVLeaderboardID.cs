/// <summary>
/// Leaderboard name plus per-platform ids; Android calls use AndroidID, and editor logs use Name.
/// </summary>
public class AVLeaderboardID
{
	public string Name;

	public string AndroidID;

	public string AmazonID;

	public string iOSID;
}
