/*
 * Runs the gift reward screen. AnimateAmount must be called first to reset the box, count the gift
 * and roll the coin amount. The first tap then opens the box and credits the coins, and half a
 * second later the text and resume button appear. Resume hides the panel and returns to the
 * game-over view.
 */
using UnityEngine;
using System.Collections;

public class GiftPanel : MonoBehaviour
{
	public GameObject mainGameOver;
	public tk2dTextMesh text;

	public tk2dUIItem touchArea;
	public GiftBox giftBox;
	public tk2dUIItem resumeBtn;
	int prevAmount;

	bool opened;

	public GameObject background;

	/// <summary>
	/// Per-gift ranges indexed by gift count minus one; the last pair is reused from the eighth
	/// gift on.
	/// </summary>
	int[] lowerAmounts = {100, 100, 89, 50, 90, 50, 80, 70};
	int[] upperAmounts = {120, 120, 90, 70, 110, 70, 100, 120};

	void Start()
	{
		touchArea.OnClick += TouchArea_OnClick;
		resumeBtn.OnClick += ResumeBtn_OnClick;

	}

	void TouchArea_OnClick()
	{
		if (!opened)
		{
			opened = true;
			giftBox.Open(prevAmount);

			StartCoroutine(ShowContinue());

			SaveData.Coins += prevAmount;
		}
	}

	void OnEnable()
	{
		background.SetActive(false);
	}

	void ResumeBtn_OnClick()
	{	
		gameObject.SetActive(false);
		mainGameOver.SetActive(true);
		background.SetActive(true);
		AVAdMobManager.Instance.ShowBanner();
	}

	public int AnimateAmount()
	{
		opened = false;
		mainGameOver.SetActive(false);
		text.gameObject.SetActive(false);
		resumeBtn.gameObject.SetActive(false);

		giftBox.ResetStuff();

		SaveData.GiftCount++;

		int lower;
		int upper;
		if (SaveData.GiftCount >= lowerAmounts.Length)
		{
			lower = lowerAmounts[lowerAmounts.Length - 1];
			upper = upperAmounts[lowerAmounts.Length - 1];
		}
		else
		{
			lower = lowerAmounts[SaveData.GiftCount - 1];
			upper = upperAmounts[SaveData.GiftCount - 1];
		}


		// Integer Random.Range excludes upper, so the first gift gives 100 to 119 and the third
		// always gives 89.
		int amt = UnityEngine.Random.Range (lower, upper);

		text.text = "You Earned " + amt + " Coins";
		prevAmount = amt;
		AnalyticsManager.LogPageView ("Gift Screen");
		return amt;
	}

	IEnumerator ShowContinue()
	{
		yield return new WaitForSeconds(0.5f);
		text.gameObject.SetActive(true);
		resumeBtn.gameObject.SetActive(true);
	}
}
