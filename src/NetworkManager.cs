/*
 * Drives the Photon connection and room lifecycle and sets up the lobby and level objects the rest
 * of the game reads. Photon callbacks update the connectedToPhoton and isInRoom flags, create or
 * join rooms, and spawn LobbyInfo and LevelInfo; StartTutorial builds the same objects locally
 * without the network. A region change takes two steps: ConnectToRegion disconnects, and the
 * disconnect callback reconnects to the stored region. CreatePlayer spawns the car at the start
 * position LevelInfo gives for this client's ID.
 */
using UnityEngine;
using static FireBaseAnalytics;

public class NetworkManager : Photon.PunBehaviour
{
	const string GAME_VERSION = "v0.0.1";

	public GameController gameController;
    private GameObject player;
    public HUD hud;
    public LobbyInfo lobbyInfo;
    private bool connectedToPhoton = false;
    private static NetworkManager m_Instance;
    bool reconnectToRegion;
    CloudRegionCode newRegion;

    /// <summary>
    /// Guards room setup so the lobby objects are created once per room; StartTutorial sets it too.
    /// </summary>
    bool isInRoom;
    public static NetworkManager Instance
    {
        get
        {
            return m_Instance;
        }
    }

    void Start()
    {
        m_Instance = this;
    }

    public bool IsPlayingMultiplayer()
    {
        return connectedToPhoton;
    }

    public void ConnectToPhoton()
    {
        if (!connectedToPhoton)
        {

            PhotonNetwork.ConnectUsingSettings(GAME_VERSION);
        }
    }

    public CloudRegionCode GetCurrentRegion()
    {
        if ((PhotonNetwork.networkingPeer != null))
        {
            return PhotonNetwork.networkingPeer.CloudRegion;
        }
        return CloudRegionCode.none;
    }

    public void ConnectToRegion(CloudRegionCode region)
    {
        // OnDisconnectedFromPhoton reads the flag and region and reconnects once the disconnect
        // completes.
        reconnectToRegion = true;
        newRegion = region;
        PhotonNetwork.Disconnect();
    }

    public void DisconnectFromPhoton()
    {
        if (connectedToPhoton)
        {
            PhotonNetwork.Disconnect();
        }
    }

    void OnConnectedToPhoton()
    {
        connectedToPhoton = true;
        PhotonNetwork.player.name = SaveData.UserName;
    }

    void OnDisconnectedFromPhoton()
    {
        connectedToPhoton = false;
        isInRoom = false;
        if (reconnectToRegion)
        {
            reconnectToRegion = false;
            PhotonNetwork.ConnectToRegion(newRegion, GAME_VERSION);
        }
    }

    void OnJoinedLobby()
    {
    }

    public bool IsInGameLobby()
    {
        return isInRoom;
    }

    void OnLeftRoom()
    {
        lobbyInfo = null;
        isInRoom = false;
        LevelInfo.ClearInstance();
    }
    void OnPhotonRandomJoinFailed(object[] codeAndMsg)
    {
        // When no room can be joined at random, a public room is made for up to 4 players, with
        // 'private' set to false and exposed to lobby listings. Its name is the user name plus a
        // random number from 0 to 99999. JoinOrCreate joins instead if that name already exists.
        // OnCreatedRoom reads the map size and target set here.
        RoomOptions roomOptions = new RoomOptions() { isVisible = true, maxPlayers = 4, PlayerTtl = 1000, customRoomProperties = new ExitGames.Client.Photon.Hashtable() { { "private", false } }, customRoomPropertiesForLobby = new string[] { "private" } };
        string roomName = SaveData.UserName + Random.Range(0, 100000);
        GameData.mapSize = 1;
        GameData.targetScore = 50;
        PhotonNetwork.JoinOrCreateRoom(roomName, roomOptions, TypedLobby.Default);
    }

    void OnPhotonCreateRoomFailed(object[] codeAndMsg)
    {
        AVMsgBox.Show("An Error Occurred", (string)codeAndMsg[1]);
    }

