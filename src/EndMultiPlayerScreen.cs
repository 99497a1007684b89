/*
 * Runs the results screen shown after a match. On each enable it counts the play, ranks players by
 * score, fills four name and score rows, pays the local player coins and points by finishing
 * place, and slides in up to three offer bars. UpdateScores ranks networked LobbyInfo objects.
 * UpdateTutorialScores ranks the level's local Motor players and starts a render-to-texture
 * capture of the winner. MyStart records each bar's resting position, which SlideInBars and
 * MyUpdate tween back to, and subscribes the button and video callbacks. MyUpdate then tracks the
 * 100-coin threshold for the character bar and keeps the gift cooldown text current.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;


public class EndMultiPlayerScreen : Menu
{
	public tk2dTextMesh timeRemaining, player1, player2, player3, player4,player1Score, player2Score, player3Score, player4Score;
	
	public tk2dUIItem carSelectBtn, continueBtn;
	public MeshRenderer imageRenderer;
	
	public GameObject loadingPanel;
	
	//new transitions
	public GameObject[] slideInBars;
	/// <summary>
	/// Resting local positions of slideInBars, captured in MyStart. Bars are pushed 12 units right
	/// and tweened back to these positions.
	/// </summary>
	Vector3[] barPositions;
	
	public GameObject ratePanel,videoPanel, x21,x22,x23,x24,houseAd;
	public tk2dUIItem videoBtn,giftBtn, characterBtn;
	float toNextSparkle;
	public tk2dTextMesh videoText, giftTxt,moneyToPrizeTxt;
	public GiftPanel giftPanel;
	public HatchCharacterPanel characterPanel;
	/// <summary>
	/// Set once the gift is claimed on this showing, so MyUpdate stops rewriting the gift button
	/// and text. MyEnable clears it.
	/// </summary>
	bool earnedThisTime;
	
	[Header("tutorial image bit")]
	public Material carImage;
	public GameObject cameraPrefab;
	RenderTexture rt;
	Camera renderCamera;
	
	/// <summary>
	/// Guards SetUp so the material, render texture and camera are created once and reused on later
	/// captures.
	/// </summary>
	bool setUp;
	public override void MyStart ()
	{
		carSelectBtn.OnClick += CarSelectBtn_OnClick;
		continueBtn.OnClick += ContinueBtn_OnClick;
		
		barPositions = new Vector3[slideInBars.Length];
		for(int i = 0; i < slideInBars.Length; i ++)
		{
			barPositions[i] = slideInBars[i].transform.localPosition;
		}
		
		videoBtn.OnClick += VideoClick;
		characterBtn.OnClick += CharacterBtn_OnClick;
		giftBtn.OnClick += GiftBtn_OnClick;
		AVUnityAdsManager.Instance.OnVideoWatched += VideoWatched;
	}
	void ContinueBtn_OnClick ()
	{
		// Leaving while the tutorial flag is set clears it, logs completion and connects to the
		// network; otherwise the match room is left. Both paths return to the start screen.
		if(GameData.InTutorial)
		{
			GameData.InTutorial = false;
			AnalyticsManager.LogEvent("Tutorial","Completed","Completed",0);
			AnalyticsManager.LogFireBaseEvent("Tutorial", new FireBaseAnalytics.AnalyticsEventKey[]{new FireBaseAnalytics.AnalyticsEventKey("Action","Completed")});
			NetworkManager.Instance.ConnectToPhoton();
			
		}
		else
		{
			PhotonNetwork.LeaveRoom();
		}
		
		
		MenuManager.Instance.ShowStartScreen();	
		MenuManager.Instance.CheckForInterstitials();	
		AVAdMobManager.Instance.HideBanner();
	}
	
	void CarSelectBtn_OnClick ()
	{
		MenuManager.Instance.ShowCharacterSelectScreen();	
		AVAdMobManager.Instance.HideBanner();
	}
	
	public override void MyEnable ()
	{
		x21.SetActive(false);
		x22.SetActive(false);
		x23.SetActive(false);
		x24.SetActive(false);
		AnalyticsManager.LogPageView("End Game");
		timeRemaining.gameObject.SetActive(false);
		// The play count rises on every enable, and every fifth play (5, 10, 15) sends an
		// analytics event. The plays leaderboard is updated each time.
		SaveData.TotalPlays ++;
		if(SaveData.TotalPlays %5 == 0)
		{
			AnalyticsManager.LogEvent("Games Played", "Games Played", ""+SaveData.TotalPlays,0);
		}
		AVGameServices.Instance.UpdateLeaderboard(AVAppConstants.LeaderboardArray[1],SaveData.TotalPlays);
		if(GameData.InTutorial)	
		{
			UpdateTutorialScores();
		}
		else
		{
			UpdateScores();
		}
		// Posted after the score update so it includes any points just awarded.
		AVGameServices.Instance.UpdateLeaderboard(AVAppConstants.LeaderboardArray[2],SaveData.TotalPoints);
		
		giftBtn.gameObject.SetActive(true);
		giftTxt.text = "free gift";
		earnedThisTime = false;
		SlideInBars();
		AVAchievementManager.Instance.AddProgressToAchievements(AVAchievementID.AchievementType.PlayGames,1);
		
		AVAdMobManager.Instance.ShowBannerWithConfiguration(AVAdPositionConfiguration.eAdConfigBottomCenter);
		
		videoBtn.gameObject.SetActive(true);
		videoText.text = "free coins";
		
		// Mutes each Motor found in the scene once the results screen opens.
		Motor[] players = FindObjectsOfType<Motor>();
		for(int i = 0; i < players.Length; i++)		
		{
			
			players[i].Mute();
			
		}
		
	}
	void UpdateScores()
	{
		 LobbyInfo[] players = FindObjectsOfType<LobbyInfo>();
		List<LobbyInfo> orderList = new List<LobbyInfo>();
		for(int i = 0; i < players.Length; i ++)		
		{
			orderList.Add(players[i]);
			
		}
		// Sorts by score, highest first. On equal scores the local player comes first, then
		// userName order by string.CompareTo. For example, scores 30, 50 and 50 (mine) sort as
		// mine, the other 50, then 30.
		orderList.Sort( 
			(LobbyInfo p1, LobbyInfo p2) => {
				if(p1.score == p2.score)
				{
					if(p1 == p2)
					{
						return 0;
					}
					else if(p1.IsMine())
					{
						return -1;
					}
					else if(p2.IsMine())
					{
						return 1;
					}
					return p1.userName.CompareTo(p2.userName);
				}
				// Negating CompareTo gives descending order. For example, 10 against 40 yields 1,
				// so 40 sorts first.
				return - p1.score.CompareTo(p2.score);
			});
		player1.text = string.Empty;
		player2.text = string.Empty;
		player3.text = string.Empty;
		player4.text = string.Empty;
		// A row pays out only when its playerID equals the network player's ID.
		int playerID = PhotonNetwork.player.ID;
		if(orderList.Count>0)
		{
			player1.text = ProfanityFilter.FilterString(orderList[0].userName);
			player1Score.text = orderList[0].score +string.Empty;
			
			if(orderList[0].playerID == playerID)
			{
				// First place also adds a win, achievement progress and a wins leaderboard update.
				// With the coin doubler the prize is added twice and x21 is shown.
				SaveData.Coins+=GameConstants.FIRST_PLACE_PRIZE;
				SaveData.TotalPoints+=orderList[0].score;
				AVAchievementManager.Instance.AddProgressToAchievements(AVAchievementID.AchievementType.WinGames,1);
				SaveData.Wins++;
				AVGameServices.Instance.UpdateLeaderboard(AVAppConstants.LeaderboardArray[0],SaveData.Wins);
				if(SaveData.CoinDoubler)
				{
					x21.SetActive(true);
					SaveData.Coins+=GameConstants.FIRST_PLACE_PRIZE;
				}
				MyAudioManager.Instance.PlaySound(MyAudioManager.Instance.victory , false);
			}
			// The image comes from the LobbyInfo looked up by the winner's user name. If none is
			// found, the renderer keeps its previous material.
			LobbyInfo li = LobbyInfo.GetLobbyer( orderList[0].userName );
			if(li!=null)
			{
				imageRenderer.material =li.carImage;
			}
		}
		if(orderList.Count>1)
		{
			// Rows two to four follow the first row's pattern with their own prize constant and x
			// marker, but add no win, achievement or victory sound.
			player2Score.text = orderList[1].score +string.Empty;
			player2.text = ProfanityFilter.FilterString(orderList[1].userName);
			if(orderList[1].playerID == playerID)
			{
				SaveData.Coins+=GameConstants.SECOND_PLACE_PRIZE;
				SaveData.TotalPoints+=orderList[1].score;
				if(SaveData.CoinDoubler)
				{
					x22.SetActive(true);
					SaveData.Coins+=GameConstants.SECOND_PLACE_PRIZE;
				}
			}
		}
		if(orderList.Count>2)
		{
			player3Score.text = orderList[2].score +string.Empty;
			player3.text = ProfanityFilter.FilterString(orderList[2].userName);
			if(orderList[2].playerID == playerID)
			{
				SaveData.Coins+=GameConstants.THIRD_PLACE_PRIZE;
				SaveData.TotalPoints+=orderList[2].score;
				if(SaveData.CoinDoubler)
				{
					x23.SetActive(true);
					SaveData.Coins+=GameConstants.THIRD_PLACE_PRIZE;
				}
			}
		}
		if(orderList.Count>3)
		{
			player4Score.text = orderList[3].score +string.Empty;
			player4.text = ProfanityFilter.FilterString(orderList[3].userName);
			if(orderList[3].playerID == playerID)
			{
				SaveData.Coins+=GameConstants.FOURTH_PLACE_PRIZE;
				SaveData.TotalPoints+=orderList[3].score;
				if(SaveData.CoinDoubler)
				{
					x24.SetActive(true);
					SaveData.Coins+=GameConstants.FOURTH_PLACE_PRIZE;
				}
			}
		}
	}
	void UpdateTutorialScores()
	{
		GameData.InTutorial = false;
		AnalyticsManager.LogEvent("Tutorial","Completed","Completed",0);
		AnalyticsManager.LogFireBaseEvent("Tutorial", new FireBaseAnalytics.AnalyticsEventKey[]{new FireBaseAnalytics.AnalyticsEventKey("Action","Completed")});
		SaveData.CompletedTutorial = true;
		// Ties fall back to the Motor's object name. A row counts as the player's when its Motor
		// is not AI controlled, and that row is labeled "me".
		List<Motor> orderList = LevelInfo.Instance.GetLocalPlayers();
		orderList.Sort( 
			(Motor p1, Motor p2) => {
				if(p1.score == p2.score)
				{
					if(p1 == p2)
					{
						return 0;
					}
					else if(p1.IsMine())
					{
						return -1;
					}
					else if(p2.IsMine())
					{
						return 1;
					}
					return p1.name.CompareTo(p2.name);
				}
				return - p1.score.CompareTo(p2.score);
			});
		player1.text = string.Empty;
		player2.text = string.Empty;
		player3.text = string.Empty;
		player4.text = string.Empty;
		if(orderList.Count>0)
		{
			// Starts the winner photo capture before the rows are filled; the capture completes
			// after an end-of-frame wait.
			UpdateImage(orderList[0]);
			player1Score.text = orderList[0].score +string.Empty;
			player1.text = orderList[0].name;
			
			if(!orderList[0].IsAIControlled())
			{
				SaveData.Coins+=GameConstants.FIRST_PLACE_PRIZE;
				SaveData.TotalPoints+=orderList[0].score;
				AVAchievementManager.Instance.AddProgressToAchievements(AVAchievementID.AchievementType.WinGames,1);
				SaveData.Wins++;
				AVGameServices.Instance.UpdateLeaderboard(AVAppConstants.LeaderboardArray[0],SaveData.Wins);
				player1.text = "me";
				MyAudioManager.Instance.PlaySound(MyAudioManager.Instance.victory , false);
				if(SaveData.CoinDoubler)
				{
					x21.SetActive(true);
					SaveData.Coins+=GameConstants.FIRST_PLACE_PRIZE;
				}
				
			}
		}
		if(orderList.Count>1)
		{
			player2Score.text = orderList[1].score +string.Empty;
			player2.text = orderList[1].name;
			if(!orderList[1].IsAIControlled())
			{
				SaveData.Coins+=GameConstants.SECOND_PLACE_PRIZE;
				SaveData.TotalPoints+=orderList[1].score;
				player2.text = "me";
				if(SaveData.CoinDoubler)
				{
					x22.SetActive(true);
					SaveData.Coins+=GameConstants.SECOND_PLACE_PRIZE;
				}
			}
		}
		if(orderList.Count>2)
		{
			player3Score.text = orderList[2].score +string.Empty;
			player3.text = orderList[2].name;
			if(!orderList[2].IsAIControlled())
			{
				SaveData.Coins+=GameConstants.THIRD_PLACE_PRIZE;
				SaveData.TotalPoints+=orderList[2].score;
				player3.text = "me";
				if(SaveData.CoinDoubler)
				{
					x23.SetActive(true);
					SaveData.Coins+=GameConstants.THIRD_PLACE_PRIZE;
				}
			}
		}
		if(orderList.Count>3)
		{
			player4Score.text = orderList[3].score +string.Empty;
			player4.text = orderList[3].name;
			if(!orderList[3].IsAIControlled())
			{
				SaveData.Coins+=GameConstants.FOURTH_PLACE_PRIZE;
				SaveData.TotalPoints+=orderList[3].score;
				player4.text = "me";
				if(SaveData.CoinDoubler)
				{
					x24.SetActive(true);
					SaveData.Coins+=GameConstants.FOURTH_PLACE_PRIZE;
				}
			}
		}
	}
	
	public override void MyUpdate ()
	{
		if(!characterBtn.gameObject.activeSelf)
		{
		
			// Once coins reach 100, the character button appears and the countdown text hides.
			// Below that, the text shows the shortfall, e.g. 70 coins gives "30 To go".
			if(SaveData.Coins >= 100)
			{
				characterBtn.gameObject.SetActive(true);
				moneyToPrizeTxt.gameObject.SetActive(false);
				
			}
			else
			{
				moneyToPrizeTxt.text = (100-SaveData.Coins) + " To go";
			}
		}
		// SlideInBars hides bar 2 below 100 coins, so this slides it in if coins cross 100 while
		// the screen is open.
		if(SaveData.Coins >= 100 && !slideInBars[2].activeSelf)
		{
			slideInBars[2].SetActive(true);
			
			Hashtable tweenArgs = new Hashtable();
			tweenArgs.Add("x",barPositions[2].x);
			tweenArgs.Add("time",0.3f);
			tweenArgs.Add("isLocal",true);	
			iTween.MoveTo(slideInBars[2], tweenArgs);
		}
		NetworkManager.Instance.MyUpdate();
		// At zero or less the gift button shows. Otherwise the label uses (int)cooldown with S
		// below 60, (int)(cooldown/60 + 1) with M below 3600, and (int)(cooldown/3600 + 1) with H.
		// For example, 125 gives 3M and 3700 gives 2H.
		double cooldown = RetentionSaveData.GetTimeToNextGift();
		if(cooldown <= 0 && !earnedThisTime)
		{
			giftBtn.gameObject.SetActive(true);
			giftTxt.text = "Free Gift";			
		}
		else if(!earnedThisTime)
		{
			
			giftBtn.gameObject.SetActive(false);			
			if(cooldown < 60)
			{
				giftTxt.text = "Free Gift: "+(int)cooldown + "S";
			}
			else if(cooldown <60*60)
			{
				giftTxt.text = "Free Gift: " +(int)(cooldown/60+1) +"M";
			}
			else
			{
				giftTxt.text = "Free Gift: "+(int)(cooldown/60/60+1) + "H";
			}
		}
		
	}
	void SlideInBars()
	{
		// Before the first gift only bar 1 shows, before the free character bars 1 and 2 show, and
		// after both all three may show.
		bool[] toShow = new bool[3];
		if(RetentionSaveData.RecievedFirstGift == false)
		{
			toShow = new bool[]{false,true,false};
		}
		else if(!RetentionSaveData.RecievedFreeCharacter)
		{
			toShow = new bool[]{false,true,true};
		}
		else
		{
			toShow = new bool[]{true,true,true};
		}
		// A pending rate prompt forces bar 0 on and swaps ratePanel in for videoPanel. ShowRate is
		// cleared below, so each set flag prompts once.
		if(GameData.ShowRate && !SaveData.Rated)
		{
			Debug.Log("showing rate");
			toShow[0] = true;
			ratePanel.SetActive(true);
			videoPanel.SetActive(false);
		}
		else
		{
			ratePanel.SetActive(false);
			videoPanel.SetActive(true);
		}
		if(toShow[0])
		{
			Debug.Log("total plays = " + SaveData.TotalPlays + " lastVideo = " +SaveData.LastVideoPlayCount);
			// Bar 0 stays hidden within one play of the last video request. For example,
			// LastVideoPlayCount 10 hides it at plays 10 and 11 and allows it at 12.
			if(SaveData.TotalPlays <= SaveData.LastVideoPlayCount +1)
			{
				toShow[0] = false;
			}
			
		}
		// Bar 2 needs at least 100 coins; when it is skipped, ToShowBottomBar is decremented.
		if(toShow[2] && SaveData.Coins<100)
		{
			GameData.ToShowBottomBar--;
			toShow[2] = false;
		}
		GameData.ShowRate = false;
		float toDelay = 0.5f;
		for(int i = 0; i < slideInBars.Length; i ++)
		{
			// Each bar starts 12 units right of its resting spot. Shown bars tween back over 0.3
			// s, starting at 0.5 s and staggered by 0.25 s, so the shown bars start at 0.5, 0.75
			// and 1.0.
			slideInBars[i].transform.localPosition = barPositions[i] + new Vector3(12,0,0);
			if(toShow[i])
			{
				
				slideInBars[i].SetActive(true);
				Hashtable tweenArgs = new Hashtable();
				tweenArgs.Add("x",barPositions[i].x);
				tweenArgs.Add("time",0.3f);
				tweenArgs.Add("isLocal",true);	
				tweenArgs.Add("delay",toDelay);
				iTween.MoveTo(slideInBars[i], tweenArgs);
				toDelay+=0.25f;
			}
			else
			{
				slideInBars[i].SetActive(false);
			}
		}
		
	}
	void CharacterBtn_OnClick ()
	{
		// Setting this flag makes SlideInBars offer all three bars on later enables.
		RetentionSaveData.RecievedFreeCharacter = true;
		characterPanel.gameObject.SetActive(true);
		characterPanel.returnToAdvert = true;
		characterPanel.parentHasBackGround = true;
		characterPanel.MyEnable();
		AVAdMobManager.Instance.HideBanner();
	}
	
	void GiftBtn_OnClick ()
	{
		
		giftPanel.gameObject.SetActive(true);
		giftBtn.gameObject.SetActive(false);
		// The panel returns the amount it animates. The claim is recorded, and earnedThisTime
		// stops MyUpdate from re-showing the button until the next enable.
		int amount = giftPanel.AnimateAmount();
		giftTxt.text = "Earned " + amount;
		earnedThisTime = true;
		RetentionSaveData.ClaimGift();
		AVAdMobManager.Instance.HideBanner();
	}
	void VideoWatched(string obj)
	{
		AnalyticsManager.LogEvent("WatchVideo");
		// Each watched-video callback adds 20 coins and hides the video button until MyEnable
		// shows it again.
		SaveData.Coins += 20;
		videoText.text = "Earned 20";
		videoBtn.gameObject.SetActive(false);
	}
	void VideoClick()
	{
		if(AVUnityAdsManager.Instance.VideoAvailable())
		{
			// Sets the next video time 150 to 209 game-time units ahead and stores the play count
			// that SlideInBars uses to hold bar 0 back.
			SaveData.NextVideoTime = SaveData.GameTime + 150 + UnityEngine.Random.Range (0,60);
			SaveData.LastVideoPlayCount = SaveData.TotalPlays;
			Debug.Log("Setting LastVideoPlayCount to " +SaveData.LastVideoPlayCount);
			AVUnityAdsManager.Instance.ShowVideo();
			AnalyticsManager.LogEvent("RequestVideo");
		}
		else
		{
			AVMsgBox.Show("No Video","No Video Available",AVMsgBoxType.OK);
		}
	}
	//tutorial image bit:
	/**
	 * So what happens is this - a photo shoot is set up above the game environment - so above stuntway - this is a new layer - 
	 * Then a camera and a 3dcharacter is positioned in that layer - and the camete is angeld to take a picture - 
	 * then this picture is applied as a texture to the emd of the mulptiplayer screen - 
	 * 
	 * this is looped through every time this screen is shown to apply the corrects character
	 * 
	 * 
	 */
	void SetUp()
	{
		// Builds a 512x512 ARGB32 render texture with 16-bit depth and 2x antialiasing. An
		// inactive camera, parented to this screen, renders into it, and a material shows it on
		// imageRenderer.
		if(!setUp)
		{
			setUp = true;
			carImage = new Material(Shader.Find("TorriRo/Unlit/mobile"));
			rt = new RenderTexture(512,512,16,RenderTextureFormat.ARGB32);
			rt.antiAliasing = 2;
			rt.Create();
			GameObject camPhotoOb = Instantiate(cameraPrefab);
			
			renderCamera = camPhotoOb.GetComponent<Camera>();
			renderCamera.targetTexture = rt;
			renderCamera.gameObject.SetActive(false);
			renderCamera.transform.parent = this.transform;
			carImage.SetTexture("_MainTex",rt);
			imageRenderer.material = carImage;
			
		}
		
		
		
	}
	
	void UpdateImage(Motor winner)
	{
		StartCoroutine(CaptureNewImage(winner));
	}
	IEnumerator CaptureNewImage(Motor winner)
	{
		SetUp();
		
		
		// The winner's prefab is loaded from Resources by prefabName, moved with all its children
		// onto the character select layer, and placed under the camera at a fixed offset and
		// angle.
		GameObject vehiclePrefab = (GameObject)Resources.Load(winner.prefabName);
		GameObject instance = Instantiate(vehiclePrefab);
		
		
		SetLayerRecursively(instance, GameLayers.CHARACTER_SELECT_LAYER);
		instance.transform.parent = renderCamera.transform;
		instance.transform.localPosition = new Vector3(0,-3.5f,11.5f);
		instance.transform.localRotation = Quaternion.Euler(5,241,0);
	
		// The camera is active only until the end of this frame, then disabled and the copy
		// destroyed, leaving the rendered image in the texture.
		renderCamera.gameObject.SetActive(true);
		yield return new WaitForEndOfFrame();
		
		renderCamera.gameObject.SetActive(false);
		
		Destroy(instance);
	}
	
	/// <summary>
	/// Depth-first: sets the layer on the object, then on each child and its descendants.
	/// </summary>
	void SetLayerRecursively(GameObject obj, int newLayer)
	{
		obj.layer = newLayer;
		foreach (Transform child in obj.transform) {
			SetLayerRecursively(child.gameObject, newLayer);
		}        
	}
	
	
}
