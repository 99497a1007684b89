/*
 * Keeps the gift timer and rating flags in PlayerPrefs, saving on every write. ClaimGift stamps
 * the current Unix time and bumps the collected count. The other gift methods add the delay for
 * that count to the stored time to tell whether, when and how soon the next gift is ready.
 */
using UnityEngine;

public class RetentionSaveData : MonoBehaviour
{

	/// <summary>
	/// Delays in seconds, indexed by gifts collected: the first two gifts are immediate, and from
	/// the eighth gift on every wait is six hours.
	/// </summary>
	static double[] giftTimes = { 0, 0, 3*60, 5*60, 20*60, 60*60, 3*60*60, 6*60*60 };
	
	public static double GetTime()
	{
		return (System.DateTime.UtcNow.Subtract(new System.DateTime(1970, 1, 1))).TotalSeconds;
	}

	public static int LastRateAsk
	{
		get { return PlayerPrefs.GetInt("LastRateAsk", 0); }
		set { PlayerPrefs.SetInt("LastRateAsk", value);
			PlayerPrefs.Save(); }
	}

	/*********************************************************************/
	//Gift stuff
	/*********************************************************************/
	public static bool IsGiftReady()
	{
		return (GetTimeToNextGift() <= 0);
	}

	public static double GetTimeToNextGift()
	{
		int gifts = PlayerPrefs.GetInt("GiftsCollected", 0);
		// The count is capped at the last index, so ten collected gifts still read the six-hour
		// entry.
		if (gifts >= giftTimes.Length - 1)
			gifts = giftTimes.Length - 1;
		
		double time = GetTime();
		// A save that has never claimed a gift reads LastGiftTime as 0, which gives a large
		// negative result, so the first gift is ready at once. After two gifts, the latest claimed
		// at time T, the next one is ready at T+180.
		double nextGiftTime = LastGiftTime + giftTimes[gifts];
		return nextGiftTime - time;
	}

	public static System.DateTime GetNextGiftTime()
	{
		int gifts = PlayerPrefs.GetInt("GiftsCollected", 0);
		if (gifts >= giftTimes.Length - 1)
			gifts = giftTimes.Length - 1;
		double nextGiftTime = LastGiftTime + giftTimes[gifts];

		System.DateTime time = new System.DateTime(1970, 1, 1, 0, 0, 0, 0, System.DateTimeKind.Utc);
		time = time.AddSeconds(nextGiftTime).ToLocalTime();
		return time;
	}
	
	public static void ClaimGift()
	{
		RecievedFirstGift = true;
		// Written with the same invariant culture that LastGiftTime parses with, so the value
		// reads back unchanged in locales that use a comma decimal separator.
		PlayerPrefs.SetString("LastGiftTime", GetTime().ToString(System.Globalization.CultureInfo.InvariantCulture));
		PlayerPrefs.SetInt("GiftsCollected", PlayerPrefs.GetInt("GiftsCollected", 0) + 1);
		PlayerPrefs.Save();
	}
	
	public static double LastGiftTime { get { return double.Parse(PlayerPrefs.GetString("LastGiftTime", "0"), System.Globalization.CultureInfo.InvariantCulture); } }

	public static bool FirstRate
	{
		get { return (PlayerPrefs.GetInt("FirstRate", 0) == 1); }
		set { PlayerPrefs.SetInt("FirstRate", value == true ? 1 : 0); PlayerPrefs.Save(); }
	}
	
	public static bool RecievedFreeCharacter
	{
		get { return (PlayerPrefs.GetInt("RecievedFreeCharacter", 0) == 1); }
		set { PlayerPrefs.SetInt("RecievedFreeCharacter", value == true ? 1 : 0); PlayerPrefs.Save(); }
	}

	public static bool RecievedFirstGift
	{
		get { return (PlayerPrefs.GetInt("RecievedFirstGift", 0) == 1); }
		set { PlayerPrefs.SetInt("RecievedFirstGift", value == true ? 1 : 0); PlayerPrefs.Save(); }
	}
	
	public static bool HasRated
	{
		get { return (PlayerPrefs.GetInt("HasRated", 0) == 1); }
		set { PlayerPrefs.SetInt("HasRated", value == true ? 1 : 0); PlayerPrefs.Save(); }
	}
}
