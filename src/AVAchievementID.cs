/*
 * One achievement's definition and progress, kept in PlayerPrefs under keys built from Name.
 * Progress clamps at Goal and locks once complete, and Save writes only after a change.
 */
using System;
using UnityEngine;

public class AVAchievementID
{
	public float Progress
	{
		get
		{
			return this.m_Progress;
		}
		// Assignments after completion are ignored. With Goal 10 and Progress 8, adding 3 gives
		// 11, which is clamped to 10, marks the achievement complete and saves at once.
		set
		{
			if (this.IsComplete)
			{
				return;
			}
			this.m_IsDirty = true;
			this.m_Progress = value;
			if (this.m_Progress >= this.Goal || !this.OneRun)
			{
				if (this.m_Progress >= this.Goal)
				{
					this.m_Progress = this.Goal;
					this.IsComplete = true;
					this.Save();
				}
				if (this.Incremental)
				{
					UnityEngine.Debug.Log("STEP UP 2");
					return;
				}
			}
		}
	}

	public void Load()
	{
		// Bypasses the setter, so nothing is marked dirty; Save stores an int, so progress 2.7
		// reloads as 2.
		this.m_Progress = PlayerPrefs.GetInt("Achiev" + this.Name);
		this.IsComplete = (PlayerPrefs.GetInt("CompletedAchieve" + this.Name) == 1);
	}

	public void Save()
	{
		if (this.m_IsDirty)
		{
			this.m_IsDirty = false;
			PlayerPrefs.SetInt("Achiev" + this.Name, (int)this.m_Progress);
			PlayerPrefs.SetInt("CompletedAchieve" + this.Name, (!this.IsComplete) ? 0 : 1);
		}
	}

	public bool SentToPlay
	{
		get
		{
			return PlayerPrefs.GetInt("SentToPlay", 0) == 1;
		}
		set
		{
			PlayerPrefs.SetInt("SentToPlay", (!value) ? 0 : 1);
		}
	}

	public string AndroidID;

	public string AmazonID;

	public string iOSID;

	public string Description;

	public string Name;

	public bool OneRun;

	public float Goal;

	public AVAchievementID.AchievementType Type;

	public float m_Progress;

	private bool m_IsDirty;

	public bool IsComplete;

	public bool Incremental;

	private int m_Steps;

	public bool Submitted;

	public enum AchievementType
	{
		NONE,
		UnlockVehicles,
		WinGames,
		Drown,
		PlayGames,
		UnlockSecretVehicles,
		WinWithoutLosingFlag,
		CaptureFlag
	}
}
