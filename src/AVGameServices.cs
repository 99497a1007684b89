/*
 * Platform game services front end: Instance lazily adds an AVGameServicesAndroid to a persistent
 * named object and runs its OnStart once; subclasses implement sign-in, achievements and
 * leaderboards.
 */
using System;
using UnityEngine;

public abstract class AVGameServices : MonoBehaviour
{
	public static AVGameServices Instance
	{
		get
		{
			if (AVGameServices.m_Instance == null)
			{
				AVGameServices.m_Instance = new GameObject().AddComponent<AVGameServicesAndroid>();
				AVGameServices.m_Instance.OnStart();
				AVGameServices.m_Instance.gameObject.name = "AVGameServices";
				UnityEngine.Object.DontDestroyOnLoad(AVGameServices.m_Instance.gameObject);
			}
			return AVGameServices.m_Instance;
		}
	}

	public abstract void OnStart();

	public abstract void SignIn();

	public abstract void SignOut();

	public abstract bool IsSignedIn();

	public abstract void IncrementAchievement(AVAchievementID id, int value);

	/// <summary>
	/// Returns whether the unlock was handed to the platform; AVAchievementManager stores this in
	/// Submitted to decide on retries.
	/// </summary>
	public abstract bool UnlockAchievement(AVAchievementID id);

	public abstract void ShowAchievements();

	public abstract void ShowLeaderboard(AVLeaderboardID id);

	public abstract void UpdateLeaderboard(AVLeaderboardID id, float score);

	public abstract void ShowLeaderboards();

	public static AVGameServices m_Instance;
}
