/*
 * Switches the game's UI between screens and runs what each switch needs, such as rebuilding the
 * single-player world, clearing it for a lobby, or showing rating prompts and ads. Screen changes
 * after startup go through ShowMenu, which hides the current screen, records it as the previous
 * one through the currentMenu setter, shows the new one and sets the background and top bar from
 * the new screen's flags. Start hides every screen but the start screen and assigns the static
 * Instance that other objects read. Each frame only the current screen gets MyUpdate.
 */
using UnityEngine;
using System.Collections;
using System;
using static FireBaseAnalytics;

public class MenuManager : MonoBehaviour {
    [SerializeField]
    private Menu m_CurrentMenu;
	/// <summary>
	/// Written only by the currentMenu setter, so it trails exactly one switch behind; there is no
	/// longer history.
	/// </summary>
	private Menu previousMenu;
    public Menu startScreen;
    public Menu lobbyScreen;
    public HUD hud;
	public Menu endMultiplayerScreen;
	public Menu preGameLobby;
	public Menu characterSelectScreen;
	public Menu roomCreateScreen;
	public Menu endSinglePlayerScreen;
	public Menu settingsScreen;
    public GameController gameController;
	public HiddenCarUnlockPanel hiddenCars;
	public GameObject background;
	public GameObject topBar;
	public GameObject gameRoot;
    public GameObject menuMusic;
    public AudioSource[] audioSources;
    public GameObject houseAd;
    /// <summary>
    /// Assigned partway through Start, so Instance returns null to any caller that runs before
    /// then.
    /// </summary>
    private static MenuManager m_Instance;

    Menu currentMenu
    {
        get
        {
            return m_CurrentMenu;
        }
        set
        {
            previousMenu = m_CurrentMenu;
            m_CurrentMenu = value;
        }
    }

    public void CheckForInterstitials()
    {
        // Play counts pick the prompt. At exactly 2 plays the player is asked whether they enjoy
        // the game. From 3 on, (plays - 1) % 3 == 2 holds when plays is a multiple of 3, so 3, 6
        // and 9 show the house ad, while 4, 5, 7 and 8 show an interstitial. Counts below 2 show
        // nothing.
        if (SaveData.TotalPlays == 2)
        {
            AVMsgBox.Show("Are you enjoying this game?", "Are you enjoying this game?", AVMsgBoxType.YES_NO, (response) =>
            {
                if (response == AVMsgBoxResponse.YES)
                {
                    StartCoroutine(WaitToRate());
                }
            });
        }
        else if(SaveData.TotalPlays >= 3)
        {
            if ((SaveData.TotalPlays - 1) % 3 == 2)
            {
                houseAd.SetActive(true);
            }
            else
            {
                AVAdMobManager.Instance.ShowAbMobIntersitial();
            }
        }
    }

    IEnumerator WaitToRate()
    {
        // The rating prompt waits for the end of the frame instead of being shown from inside the
        // first box's response callback.
        yield return new WaitForEndOfFrame();
        AVMsgBox.Show("would you like to rate the game?", "would you like to rate the game?", AVMsgBoxType.YES_NO, (response) =>
        {
            if (response == AVMsgBoxResponse.YES)
            {
                AVRatingsManager.Instance.OpenStoreToRate();
            }
        });
    }
    public void DisableBackground()
    {
        background.SetActive(false);
    }

	public void DisableTopBar()
	{
		topBar.SetActive(false);
	}

    public void EnableBackground()
    {
        background.SetActive(true);
    }

	public void EnableTopBar()
	{
		topBar.SetActive(true);
	}

    void MuteGame()
    {
        Debug.Log("Muting game");
        // Pauses all sound through the global listener. Start wires this to the video-shown events
        // of both ad managers, and UnMuteGame to their dismissed events.
        AudioListener.pause = true;
    }

