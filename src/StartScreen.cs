/*
 * Main start menu. Start builds a single-player area and car. MyUpdate drives the game controller
 * and keeps the lobby button enabled only while connected to Photon outside a room. Otherwise it
 * reconnects or leaves the room once a second. It also slides the options panel open or shut. The
 * lobby path asks for a username on first use, then either starts the tutorial or joins a random
 * non-private room.
 */
using UnityEngine;

public class StartScreen : Menu
{
	public tk2dUIItem singlePlayerBtn;
	public AVtk2dSlicedSpriteButton lobbyBtn;
	public AVtk2dSlicedSpriteButton carBtn;
	public tk2dUIItem optionsBtn, settingsBtn, achBtn, lbBtn, gamesBtn;
	public GameObject optionsPanel;
	/// <summary>
	/// Target state for the options panel; MyUpdate animates its y scale toward it.
	/// </summary>
	bool showingOptionsPanel;
	public GameController gameController;
	public GameObject pointerArrow;

	void Start()
	{
		lobbyBtn.OnClick += LobbyBtn_OnClick;
		singlePlayerBtn.OnClick += SinglePlayerBtn_OnClick;
		carBtn.OnClick += CarBtn_OnClick;

		gameController.CreateArea(GameConstants.SINGLE_PLAYER_MAP_SIZE, true);
		gameController.CreateSinglePlayerCar();

		optionsBtn.OnClick += OptionsBtn_OnClick;
		settingsBtn.OnClick += SettingsBtn_OnClick;
		achBtn.OnClick += AchBtn_OnClick;
		lbBtn.OnClick += LbBtn_OnClick;
		gamesBtn.OnClick += GamesBtn_OnClick;
		optionsPanel.transform.localScale = new Vector3(1,0,1);
	}

	void SetLayerRecursively(GameObject obj, int newLayer)
	{
		obj.layer = newLayer;
		
		foreach (Transform child in obj.transform)
		{
			SetLayerRecursively(child.gameObject, newLayer);
		}
	}

	void GamesBtn_OnClick()
	{
		AVRatingsManager.Instance.OpenStoreToOurGames();
	}

	void LbBtn_OnClick()
	{
		AVGameServices.Instance.ShowLeaderboards();
	}

	void AchBtn_OnClick()
	{
		AVGameServices.Instance.ShowAchievements();
	}

	void SettingsBtn_OnClick()
	{
		// Collapses the options panel at once, without animating it, before switching screens.
		optionsPanel.transform.localScale = new Vector3(1, 0, 1);
		showingOptionsPanel = false;
		MenuManager.Instance.ShowSettingsScreen();
	}


	void OptionsBtn_OnClick()
	{
		showingOptionsPanel = !showingOptionsPanel;
	}

	void SinglePlayerBtn_OnClick()
	{
		gameController.StartSinglePlayerGame();
		MenuManager.Instance.ShowGameScreen();
	}

	void CarBtn_OnClick()
	{
		MenuManager.Instance.ShowCharacterSelectScreen();
	}

	void LobbyBtn_OnClick()
	{
		// The first multiplayer visit prompts for a name with "Player" as the default; cancelling
		// does not start multiplayer.
		if (!SaveData.SetUserName)
		{
			AVTextInputBox.Show("Set Username","Player", AVTextInputBoxType.OK, 
				delegate(AVTextInputBoxResponse response, string text) { 
				if (response == AVTextInputBoxResponse.OK)
				{
					SaveData.SetUserName = true;
					SaveData.UserName = text;
					PhotonNetwork.player.name = SaveData.UserName;
					StartMulti();
				}
			}, -1);
		}
		else
		{
			StartMulti();
		}
	}

	void StartMulti()
	{
		// Destroys leftover lobby entries before any new room search.
		ClearLobbyInfo();
		if (!SaveData.CompletedTutorial)
		{
			NetworkManager.Instance.StartTutorial();
		}
		else
		{
			// make sure it's left first to stop host migration
			if (PhotonNetwork.room != null)
				PhotonNetwork.LeaveRoom();
			// Filters on the private property so only public rooms are matched.
			PhotonNetwork.JoinRandomRoom(new ExitGames.Client.Photon.Hashtable() { { "private", false } }, 0);
		}
	}
	
	void SetNameBtn_OnClick()
	{
		AVTextInputBox.Show("Set Username","Player", AVTextInputBoxType.OK,
			                    delegate(AVTextInputBoxResponse response, string text) {
			if (response == AVTextInputBoxResponse.OK)
			{
				SaveData.SetUserName = true;
				SaveData.UserName = text;
				MenuManager.Instance.ShowLobby();
			}
		}, 15); 
	}

	/// <summary>
	/// Countdown in seconds between reconnect or leave attempts.
	/// </summary>
	float toNextCheck = 1;

	public override void MyUpdate ()
	{
		if (PhotonNetwork.connected && PhotonNetwork.room == null)
		{
			lobbyBtn.SetEnabled(true);
		}
		else
		{
			lobbyBtn.SetEnabled(false);
			// Reached when disconnected or in a room; each second it reconnects or, if already
			// connected, leaves the room.
			toNextCheck -= Time.deltaTime;
			if (toNextCheck <= 0)
			{
				toNextCheck = 1;
				if (!PhotonNetwork.connected)
				{
					NetworkManager.Instance.ConnectToPhoton();
				}
				else if (PhotonNetwork.room != null)
				{
					PhotonNetwork.LeaveRoom();
				}
			}
		}
		// Pins the pointer arrow to the world origin each frame.
		pointerArrow.transform.position = Vector3.zero;


		gameController.MyUpdate();
		if (showingOptionsPanel)
		{
			if (optionsPanel.transform.localScale.y < 1)
			{
				// Grows 3 units per second, so a full open from 0 takes about a third of a second;
				// the clamp keeps it at exactly 1.
				optionsPanel.transform.localScale = new Vector3(1, optionsPanel.transform.localScale.y + Time.deltaTime * 3,1);
				if (optionsPanel.transform.localScale.y >= 1)
				{
					optionsPanel.transform.localScale = new Vector3(1, 1,1);
				}
			}
		}
		else
		{
			if (optionsPanel.transform.localScale.y > 0)
			{
				// Shrinks at the same rate and clamps at 0.
				optionsPanel.transform.localScale = new Vector3(1, optionsPanel.transform.localScale.y - Time.deltaTime * 3,1);
				if (optionsPanel.transform.localScale.y <= 0)
				{
					optionsPanel.transform.localScale = new Vector3(1, 0,1);
				}
			}
		}
	}

	public override void MyEnable ()
	{
		AnalyticsManager.LogPageView("Start Screen");
		ClearLobbyInfo();

		showingOptionsPanel = false;
		
		if (optionsPanel.transform.localScale.y > 0)
		{
			optionsPanel.transform.localScale = new Vector3(1, 0,1);
		}
		
	}

	public void ClearLobbyInfo()
	{
		// Scene-wide search; every LobbyInfo object found is destroyed.
		LobbyInfo[] li = GameObject.FindObjectsOfType<LobbyInfo>();
		for (int i = 0; i < li.Length; i++)
		{
			Destroy(li[i].gameObject);
		}
	}
}