    void OnCreatedRoom()
    {
        // The creator of a room gets both this callback and OnJoinedRoom. Whichever runs first
        // sets isInRoom, so the other skips setup.
        if (!isInRoom)
        {
            isInRoom = true;
			GameObject obj = PhotonNetwork.Instantiate("LobbyInfo", Vector3.zero, Quaternion.Euler(Vector3.zero), 0);
            lobbyInfo = obj.GetComponent<LobbyInfo>();
            lobbyInfo.SetMine();
            // The area is built to get its IDs, which reach the scene-owned LevelInfo as
            // instantiation data and as a field. Outside the tutorial, ShowPreGameLobby below then
            // clears the built world, and the IDs remain in LevelInfo.
            string[] IDs = gameController.CreateArea(GameData.mapSize);
            GameObject levObj = PhotonNetwork.InstantiateSceneObject("LevelInfo", Vector3.zero, Quaternion.Euler(Vector3.zero), 0, IDs);
            LevelInfo levInfo = levObj.GetComponent<LevelInfo>();
            levInfo.IDs = IDs;
            levInfo.size = GameData.mapSize;
            levInfo.targetScore = GameData.targetScore;
            levInfo.roundTime = GameData.roundTime;
            MenuManager.Instance.ShowPreGameLobby();
            // The creator is added to the roster here; OnPhotonPlayerConnected adds later
            // arrivals.
            levInfo.AddPlayer(PhotonNetwork.player.ID);
        }
    }

    void OnJoinedRoom()
    {
        if (!isInRoom)
        {
            // A private room's password is known only inside it; a wrong one leaves before the player shows.
            string password = (string)PhotonNetwork.room.customProperties["password"];
            if (password != null && password != GameData.roomPassword)
            {
                PhotonNetwork.LeaveRoom();
                AVMsgBox.Show("Wrong Password", "The password for this room is not correct.");
                return;
            }
            isInRoom = true;
			GameObject obj = PhotonNetwork.Instantiate("LobbyInfo", Vector3.zero, Quaternion.Euler(Vector3.zero), 0);
            lobbyInfo = obj.GetComponent<LobbyInfo>();
            lobbyInfo.SetMine();
            MenuManager.Instance.ShowPreGameLobby();
        }
    }

	public void StartTutorial()
	{
		// GameData is filled first because the LevelInfo setup below copies these values.
		GameData.mapSize = 1;
		GameData.roundTime = GameConstants.ROUND_TIME;
		GameData.targetScore = 25;
		GameData.InTutorial = true;

        AnalyticsManager.LogEvent("Tutorial", "Started", "Started", 0);
        AnalyticsManager.LogFireBaseEvent("Tutorial", new AnalyticsEventKey("Action", "Started"));

        isInRoom = true;

        // Both info objects come from Resources through a plain Instantiate, so they exist only on
        // this device.
        GameObject infoPrefab = (GameObject)Resources.Load("LobbyInfo");
		GameObject lobbyObj = (GameObject)GameObject.Instantiate(infoPrefab, Vector3.zero, Quaternion.Euler(Vector3.zero));
        lobbyInfo = lobbyObj.GetComponent<LobbyInfo>();
        lobbyInfo.SetMine();
		lobbyInfo.userName = SaveData.UserName;
		lobbyInfo.currentVehicle = SaveData.CurrentCar;

        GameObject levelPrefab = (GameObject)Resources.Load("LevelInfo");
        GameObject levObj = (GameObject)GameObject.Instantiate(levelPrefab, Vector3.zero, Quaternion.Euler(Vector3.zero));
        LevelInfo levInfo = levObj.GetComponent<LevelInfo>();
		levInfo.size = GameData.mapSize;
		levInfo.targetScore = GameData.targetScore;
		levInfo.roundTime = GameData.roundTime;
		levInfo.SetSinglePlayer(true);
		// The area is built before ShowPreGameLobby, which keeps it because InTutorial is already
		// true.
		gameController.CreateArea(GameConstants.SINGLE_PLAYER_MAP_SIZE);
		gameController.ClearPlayerCar();
        gameController.CreateSinglePlayerCar();
        MenuManager.Instance.ShowPreGameLobby();
	}