    void UnMuteGame()
    {
        Debug.Log("unmuting game");
        AudioListener.pause = false;
    }
    void Start()
    {
        Screen.sleepTimeout = SleepTimeout.NeverSleep;
        AVAdMobManager.Instance.CreateAdMobInterstitials();
        AVHouseAdManager.Instance.GetXMLFromServer(true);
        characterSelectScreen.MyStart();

        AVInAppUnity.Instance.RequestPurchasePrices();

        AVUnityAdsManager.Instance.OnVideoShown += MuteGame;
        AVUnityAdsManager.Instance.OnVideoDismissed += UnMuteGame;
        AVAdMobManager.Instance.OnVideoShown += MuteGame;
        AVAdMobManager.Instance.OnVideoDismissed += UnMuteGame;

        ProfanityFilter.LoadFilter();
        NetworkManager.Instance.ConnectToPhoton();
        m_Instance = this;
        currentMenu = startScreen;
        // Every screen is hidden first, so only the start screen is active once setup ends.
        lobbyScreen.gameObject.SetActive(false);
		endMultiplayerScreen.gameObject.SetActive(false);
        hud.gameObject.SetActive(false);
		characterSelectScreen.gameObject.SetActive(false);
		preGameLobby.gameObject.SetActive(false);
		roomCreateScreen.gameObject.SetActive(false);
		endSinglePlayerScreen.gameObject.SetActive(false);
		settingsScreen.gameObject.SetActive(false);
		settingsScreen.MyStart();
        startScreen.gameObject.SetActive(true);

        startScreen.transform.localPosition = new Vector3(0, 0, 10);
        lobbyScreen.transform.localPosition = new Vector3(0, 0, 10);
        endMultiplayerScreen.transform.localPosition = new Vector3(0, 0, 10);
        hud.transform.localPosition = new Vector3(0, 0, 10);
		characterSelectScreen.transform.localPosition = new Vector3(0, 0, 10);
		preGameLobby.transform.localPosition = new Vector3(0, 0, 10);
		roomCreateScreen.transform.localPosition = new Vector3(0, 0, 10);
		endSinglePlayerScreen.transform.localPosition = new Vector3(0, 0, 10);
		settingsScreen.transform.localPosition = new Vector3(0, 0, 10);
        
        // The first screen is enabled directly rather than through ShowMenu, so the background
        // keeps its scene state and only the top bar follows the screen's flag.
        currentMenu.MyEnable();
		endSinglePlayerScreen.MyStart();
		endMultiplayerScreen.MyStart();
        StartCoroutine(ReEnableMusic());
		topBar.SetActive(currentMenu.showTopBar);
        if (Application.internetReachability == NetworkReachability.NotReachable)
        {
            AVMsgBox.Show("No Internet", "Internet connection required to play");
        }
    }

    IEnumerator ReEnableMusic()
    {
        yield return new WaitForSeconds(.2f);
        for(int i = 0; i < audioSources.Length; i++)
        {
            audioSources[i].enabled = true;
        }
    }

	public void GoToPreviousMenu()
	{
		// ShowMenu records the screen it leaves, so two calls swap back. Going from lobby to
		// settings, one call returns to lobby and the next returns to settings.
		ShowMenu(previousMenu);
	}

    void Update()
    {
        currentMenu.MyUpdate();
    }

	public void ShowEndSinglePlayerScreen()
	{
		ShowMenu(endSinglePlayerScreen);
	}

	public void ReturnToTitle()
	{
		hiddenCars.CheckIfUnlocked();
        ShowMenu(startScreen);
        
	}

	public void ShowSettingsScreen()
	{
		ShowMenu(settingsScreen);
	}

	public void ShowCreateRoomScreen()
	{
		ShowMenu(roomCreateScreen);
	}

	public void StartTutorial()
	{
		gameController.StartSinglePlayerGame();
		ShowGameScreen();
	}

