/*
 * Runs the egg-hatching screen, where 100 coins buy a random character. MyEnable resets the egg,
 * texts and buttons. A tap on the egg or the hatch button calls OpenEgg, which charges the coins,
 * picks a character id, spawns and scales up its model inside the egg, unlocks it and starts the
 * delayed reveal of its lines and the play button. The chosen id is kept in characterPos so
 * PlayBtn_OnClick can make it the current car, and the model is kept in previousMonster so Update
 * can spin it and MyEnable or OnDisable can destroy it.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class HatchCharacterPanel : MonoBehaviour
{
	public tk2dUIItem touchArea;
	public tk2dUIItem hatchBtn;
	public tk2dUIItem playBtn;
	public tk2dUIItem backBtn;
	public Animator eggAnimator;
	public GameObject previousMonster;
	public GameController gameRoot;
	public CharacterSelectScreen charScreen;
	public tk2dTextMesh tapToHatchText;
	public GameObject tryAgainTxt;

	public Animator eggHolder;


	/// <summary>
	/// Set once the egg is paid for and opened; it blocks further taps until MyEnable clears it.
	/// </summary>
	bool openedEgg;

	public GameObject starburstHolder;
	public GameObject starParticles;

	public tk2dTextMesh line1;
	public tk2dTextMesh line2;
	public tk2dTextMesh line3;

	public GameObject mainGameOver;

	public GameObject carHolder;

	/// <summary>
	/// When set, disabling the panel turns the menu background back on.
	/// </summary>
	public bool parentHasBackGround;

	public tk2dTextMesh coinTxt;

	/// <summary>
	/// When set, leaving by the back button shows the banner ad again.
	/// </summary>
	public bool returnToAdvert;

	public GameObject epicTxt, exoticTxt, commonTxt, rareTxt;

	public GameObject houseAd;

	/// <summary>
	/// Destroys the spawned model so a later visit starts empty.
	/// </summary>
	void OnDisable()
	{		
		if (previousMonster != null)
		{
			Destroy(previousMonster.gameObject);
			previousMonster = null;
		}
		if (parentHasBackGround)
		{
			MenuManager.Instance.EnableBackground();
		}
	}


	public void MyEnable()
	{
		MenuManager.Instance.DisableBackground();
		MenuManager.Instance.DisableTopBar();

		mainGameOver.SetActive(false);
		line1.text = string.Empty;
		line2.text = string.Empty;
		line3.text = string.Empty;
		starburstHolder.SetActive(false);
		starParticles.SetActive(false);
		eggAnimator.Play("closed");
		hatchBtn.gameObject.SetActive(true);
		openedEgg = false;
		if (previousMonster != null)
		{
			Destroy(previousMonster.gameObject);
			previousMonster = null;
		}
		tapToHatchText.text = string.Empty;
		playBtn.gameObject.SetActive(false);
		backBtn.gameObject.SetActive(true);
		tryAgainTxt.SetActive(false);
		soundTime = 0;
		AnalyticsManager.LogPageView("Hatch Character Panel coins");
		epicTxt.SetActive(false);
		exoticTxt.SetActive(false);
		commonTxt.SetActive(false);
		rareTxt.SetActive(false);
	}


	/// <summary>
	/// Purchase reference name of the last hatched character, read by PlayBtn_OnClick.
	/// </summary>
	string characterPos;
	void OpenEgg()
	{
		// Both tap handlers land here; with 60 coins the message asks for 40 more and nothing else
		// changes.
		if (SaveData.Coins < 100)
		{
			AVMsgBox.Show("Not enough coins", "need " + (100 - SaveData.Coins) + " more coins");
			return;
		}
		if (!openedEgg)
		{
			Hashtable ht = new Hashtable();
			ht.Add("X", 4f);
			ht.Add("y", 4f);
			ht.Add("z", 4f);
			ht.Add("time", 0.3f);
			ht.Add("isLocal", true);
			iTween.ScaleTo(starburstHolder, ht);

			hatchBtn.gameObject.SetActive(false);
			openedEgg = true;

			SaveData.Coins -= 100;

			eggAnimator.Play("open");

			Motor[] vehs = charScreen.vehiclePrefabs;

			// Uniform pick over all prefabs; the branches below replace it, but it stays when the
			// weighted loop finds no hatchable prefab.
			characterPos = vehs[Random.Range(0, vehs.Length)].purchaseReferenceName;

			if (SaveData.CharactersUnlocked < -1)
			{
				List<string> possible = new List<string>();

				if (!SaveData.CharacterUnlocked("smashycitylizardgreen"))
				{
					possible.Add("smashycitylizardgreen");
				}


				if (!SaveData.CharacterUnlocked("smashycitywolfblue"))
				{
					possible.Add("smashycitywolfblue");
				}
					

				if (!SaveData.CharacterUnlocked("smashycityaligatorgreen"))
				{
					possible.Add("smashycityaligatorgreen");

				}

				if (!SaveData.CharacterUnlocked("smashycityshrimp"))
				{
					possible.Add("smashycityshrimp");
				}
				foreach (var item in possible)
				{
					Debug.Log("possible = " + item);
				}


				characterPos = possible[Random.Range(0, possible.Count)];
			}
			else
			{
				// Each hatchable prefab adds a weight by rarity (common 10, rare 7, exotic 4, epic
				// 1), and the sum is the range for the roll.
				int maxPossible = 0;
				for (int i = 0; i < vehs.Length; i++)
				{
					if (vehs[i].hatchable)
					{
						switch(vehs[i].rarity)
						{
						case Motor.Rarity.COMMON:
							maxPossible += 10;
							break;
						case Motor.Rarity.RARE:
							maxPossible += 7;
							break;
						case Motor.Rarity.EXOTIC:
							maxPossible += 4;
							break;
						case Motor.Rarity.EPIC:
							maxPossible += 1;
							break;
						}
					}
				}
				bool selected = false;
				// r falls in 0 to maxPossible minus one. With hatchable common, rare and epic
				// prefabs in that order the sum is 18; an r of 12 passes the common (running total
				// 10) and stops at the rare (17 > 12).
				int r = Random.Range(0, maxPossible);
				int curPos = 0;
				for (int i = 0; i < vehs.Length && !selected; i++)
				{
					if (vehs[i].hatchable)
					{
						switch(vehs[i].rarity)
						{
						case Motor.Rarity.COMMON:
							curPos += 10;
							break;
						case Motor.Rarity.RARE:
							curPos += 7;
							break;
						case Motor.Rarity.EXOTIC:
							curPos += 4;
							break;
						case Motor.Rarity.EPIC:
							curPos += 1;
							break;
						}
						
						if (curPos > r)
						{
							selected = true;
							characterPos = vehs[i].purchaseReferenceName;
						}
					}
				}
			}
			Debug.Log("characterPos = " + characterPos);

			Motor mot = Instantiate(charScreen.GetCharacterPrefabForId(characterPos));
			GameObject car = mot.gameObject;
			car.transform.parent = eggAnimator.transform;
			car.transform.localPosition = new Vector3(0, 0.67f, 0);
			car.transform.localRotation = Quaternion.Euler(0, 180, 0);
			// Starts at zero scale so the iTween below grows it to 5 over one second.
			car.transform.localScale = Vector3.zero;
			
			// Moves the model and all its children onto the character-select layer.
			SetLayerRecursively(car, GameLayers.CHARACTER_SELECT_LAYER);
			car.GetComponent<Motor>().DisablePhysicsAndNetwork(true);

			Hashtable scaleUp = new Hashtable();
			scaleUp.Add("time", 1f);
			scaleUp.Add("isLocal", true);
			scaleUp.Add("x", 5f);
			scaleUp.Add("y", 5f);
			scaleUp.Add("z", 5f);
			iTween.ScaleTo(car, scaleUp);
			
			MyAudioManager.Instance.PlaySound(MyAudioManager.Instance.containerOpen, false, 1);
			MyAudioManager.Instance.PlaySound(MyAudioManager.Instance.containerClick, false, 1);
			// Checked before UnlockCar: an already owned result shows the try-again text, while a
			// new one shows the starburst and star particles.
			if (SaveData.CharacterUnlocked(characterPos))
			{
				tryAgainTxt.SetActive(true);
			}
			else
			{
				tryAgainTxt.SetActive(false);
				
				starburstHolder.gameObject.SetActive(true);
				starParticles.SetActive(true);
				starburstHolder.transform.localScale = Vector3.zero;
			}
			SaveData.UnlockCar(characterPos);
			StartCoroutine(ShowPlayBtn());
			previousMonster = car;
			tapToHatchText.text = mot.characterName;
			
			// Hidden rarity uses the epic label.
			epicTxt.SetActive(mot.rarity == Motor.Rarity.EPIC || mot.rarity == Motor.Rarity.HIDDEN);
			exoticTxt.SetActive(mot.rarity == Motor.Rarity.EXOTIC);
			commonTxt.SetActive(mot.rarity == Motor.Rarity.COMMON);
			rareTxt.SetActive(mot.rarity == Motor.Rarity.RARE);
			
			StartCoroutine(SetLines(mot));
		}
	}

	/// <summary>
	/// Fills up to three text lines half a second after the hatch, skipping lines the character
	/// lacks.
	/// </summary>
	IEnumerator SetLines(Motor pc)
	{
		yield return new WaitForSeconds(0.5f);
		if (pc.characterSelectLines.Length > 0)
			line1.text = pc.characterSelectLines[0];
		if (pc.characterSelectLines.Length > 1)
			line2.text = pc.characterSelectLines[1];
		if (pc.characterSelectLines.Length > 2)
			line3.text = pc.characterSelectLines[2];
	}


	float soundTime;
	void Update()
	{
		if (previousMonster != null)
		{
			// Spins the hatched model about y at 90 degrees per second.
			previousMonster.transform.Rotate(new Vector3(0, Time.deltaTime * 90f, 0));
		}

		if (!openedEgg)
		{
			soundTime -= Time.deltaTime;
			if (soundTime <= 0)
			{
				soundTime = 1.4f;
			}
			
		}
		starburstHolder.transform.Rotate(0, 0, -Time.deltaTime * 90f);

		// Refreshed every frame, so the balance shows the 100-coin charge at once, with thousands
		// separators.
		coinTxt.text = SaveData.Coins.ToString("N0");
	}


	/// <summary>
	/// Depth-first walk over the transform hierarchy that sets each object's layer.
	/// </summary>
	void SetLayerRecursively(GameObject obj, int newLayer)
	{
		obj.layer = newLayer;

		foreach (Transform child in obj.transform)
		{
			SetLayerRecursively(child.gameObject, newLayer);
		}
	}

	IEnumerator ShowPlayBtn()
	{
		yield return new WaitForSeconds(0.5f);
		playBtn.gameObject.SetActive(true);
		backBtn.gameObject.SetActive(true);
	}

	void Start()
	{
		playBtn.OnClick += PlayBtn_OnClick;
		touchArea.OnClick += TouchArea_OnClick;
		// The hatch button and the touch area share one handler.
		hatchBtn.OnClick += TouchArea_OnClick;
		backBtn.OnClick += BackBtn_OnClick;

	}

	void BackBtn_OnClick()
	{
		gameObject.SetActive(false);
		mainGameOver.SetActive(true);
		if (returnToAdvert)
		{
			AVAdMobManager.Instance.ShowBanner();
		}
	}

	void TouchArea_OnClick()
	{
		if (!openedEgg)
		{
			OpenEgg();
		}
	}

	void PlayBtn_OnClick()
	{
		// Maps the hatched purchase reference name to the prefab name stored as the current car.
		for (int i = 0; i < charScreen.vehiclePrefabs.Length; i++)
		{
			if (charScreen.vehiclePrefabs[i].purchaseReferenceName == characterPos)
			{
				SaveData.CurrentCar = charScreen.vehiclePrefabs[i].prefabName;
			}
		}

		// make sure it's left first to stop host migration
		NetworkManager.Instance.LeaveRoom();
		

		// Shows the game-over view before closing this panel, then lets the menu manager decide on
		// an interstitial.
		mainGameOver.SetActive(true);
		gameObject.SetActive(false);
		MenuManager.Instance.CheckForInterstitials();
	}
}