	public void StartLevel()
    {
		// Records the IDs of the world already built; in single player no car is spawned here.
		string[] IDs = gameController.GetIDS();
		LevelInfo.Instance.IDs = IDs;
		if(!LevelInfo.Instance.isSinglePlayer)
		{
        	CreatePlayer();
		}
    }


	public void LeaveRoom()
	{
		PhotonNetwork.LeaveRoom();
		// Sends the queued leave at once, before the level is torn down locally.
		PhotonNetwork.networkingPeer.SendOutgoingCommands();
		ClearLevel();
		LevelInfo.ClearInstance();
		MenuManager.Instance.ShowStartScreen();
		
	}
	

    public void StartLevel(string[] ids)
    {
        gameController.CreateAreaFromLevelInfo(ids);
        CreatePlayer();

    }

    public void CreateLevelAsync(string[] ids)
    {
        gameController.CreateAreaFromLevelInfoAsync(ids);
        CreatePlayer();
    }

    public void CreatePlayer()
    {
        // The spawn slot comes from LevelInfo, indexed by this client's Photon player ID, even in
        // the tutorial.
        Transform spawnPoint = MenuManager.Instance.gameController.GetSpawnPoint(GetSpawnPosition());

		if(GameData.InTutorial)
		{
			// The car name from save data serves both as a Resources path for the local tutorial
			// copy and as the networked prefab name.
			GameObject obj = (GameObject)Resources.Load(SaveData.CurrentCar);
			player = (GameObject)GameObject.Instantiate(obj, spawnPoint.position, spawnPoint.rotation);
		}
		else
		{
			player = PhotonNetwork.Instantiate(SaveData.CurrentCar, spawnPoint.position, spawnPoint.rotation, 0);
		}
		
        
        gameController.SetPlayer(player.GetComponent<Motor>());
        player.GetComponent<Motor>().SetHUD(hud);
		if(PhotonNetwork.connected)
		{
			player.GetComponent<Motor>().SetID(PhotonNetwork.player.ID);
		}
    }

    int GetSpawnPosition()
    {
        
        int position = PhotonNetwork.player.ID;
        return LevelInfo.Instance.GetStartPosition(position);
    }

    public void ClearLevel()
    {
        gameController.ClearWorld();
		// The player object is removed only while connected. A tutorial car was made with
		// Instantiate and needs Destroy, while a networked car needs PhotonNetwork.Destroy so
		// other clients drop it too.
		if (IsPlayingMultiplayer())
		{
			if (GameData.InTutorial)
			{
				Destroy(player);
			}
			else if(player != null)
			{
				PhotonNetwork.Destroy(player);
			}
		}
    }

    public void PreMakeLevel()
    {
        string[] IDs = gameController.CreateArea(GameConstants.MAP_SIZE);
        LevelInfo.Instance.IDs = IDs;
    }

    public void MyUpdate()
    {
        if(LevelInfo.Instance != null)
        {
            LevelInfo.Instance.MyUpdate();
        }  
    }

    void OnPhotonPlayerConnected(PhotonPlayer newPlayer)
    {
        // Keeps the LevelInfo roster in step with arrivals and departures; LevelInfo.Instance must
        // exist when these callbacks fire.
        LevelInfo.Instance.AddPlayer(newPlayer.ID);
        MyAudioManager.Instance.PlaySound(MyAudioManager.Instance.playerJoined);
    }

    void OnPhotonPlayerDisconnected(PhotonPlayer otherPlayer)
    {
        LevelInfo.Instance.RemovePlayer(otherPlayer.ID);
        MyAudioManager.Instance.PlaySound(MyAudioManager.Instance.playerLeft);
    }
}
