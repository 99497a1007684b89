/*
 * Holds every achievement from AVAppConstants.AchievementsArray in one persistent object, loads
 * saved state on creation, and routes progress by type, asking AVGameServices to unlock those that
 * reach their goal.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class AVAchievementManager : MonoBehaviour
{
	public static AVAchievementManager Instance
	{
		get
		{
			if (AVAchievementManager.m_Instance == null)
			{
				AVAchievementManager.m_Instance = new GameObject().AddComponent<AVAchievementManager>();
				for (int i = 0; i < AVAppConstants.AchievementsArray.Length; i++)
				{
					AVAchievementManager.m_Instance.AchievementList.Add(AVAppConstants.AchievementsArray[i]);
				}
				AVAchievementManager.m_Instance.gameObject.name = "AVGameServices";
				UnityEngine.Object.DontDestroyOnLoad(AVAchievementManager.m_Instance.gameObject);
				AVAchievementManager.m_Instance.LoadAll();
			}
			return AVAchievementManager.m_Instance;
		}
	}

	public void AddProgressToAchievements(AVAchievementID.AchievementType type, float progress)
	{
		foreach (AVAchievementID achievement in this.AchievementList)
		{
			if (achievement.Type == type)
			{
				// Goes through the Progress setter, so it clamps at Goal and stops once complete.
				achievement.Progress += progress;
				if (achievement.Progress >= achievement.Goal && !achievement.Submitted)
				{
					// Submitted takes the unlock result, so a failed unlock, such as when signed
					// out on Android, is retried on later progress; it is not saved, so a restart
					// repeats the unlock.
					achievement.Submitted = AVGameServices.Instance.UnlockAchievement(achievement);
				}
			}
		}
		// Nothing else calls SaveAll: without it progress short of the goal was lost on restart.
		this.SaveAll();
	}

	public void ResetOneRunAchievements()
	{
		foreach (AVAchievementID achievement in this.AchievementList)
		{
			// Only unfinished one-run achievements drop to zero, which marks them dirty for the
			// next Save.
			if (achievement.OneRun && achievement.m_Progress < achievement.Goal)
			{
				achievement.Progress = 0f;
			}
		}
	}

	public void SaveAll()
	{
		foreach (AVAchievementID achievement in this.AchievementList)
		{
			achievement.Save();
		}
	}

	public void LoadAll()
	{
		foreach (AVAchievementID achievement in this.AchievementList)
		{
			achievement.Load();
		}
	}

	public static AVAchievementManager m_Instance;

	public List<AVAchievementID> AchievementList = new List<AVAchievementID>();
}
