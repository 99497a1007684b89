/*
 * Drives a vehicle selection menu. It fills a scrolling car list with the prefabs of one pack,
 * shows the current car's name, rarity title, description lines and play-or-buy state, and writes
 * the chosen car's prefab name to SaveData. MyStart wires the buttons, creates the CarScrollList
 * instance and fills it from the first category. It has to run before MyEnable and MyUpdate, since
 * both use carList. Each MyUpdate rescales the category buttons by their horizontal position and
 * refills the list through SetCategory when the nearest button changes.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class CharacterSelectScreen : Menu
{

	public Motor[] vehiclePrefabs;
	public Light gameLight;
	public tk2dUIItem playBtn;
	public tk2dUIItem buyBtn;
	public tk2dUIItem backBtn;

	public tk2dTextMesh buyTxt, characterNameTxt, rarityTxt;
	CharacterSelecter currentSlot;
	Motor.Rarity currentRarity;
	float colorTime;
	public tk2dTextMesh ln1, ln2, ln3;
	
	public CategoryButton[] categoryBtns;
		
	CarScrollList carList;
	public GameObject carScrollListPrefab, scrollHolder;
	public tk2dUIScrollableArea buttonScroll;
	public Camera charCamera;
	
	public AVtk2dSlicedSpriteButton containerBtn;
	public HatchCharacterPanel hatchPanel;
	
	public GameObject commonTitle, rareTitle, epicTitle, exoticTitle, hiddenTitle, IAPOnlyTitle;
	
	public GameObject commonTextPrefab, rareTextPrefab, exoticTextPrefab, epicTextPrefab;
	
	Vector3 downPos;
	Vector3 lastMouse;
	Vector3 targetPos;
	Vector3 startPos;
	bool scrolling;
	float scrollTime;
	List<CharacterSelecter> characters = new List<CharacterSelecter>();
	/// <summary>
	/// Index of the button picked on the last UpdateCategorySizes pass. Starting at -1 means the
	/// first pass never matches, so it refills the list for whichever button is nearest.
	/// </summary>
	float lastClosest = -1f;
	
	public override void MyEnable ()
	{
		base.MyEnable ();
		AnalyticsManager.LogPageView("Car Select");
		string currentChar = SaveData.CurrentCar;
		// Falls back to the first category when no prefab's prefabName equals the saved car, so
		// the scroll below still has a target.
		GameObject definitelyClosest = categoryBtns[0].gameObject;
		for(int i = 0; i < categoryBtns.Length; i++)
		{
			categoryBtns[i].UpdateContent();
		}
		for(int i = 0; i < vehiclePrefabs.Length; i++)
		{
			// A match picks the category whose pack equals the car's pack, refills the list from
			// it and scrolls to the car. If no category has that pack, the list keeps its previous
			// contents.
			if(vehiclePrefabs[i].prefabName == currentChar)
			{
				Motor.Pack currentPack = vehiclePrefabs[i].pack;
				for(int j = 0; j < categoryBtns.Length; j++)
				{
					if(categoryBtns[j].pack == currentPack)
					{
						definitelyClosest = categoryBtns[j].gameObject;
						RefreshCarScrollList(categoryBtns[j]);
						break;
					}
				}
				StartCoroutine(ScrollToCar(currentChar));
			}
				
		}
		
		// The chosen button's local x divided by 2.5 times (count - 1) gives the scroll fraction.
		// For example, with 5 buttons and the match at x = 5, 5 / (2.5 * 4) = 0.5.
		buttonScroll.SetScrollPercentWithoutEvent(definitelyClosest.transform.localPosition.x/(2.5f*(categoryBtns.Length-1)));
	}
	IEnumerator ScrollToCar(string currentChar)
	{
		// ScrollToVehicle runs only after two end-of-frame waits, not in the same call that
		// refilled the list.
		yield return new WaitForEndOfFrame();
		yield return new WaitForEndOfFrame();
		carList.ScrollToVehicle(currentChar);
	}
	void ContainerBtn_OnClick ()
	{
		hatchPanel.gameObject.SetActive(true);
		hatchPanel.MyEnable();
	}
	void RefreshCarScrollList(CategoryButton categoryButton)
	{
		// Cars are added grouped by rarity in the order common, rare, exotic, epic, hidden, with
		// one pass over vehiclePrefabs per rarity. Prefab order is kept within each group, and a
		// car of any other rarity is left out.
		carList.Clear();
		Motor.Pack p = categoryButton.pack;
		
		for(int i = 0; i < vehiclePrefabs.Length; i++)
		{
			if( vehiclePrefabs[i].pack == p && vehiclePrefabs[i].rarity == Motor.Rarity.COMMON)
			{
				carList.AddCharacter(vehiclePrefabs[i], commonTextPrefab);
			}
		}
		for(int i = 0; i < vehiclePrefabs.Length; i++)
		{
			if( vehiclePrefabs[i].pack == p && vehiclePrefabs[i].rarity == Motor.Rarity.RARE)
			{
				carList.AddCharacter(vehiclePrefabs[i], rareTextPrefab);
			}
		}
		for(int i = 0; i < vehiclePrefabs.Length; i++)
		{
			if( vehiclePrefabs[i].pack == p && vehiclePrefabs[i].rarity == Motor.Rarity.EXOTIC)
			{
				carList.AddCharacter(vehiclePrefabs[i], exoticTextPrefab);
			}
		}
		for(int i = 0; i < vehiclePrefabs.Length; i++)
		{
			if( vehiclePrefabs[i].pack == p && vehiclePrefabs[i].rarity == Motor.Rarity.EPIC)
			{
				carList.AddCharacter(vehiclePrefabs[i], epicTextPrefab);
			}
		}
		for(int i = 0; i < vehiclePrefabs.Length; i++)
		{
			if( vehiclePrefabs[i].pack == p && vehiclePrefabs[i].rarity == Motor.Rarity.HIDDEN)
			{
				carList.AddCharacter(vehiclePrefabs[i], epicTextPrefab);
			}
		}
		
		
	}
	public override void MyStart ()
	{
		backBtn.OnClick += BackBtn_OnClick;
		playBtn.OnClick += PlayBtn_OnClick;
		buyBtn.OnClick += BuyBtn_OnClick;		
		containerBtn.OnClick += ContainerBtn_OnClick;
		for(int i = 0; i < categoryBtns.Length; i++)
		{
			categoryBtns[i].SetCharacterScreen(this);
		}
		// The list is created at runtime under scrollHolder and offset by -0.1 on z. Every other
		// method reaches it through carList.
		GameObject g = Instantiate(carScrollListPrefab);
		carList = g.GetComponent<CarScrollList>();
		carList.SetCharCamera(charCamera);
		g.transform.parent = scrollHolder.transform;
		
		g.transform.localPosition = new Vector3(0,0,-0.1f);
		
		RefreshCarScrollList(categoryBtns[0]);	
		for(int i = 0; i < vehiclePrefabs.Length; i++)
		{
			vehiclePrefabs[i].SetUpIAP();
		}	
		
	}
	
	
	/// <summary>
	/// Returns the first prefab whose purchaseReferenceName equals id, or null when none matches.
	/// </summary>
	public Motor GetCharacterPrefabForId(string id)
	{
		for(int i = 0; i < vehiclePrefabs.Length; i++)
		{
			if(vehiclePrefabs[i].purchaseReferenceName == id)
			{
				return vehiclePrefabs[i];
			}
		}
		return null;
	}
	
	void BackBtn_OnClick ()
	{
		MenuManager.Instance.ReturnToPreviousMenu();
		gameLight.gameObject.SetActive(true);
	
	}
	
	void BuyBtn_OnClick ()
	{
		
		CharacterSelecter cs = carList.GetCurrentCar();
		// A purchase is requested only when an in-app product exists for the current car's
		// purchaseId; otherwise the click does nothing.
		AVInAppID id = AVInAppUnity.Instance.GetInAppWithReferenceName(cs.purchaseId);
		if(id != null)
		{
			AVInAppUnity.Instance.RequestPurchase(id);
		}
	
	}
	void PlayBtn_OnClick ()
	{
		// MyEnable later compares this stored prefab name with prefabName to find the pack and
		// scroll position.
		SaveData.CurrentCar = carList.GetCurrentCar().prefabName;
		
		MenuManager.Instance.ReturnToPreviousMenu();
	}
	
	public void SetCategory(CategoryButton categoryButton)
	{
		RefreshCarScrollList(categoryButton);
	}
	
	void UpdateCategorySizes()
	{
		
		int closest = -1;
		float leastDistance = float.MaxValue;
		
		for(int i = 0; i < categoryBtns.Length; i++)
		{
			// Distance is half the button's world x, clamped to [0.5, 3], and scale is 1 /
			// (distance + 0.5). For example, x = 2 gives distance 1 and scale about 0.67, while
			// any |x| up to 1 gives the largest scale, 1.
			float distance = Mathf.Min(Mathf.Max(Mathf.Abs(categoryBtns[i].transform.position.x/2),0.5f),3);
			float scale = 1f/(distance+0.5f);
			
			categoryBtns[i].transform.localScale = new Vector3(scale,scale, 1);
			// Strict less-than keeps the lower index on ties, e.g. when several buttons lie within
			// 1 unit of x = 0 and all clamp to 0.5.
			if(distance< leastDistance)
			{
				leastDistance = distance;
				closest = i;
			}	
		}
		for(int i = 0; i < categoryBtns.Length; i++)		
		{
			categoryBtns[i].SetSelected(i == closest);
		}
		// Refilling only on a change keeps the list from being cleared and rebuilt every frame.
		if(closest != lastClosest)
		{
			SetCategory(categoryBtns[closest]);
			lastClosest = closest;
		}
		
	}
	
	public override void MyUpdate ()
	{
		
		// While in a game lobby this screen also pumps the network manager. Once the level reports
		// the in-game state, it resets scores and switches to the game screen.
		if(NetworkManager.Instance.IsInGameLobby())
		{
			NetworkManager.Instance.MyUpdate();
			if(LevelInfo.Instance != null && LevelInfo.Instance.gameState == LevelInfo.GameState.INGAME)
			{
				LevelInfo.Instance.ResetScores();
				MenuManager.Instance.ShowGameScreen();
			}
			
		}
		carList.MyUpdate();
		CharacterSelecter cs = carList.GetCurrentCar();
		// The three lines are cleared each frame and refilled only up to the number of lines the
		// car provides, so a car with fewer lines leaves the rest blank.
		ln1.text = string.Empty;
		ln2.text = string.Empty;
		ln3.text = string.Empty;
		
		
		// The click sound plays only when the shown name differs from the current car's name,
		// which happens on the frame the current car changes.
		if(cs.characterName != characterNameTxt.text)
		{
			MyAudioManager.Instance.PlaySound(MyAudioManager.Instance.clickPos, false);
		}
		characterNameTxt.text = cs.characterName;
	
		// A purchase-only car shows only the IAP title; any other car shows the title matching its
		// rarity.
		commonTitle.SetActive(cs.rarity == Motor.Rarity.COMMON && !cs.purchaseOnly);
		rareTitle.SetActive(cs.rarity == Motor.Rarity.RARE && !cs.purchaseOnly);
		epicTitle.SetActive(cs.rarity == Motor.Rarity.EPIC && !cs.purchaseOnly);
		exoticTitle.SetActive(cs.rarity == Motor.Rarity.EXOTIC && !cs.purchaseOnly);
		hiddenTitle.SetActive(cs.rarity == Motor.Rarity.HIDDEN && !cs.purchaseOnly);
		IAPOnlyTitle.SetActive(cs.purchaseOnly);
		
		if(cs.characterSelectLines.Length > 0)
		{
			ln1.text =  cs.characterSelectLines[0] ;
		}
		if(cs.characterSelectLines.Length > 1)
		{
			ln2.text =  cs.characterSelectLines[1] ;
		}
		if(cs.characterSelectLines.Length > 2)
		{
			ln3.text =  cs.characterSelectLines[2] ;
		}
		
		// Unlocked cars show Play. Locked cars show Buy, labeled with the product price, or with
		// "locked" when no in-app product has that purchaseId.
		if(SaveData.CharacterUnlocked(cs.purchaseId))
		{
			playBtn.gameObject.SetActive(true);
			buyBtn.gameObject.SetActive(false);		
		}
		else
		{
			playBtn.gameObject.SetActive(false);
			buyBtn.gameObject.SetActive(true);	
			AVInAppID id = AVInAppUnity.Instance.GetInAppWithReferenceName(cs.purchaseId);
			if(id != null)
			{
				buyTxt.text = ""+AVInAppUnity.Instance.GetInAppWithReferenceName(cs.purchaseId).Price;
			}
			else
			{
				buyTxt.text = "locked";
			}
		}
		UpdateCategorySizes();
		
	}
	
	bool TappedOnCurrent(GameObject clickedOn)
	{
		CharacterSelecter cs = clickedOn.GetComponent<CharacterSelecter>();
		Debug.Log("cs = " + cs);
		if(cs == currentSlot)
		{
			if(playBtn.gameObject.activeSelf)
			{
				PlayBtn_OnClick();
			}
			else if(buyBtn.gameObject.activeSelf)
			{
				BuyBtn_OnClick();
			}
			
			return true;
		}
		return false;
	}
	

	
}
