/*
 * Static accessors over PlayerPrefs for the current car, unlocks, coins, play stats and settings,
 * and none of these setters calls PlayerPrefs.Save. Changing CurrentCar also reports to analytics
 * and raises CarChanged. Unlocking a car updates achievements, the unlock count and analytics in
 * one step.
 */
using UnityEngine;
using System;

public class SaveData
{
	/// <summary>
	/// Raised after the new car is written, so handlers read the new CurrentCar.
	/// </summary>
	public static System.Action CarChanged = null;

	public static string CurrentCar
	{
		get { return PlayerPrefs.GetString("CurrentCar", "defaultCar"); }
		set { AnalyticsManager.SetProperty("CurrentCar", value); PlayerPrefs.SetString("CurrentCar", value); if (CarChanged != null) CarChanged(); }
	}

	public static string UserName
	{
		get { return PlayerPrefs.GetString("UserName", "Player"); }
		set { PlayerPrefs.SetString("UserName", value); }
	}
	
	public static bool SetUserName
	{
		get { return PlayerPrefs.GetInt("SetUserName", 0) == 1; }
		set { PlayerPrefs.SetInt("SetUserName", value ? 1 : 0); }
	}

	public static int CharactersUnlocked
	{
		get { return PlayerPrefs.GetInt("CharactersUnlocked", 0); }
		set { PlayerPrefs.SetInt("CharactersUnlocked", value); }
	}

	public static bool CharacterUnlocked(string purchaseId)
	{
		// Any id containing "default" counts as owned with no stored flag, which covers the
		// "defaultCar" value returned when no car is saved.
		return purchaseId.Contains("default") || PlayerPrefs.GetInt("Unlocked"+purchaseId, 0) == 1;
	}

	public static bool UnlockCar(string purchaseId)
	{
		// An already-owned id returns false with no side effects, so achievements and counts are
		// never bumped twice for one car.
		if (!CharacterUnlocked(purchaseId))
		{
			AVAchievementManager.Instance.AddProgressToAchievements(AVAchievementID.AchievementType.UnlockVehicles, 1);
			// Incremented before the Firebase event so that its Total includes this car.
			CharactersUnlocked++;
			AnalyticsManager.LogEvent("Car", "Unlocked", purchaseId, 0);
			AnalyticsManager.LogFireBaseEvent("Car_Unlocked", new FireBaseAnalytics.AnalyticsEventKey("Car", purchaseId), new FireBaseAnalytics.AnalyticsEventKey("Total", "" + CharactersUnlocked));
			PlayerPrefs.SetInt("Unlocked"+purchaseId, 1);
			return true;
		}
		return false;
	}

	public static int Coins
	{
		get { return PlayerPrefs.GetInt("Coins", 0); }
		set { Debug.Log("Setting coins "+value); PlayerPrefs.SetInt("Coins", value); }
	}

	public static bool CompletedTutorial
	{
		get { return PlayerPrefs.GetInt("CompletedTutorial", 0) == 1; }
		set { PlayerPrefs.SetInt("CompletedTutorial", value == true ? 1 : 0); }
	}

	public static float NextVideoTime
	{
		get { return PlayerPrefs.GetFloat("lastVideoTime", -20000); }
		set { PlayerPrefs.SetFloat("lastVideoTime", value); }
	}

	public static int GiftCount
	{
		get { return PlayerPrefs.GetInt("GiftCount", 0); }
		set { PlayerPrefs.SetInt("GiftCount", value); }
	}

	public static bool CoinDoubler
	{
		// Has no key of its own: it is true once the purchase with that id is unlocked.
		get { return SaveData.CharacterUnlocked("smashycardollardollar"); }
	}

	static bool loadedGameTime = false;
	static float m_GameTime = 0;
	public static float GameTime
	{
		get
		{
			// Read from PlayerPrefs on the first get only, then held in memory; the setter changes
			// just the in-memory value.
			if (!loadedGameTime)
			{
				loadedGameTime = true;
				m_GameTime = PlayerPrefs.GetFloat("GameTime", 0);
			}
			return m_GameTime;
		}
		set
		{
			m_GameTime = value;
		}
	}

	public static int TotalPlays
	{
		get { return PlayerPrefs.GetInt("TotalPlays", 0); }
		set { PlayerPrefs.SetInt("TotalPlays", value); }
	}

	public static int Wins
	{
		get { return PlayerPrefs.GetInt("Wins", 0); }
		// Every assignment adds one to the current car's WinsWith count, whatever value is
		// assigned. That count stays in step with Wins only when Wins is raised by one per set.
		set { PlayerPrefs.SetInt("Wins", value); PlayerPrefs.SetInt("WinsWith"+SaveData.CurrentCar, PlayerPrefs.GetInt("WinsWith"+SaveData.CurrentCar, 0)+1); }
	}

	public static int WinsWithCar(string car)
	{
		return PlayerPrefs.GetInt("WinsWith"+car, 0);
	}

	public static int TotalPoints
	{
		get { return PlayerPrefs.GetInt("TotalPoints", 0); }
		set { PlayerPrefs.SetInt("TotalPoints", value); }
	}

	public static int LastVideoPlayCount
	{
		get { return PlayerPrefs.GetInt("LastVideoPlayCount", 0); }
		set { PlayerPrefs.SetInt("LastVideoPlayCount", value); }
	}

	public static bool Rated
	{
		get { return PlayerPrefs.GetInt("Rated", 0) == 1; }
		set { PlayerPrefs.SetInt("Rated", value == true ? 1 : 0); }
	}

	public static bool HighQuality
	{
		get{ return PlayerPrefs.GetInt("HighQuality", 0) == 1; }
		set{ PlayerPrefs.SetInt("HighQuality", value == true? 1 : 0); }
	}

	public static bool Notifications
	{
		get{ return PlayerPrefs.GetInt("Notifications", 1) == 1; }
		// Defaults to on when no key is stored.
		set{ PlayerPrefs.SetInt("Notifications", value == true? 1 : 0); }
	}

	public static bool SFX
	{
		get{ return PlayerPrefs.GetInt("SFX", 0) == 1; }
		set{ PlayerPrefs.SetInt("SFX", value == true? 1 : 0); }
	}

	public static bool Music
	{
		// Stored inverted: 0 means on, so music is on when no key exists.
		get{ return PlayerPrefs.GetInt("Music", 0) == 0; }
		set{ PlayerPrefs.SetInt("Music", value == true? 0 : 1); }
	}
}