	public void ReturnToPreviousMenu()
	{
		// Going back to the title screen rebuilds its single-player scene. From character select
		// only the player's car is replaced; from any other screen the world is cleared and the
		// area and car are built again.
		if(previousMenu == startScreen)
		{
			if(currentMenu == characterSelectScreen)
			{
				gameController.ClearPlayerCar();
				gameController.CreateSinglePlayerCar();
			}
			else{
				gameController.ClearWorld();
				gameController.CreateArea(GameConstants.SINGLE_PLAYER_MAP_SIZE);
                gameController.CreateSinglePlayerCar();
			}
			
		}
		ShowMenu(previousMenu);
	}

    public void ShowLobby()
    {
        ShowMenu(lobbyScreen);
    }

	public void ShowCharacterSelectScreen()
	{
		ShowMenu(characterSelectScreen);
	}

    public void ShowStartScreen()
    {
        
        // The title screen expects a fresh single-player world, so the current one is cleared and
        // rebuilt before the screen shows.
        gameController.ClearWorld();
        gameController.CreateArea(GameConstants.SINGLE_PLAYER_MAP_SIZE);
        gameController.CreateSinglePlayerCar();
        ShowMenu(startScreen);
    }

	public void ShowPreGameLobby()
	{
		hiddenCars.CheckIfUnlocked();
		// In the tutorial, the world built by NetworkManager.StartTutorial must survive into the
		// lobby, so it is cleared only outside the tutorial.
		if(!GameData.InTutorial)
		{
			gameController.ClearWorld();
		}
		ShowMenu(preGameLobby);
	}

    void ShowMenu(Menu menu)
    {
        // The old screen is hidden before the setter records it as previous, and MyEnable runs
        // after the new screen is active. The background and top bar then follow the new screen's
        // flags.
        currentMenu.gameObject.SetActive(false);
        currentMenu = menu;
        currentMenu.gameObject.SetActive(true);
        currentMenu.MyEnable();
		background.SetActive(currentMenu.showBackground);
		topBar.SetActive(currentMenu.showTopBar);
    }

    public static MenuManager Instance
    {
        get
        {
            return m_Instance;
        }
    }

    public void ResumeAniations()
    {
        Animator[] anims = gameRoot.GetComponentsInChildren<Animator>(true);
        foreach (Animator anim in anims)
        {

            anim.enabled = true;
        }
    }


    public void StopAnimations()
    {
        Animator[] anims = gameRoot.GetComponentsInChildren<Animator>(true);
        foreach (Animator anim in anims)
        {
            anim.enabled = false;
        }
    }

    public void ShowGameScreen()
    {
        // lobbyInfo is null outside a room because NetworkManager clears it on leaving. Inside a
        // room, the ready flag is reset as play begins.
        if (NetworkManager.Instance.lobbyInfo != null)
        {
            NetworkManager.Instance.lobbyInfo.isReady = false;
        }
        ShowMenu(hud);
    }

	public void ShowEndMultiplayerScreen()
	{
		ShowMenu(endMultiplayerScreen);
	}

    void OnApplicationPause(bool pauseStatus)
    {
        // When the app goes to the background with notifications on and a gift count of at least
        // 3, a reminder is scheduled for the next gift time.
        if (pauseStatus && SaveData.Notifications)
        {
            if (SaveData.GiftCount >= 3)
            {
                string message = "Your Free Gift is ready!";
                // Integer Range(0, 3) yields 0, 1 or 2; 0 and 1 replace the message and 2 keeps
                // the default.
                var randModifier = UnityEngine.Random.Range(0, 3);
                if(randModifier == 0)
                {
                    message = "Come get your Free Gift!";
                } else if(randModifier == 1)
                {
                    message = "Open your Free Gift!";
                }
                AVNotificationsManager.Instance.CancelNotifications();
                AVNotificationsManager.Instance.SetNotification(RetentionSaveData.GetNextGiftTime(), "Smashy Cars", message);
            }
        }
    }

    public void NotifyCarPurchased(string purchaseReferenceName)
    {
        // Character select is re-enabled only while it is the current screen; otherwise the next
        // ShowMenu to it runs MyEnable anyway.
        if (m_CurrentMenu == characterSelectScreen)
        {
            characterSelectScreen.MyEnable();
        }
    }
}
