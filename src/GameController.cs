/*
 * Builds and tears down the tiled play area, spawns the local player and AI cars, and drives them
 * each physics step toward a shared target. Tiles come from TileLoader. CreateArea generates them
 * in one call, while CreateAreaFromLevelInfo or its one-tile-per-frame coroutine rebuilds them
 * from tile IDs. Edge pieces are added only after every tile exists. allMotorsInGame, aiMotors and
 * networkPlayers are shared lists kept in step by the spawn, network and clear methods. The target
 * is the flag while LevelInfo reports no escaper (ID -1), otherwise the matching network player.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class GameController : MonoBehaviour {
	public Motor player;
	public Transform cameraHolder;
	
	public List<Tile> tiles = new List<Tile>();

	public GameObject tunnelPrefab, noTunnelPrefab, cliffPrefab, cliffCornerPrefab, startPiecePrefab, canalPrefab;

	/// <summary>
	/// Prefab per edge-piece key, passed with inactives to every tile's AddEdgePieces. Keys are
	/// registered once in Start; Dictionary.Add throws if the same name is added twice.
	/// </summary>
	private Dictionary<string, GameObject> prefabs;
	/// <summary>
	/// Per-key pool lists, created empty alongside each prefab, which
	/// TileLoader.RecycleTileInstantly receives when the world is cleared.
	/// </summary>
	private Dictionary<string, List<GameObject>> inactives;
	public GameObject flag;

	public GameObject targetDisk;
	public HUD hud;

	public GameObject audioListener;
	private List<NetworkPlayer> networkPlayers = new List<NetworkPlayer>();
	private List<Vehicle> networkAIPlayers = new List<Vehicle>();
	
	/// <summary>
	/// True only once every tile and its edges exist; ClearWorld resets it, and it is polled
	/// through HasLoadedTiles while the coroutine runs.
	/// </summary>
	private bool hasLoadedTiles;

    public CharacterSelectScreen charSelectScreeen;

	/// <summary>
	/// Both dictionaries must be filled before any area is built, because AddEdgesToTiles hands
	/// them to each tile. The HUD's centre click is routed to the player's special.
	/// </summary>
	private void Start() {
		prefabs = new Dictionary<string, GameObject>();
		inactives = new Dictionary<string, List<GameObject>>();

		AddToDicts("tunnelPrefab", tunnelPrefab);
		AddToDicts("noTunnelPrefab", noTunnelPrefab);
		AddToDicts("cliffPrefab", cliffPrefab);
		AddToDicts("cliffCornerPrefab", cliffCornerPrefab);
		AddToDicts("startPrefab", startPiecePrefab);
		AddToDicts("canalPrefab", canalPrefab);
		hud.OnCentreClick+=TriggerSpecial;
	}

	void TriggerSpecial (){
		player.TriggerSpecial ();
	}

	void AddToDicts(string name, GameObject go) {
		prefabs.Add(name, go);
		inactives.Add(name, new List<GameObject>());
	}

    /// <summary>
    /// Any negative position falls back to the first spawn point; positions past the end of the
    /// list are not guarded. Index 0 is the local player's, and AI use pos + 1.
    /// </summary>
    public Transform GetSpawnPoint(int position)
    {
        if (position < 0)
        {
            return spawnPoints[0];
        }
        return spawnPoints[position];
    }
	
	/// <summary>
	/// Outside the tutorial a fresh LevelInfo is instantiated from Resources and marked single
	/// player; in the tutorial the existing LevelInfo singleton is reused. The flag is placed
	/// before any motor is registered, and only motors already in aiMotors are added, so
	/// CreateSinglePlayerCar has to run first for AI to take part.
	/// </summary>
	public void StartSinglePlayerGame() {
        LevelInfo li;
        if (!GameData.InTutorial)
        {
            GameObject prefab = Resources.Load("LevelInfo") as GameObject;

            GameObject instance = Instantiate(prefab);

            li = instance.GetComponent<LevelInfo>();
            li.SetSinglePlayer(true);
        }
        else
        {
            li = LevelInfo.Instance;
        }

        li.flagLocation = GetNewFlagPosition();
        // Lifted 0.1 units above the flag point; MyUpdate applies the same offset every frame.
        targetDisk.transform.position = li.flagLocation + new Vector3(0, 0.1f, 0);
        targetDisk.SetActive(true);
		li.AddSinglePlayerOrAI(player);
		
		for (int i = 0; i < aiMotors.Count; i++)
		{
			li.AddSinglePlayerOrAI(aiMotors[i]);
		}
	}
	
	/// <summary>
	/// Linear search over every tile: each tile reports its own nearest junction, and the one at
	/// the smallest straight-line distance wins, with ties keeping the earlier tile. Needs at least
	/// one tile, since tiles[0] seeds the search.
	/// </summary>
	public Vector3 GetNearestJunction(Vector3 location)
	{
        Vector3 shortestJunction = tiles[0].GetNearestJunctionLocation(location);
        float differenceForShortestJunction = (shortestJunction - location).magnitude;

        for (int i = 1; i < tiles.Count; i++)
        {
            Vector3 possibleNewShortestJunction = tiles[i].GetNearestJunctionLocation(location);
            float potentialDifference = (possibleNewShortestJunction - location).magnitude;
            if (potentialDifference < differenceForShortestJunction)
            {
                shortestJunction = possibleNewShortestJunction;
                differenceForShortestJunction = potentialDifference;
            }
        }

		return shortestJunction;
	}
	
	/// <summary>
	/// Same nearest-over-all-tiles search as GetNearestJunction, but each tile is asked for a free
	/// junction given every motor in the game and an AI junction point. That point is the flag
	/// location while no one has escaped (ID -1), otherwise the fixed point (400, 0, 400).
	/// </summary>
	public RoadInfo GetFreeNearestJunction(Vector3 location)
	{
		Vector3 AIJunction = new Vector3(400,0,400);
		if (LevelInfo.Instance.currentEscaperID == -1)
		{
			AIJunction = LevelInfo.Instance.flagLocation;
		}
        RoadInfo shortestJunction = tiles[0].GetNearestFreeJunction(location, allMotorsInGame, AIJunction);
        float differenceForShortestJunction = (shortestJunction.location - location).magnitude;

        for (int i = 1; i < tiles.Count; i++)
        {
            RoadInfo possibleNewShortestJunction = tiles[i].GetNearestFreeJunction(location, allMotorsInGame, AIJunction);
            float potentialDifference = (possibleNewShortestJunction.location - location).magnitude;
            if (potentialDifference < differenceForShortestJunction)
            {
                shortestJunction = possibleNewShortestJunction;
                differenceForShortestJunction = potentialDifference;
            }
        }

		return shortestJunction;
	}
	
	/// <summary>
	/// Every motor whose water-sound check runs each physics step: the local player, the AI, and
	/// network player motors.
	/// </summary>
	List<Motor> allMotorsInGame = new List<Motor>();
	/// <summary>
	/// Local AI motors only; FixedUpdate drives each of them, and StartSinglePlayerGame registers
	/// them with LevelInfo.
	/// </summary>
	List<Motor> aiMotors = new List<Motor>();
	
	public void SetPlayer(Motor motor)
	{
		player = motor;
		allMotorsInGame.Add(player);
	}
	
	/// <summary>
	/// Loads the car named by SaveData.CurrentCar, gives it ID 0 and the HUD, removes its
	/// PhotonView so it runs offline, and places it on spawn point 0. Three AI follow on spawn
	/// points 1 to 3, so at least four spawn points must be registered first.
	/// </summary>
	public void CreateSinglePlayerCar()
	{
		GameObject motorGo = Instantiate(Resources.Load<GameObject>(SaveData.CurrentCar));
		player = motorGo.GetComponentInChildren<Motor>();
		player.name = "me";
		player.enabled = true;
		player.SetHUD (hud);
		player.SetID(0);
		
		PhotonView pv = player.GetComponent<PhotonView>();
		Destroy(pv);
		
		Transform ts = GetSpawnPoint(0);
		player.transform.position = ts.position;
		player.transform.rotation = ts.rotation;
		allMotorsInGame.Add(player);
		
		for (int  i = 0; i < 3; i++)
		{
			SpawnAI(i);
		}
	}
	
	/// <summary>
	/// Collects the prefab names not chosen in any LobbyInfo and picks one of them at random. If
	/// every name is taken, any prefab is picked instead, so duplicates are possible. Random.Range
	/// with ints excludes the upper bound: Range(0, 4) yields 0 to 3.
	/// </summary>
	public string GetAICar()
	{
		LobbyInfo[] lobbyInfos = FindObjectsOfType<LobbyInfo>();
		
		List<string> possibles = new List<string>();
		
		for (int  i = 0; i < charSelectScreeen.vehiclePrefabs.Length; i++)
		{
			bool alreadyTaken = false;
			for (int j = 0; j < lobbyInfos.Length && !alreadyTaken; j++)
			{
				if (charSelectScreeen.vehiclePrefabs[i].prefabName == lobbyInfos[j].currentVehicle)
				{
					alreadyTaken = true;
				}
			}
			
			if (!alreadyTaken)
			{
				possibles.Add(charSelectScreeen.vehiclePrefabs[i].prefabName);
			}
		}
		
		if (possibles.Count == 0){
			return charSelectScreeen.vehiclePrefabs[Random.Range(0, charSelectScreeen.vehiclePrefabs.Length)].prefabName;
		}
		return possibles[Random.Range(0, possibles.Count)];
	}
	
	/// <summary>
	/// The spawn point is pos + 1 because index 0 belongs to the player. Networked AI are created
	/// through PhotonNetwork and keep their PhotonView; local ones are loaded from Resources and
	/// lose it.
	/// </summary>
	public void SpawnAI(int pos, bool networked = false)
	{
		Transform ts = GetSpawnPoint(pos+1);
		GameObject aiMotorGo = null;
		if (networked)
		{
			aiMotorGo = PhotonNetwork.Instantiate(GetAICar(), ts.position, ts.rotation, 0);
		}
		else
		{
			aiMotorGo = Instantiate(Resources.Load<GameObject>(GetAICar()));
	        aiMotorGo.transform.position = ts.position;
	        aiMotorGo.transform.rotation = ts.rotation;
		}
				
		Motor aiMotor = aiMotorGo.GetComponentInChildren<Motor>();
		
		// AI IDs count up from -100: pos 0 gets -99 and pos 2 gets -97, which keeps them apart
		// from the player's 0.
		aiMotor.SetID(-100 + pos+1);
		aiMotor.SetAIControlled(true, tiles, aiMotor.characterName);
		aiMotor.enabled = true;
		aiMotors.Add(aiMotor);
		allMotorsInGame.Add(aiMotor);
		if (!networked)
		{
			PhotonView pv = aiMotorGo.GetComponent<PhotonView>();
			Destroy(pv);
		}
	}
	
	/// <summary>
	/// Motors are driven only while LevelInfo exists, the state is INGAME and the countdown is not
	/// running, and every motor receives the same target location for the step. The water-sound
	/// check runs for every motor regardless of game state.
	/// </summary>
	private void FixedUpdate()
	{
		if (LevelInfo.Instance != null && LevelInfo.Instance.gameState == LevelInfo.GameState.INGAME && !LevelInfo.Instance.InTimeDown())
		{	
			Vector3 targetLocation = GetTargetLocation();
			if (player != null)
			{
				player.MyFixedUpdate (targetLocation, tiles);
			}
			
			for (int i = 0; i < aiMotors.Count; i++)
			{
				aiMotors[i].MyFixedUpdate(targetLocation, tiles);
			}
		}
		
		for (int i = 0; i < allMotorsInGame.Count; i++)
		{
			allMotorsInGame[i].CheckToPlayWaterSound();
		}
	}
	
	/// <summary>
	/// Returns at once. The coroutine spawns the tiles over several frames, and callers poll
	/// HasLoadedTiles to learn when it is done.
	/// </summary>
	public void CreateAreaFromLevelInfoAsync(string[] names)
	{
		StartCoroutine(LoadTiles(names));
	}
	
	public bool HasLoadedTiles()
	{
		return hasLoadedTiles;
	}
	
	IEnumerator LoadTiles(string[] names) 
	{	
		// The map side is the truncated square root of the name count. 16 names give 4, while 10
		// names give 3 and only the first 9 are used.
		GameConstants.MAP_SIZE = (int)Mathf.Sqrt(names.Length);
		for (int i = 0; i < (GameConstants.MAP_SIZE) * (GameConstants.MAP_SIZE); i++)
		{
			// Row-major order: with a side of 4, i = 6 gives row 1, column 2.
			int row = i / GameConstants.MAP_SIZE;
	        int column = i % GameConstants.MAP_SIZE;	
			SpawnTileAt(new TileLocation(row, column), names[i]);
			
			Debug.Log ("Spawned tile at " + row + ", " + column + " name = " + names[i]);
			// Waiting for the end of the frame spreads loading out to one tile per frame.
			yield return new WaitForEndOfFrame();	
		}
		// Edges need the complete tile list, so they are added only after the loop.
		AddEdgesToTiles();
		hasLoadedTiles = true;
	}
	
	public string[] GetIDS()
	{
		string[] ids = new string[tiles.Count];
		for (int i = 0; i < tiles.Count; i++)
		{
			ids[i] = tiles[i].ID;
		}
		return ids;
	}
	
	/// <summary>
	/// Builds a size-by-size grid in one call, clearing any existing world first. It returns each
	/// tile's ID in row-major order, the same layout CreateAreaFromLevelInfo reads back. instantly
	/// is passed on as firstSpawn.
	/// </summary>
	public string[] CreateArea(int size, bool instantly = false) 
	{	
		if (tiles.Count > 0)
		{
			ClearWorld();
		}
		GameConstants.MAP_SIZE = size;
		
		string[] names = new string[size*size];
		for (int i = 0; i < ( size * size); i++)
		{
			int row =  i/ size;
	        int column = i % size;	
			if (instantly)
			{
				names[i] = SpawnTileAt(new TileLocation(row, column), true);
			}
			else
			{
				names[i] = SpawnTileAt(new TileLocation(row, column));
			}
		}
		
		AddEdgesToTiles();
		hasLoadedTiles = true;

		return names;
	}
	
	/// <summary>
	/// Synchronous counterpart of LoadTiles, with the same grid mapping but every tile spawned in
	/// one frame.
	/// </summary>
	public void CreateAreaFromLevelInfo(string[] names) 
	{	
		GameConstants.MAP_SIZE = (int)Mathf.Sqrt(names.Length);
		for (int i = 0; i < (GameConstants.MAP_SIZE) * (GameConstants.MAP_SIZE); i++)
		{
			int row = i / GameConstants.MAP_SIZE;
	        int column = i % GameConstants.MAP_SIZE;	
			SpawnTileAt(new TileLocation(row, column), names[i]);
			
			Debug.Log ("Spawned tile at " + row + ", " + column + " name = " + names[i]);
		}
		hasLoadedTiles = true;
		AddEdgesToTiles();
	}
	
	/// <summary>
	/// One junction flag is shared by reference across all tiles. A value set by one tile's
	/// AddEdgePieces is therefore seen by the tiles after it, in list order.
	/// </summary>
	void AddEdgesToTiles()
	{
		bool junction = false;
		for (int i = 0; i < tiles.Count; i++)
		{
			tiles[i].AddEdgePieces(prefabs, inactives, tiles, ref junction);
		}
	}
	
	public List<Transform> spawnPoints = new List<Transform>();
	public void AddSpawnPoint(Transform ts)
	{
        spawnPoints.Add(ts);
		
	}
	
	/// <summary>
	/// Destroys the local player and every local AI and drops them from allMotorsInGame. Unlike
	/// ClearWorld, it leaves tiles, spawn points and network players in place.
	/// </summary>
	public void ClearPlayerCar()
	{
		allMotorsInGame.Remove(player);
		if (player != null)
        {
			Destroy (player.gameObject);
		}
		
        player = null;
		
		for (int i = 0; i < aiMotors.Count; i++)
		{
			allMotorsInGame.Remove(aiMotors[i]);
			Destroy (aiMotors[i].gameObject);
		}
		
		aiMotors.Clear();
	}
	
	/// <summary>
	/// Resets everything CreateArea builds. Tiles go back to TileLoader through inactives, and the
	/// spawn point, motor and network lists are emptied, so spawn points must be added again before
	/// cars are spawned.
	/// </summary>
	public void ClearWorld()
	{
		hasLoadedTiles = false;
		
		spawnPoints.Clear();
		allMotorsInGame.Clear();
		
		for (int i = 0; i < tiles.Count; i++)
		{
			TileLoader.Instance.RecycleTileInstantly(tiles[i], inactives);
		}
		tiles.Clear();
		networkPlayers.Clear();
        networkAIPlayers.Clear();

        if (player != null && player.gameObject != null)
        {
            Destroy(player.gameObject);
        }

        player = null;
		
		for (int i = 0; i < aiMotors.Count; i++)
		{
			if (aiMotors[i] != null && aiMotors[i].gameObject != null){
				Destroy (aiMotors[i].gameObject);
			}
		}
		
		aiMotors.Clear();
	}
	
	void SpawnCars() 
	{
	}
	
	
	/// <summary>
	/// Keyed overload used when rebuilding from IDs. A location that already has a tile is left
	/// alone; otherwise TileLoader builds the tile named by key.
	/// </summary>
	void SpawnTileAt(TileLocation location, string key) {
		
		Debug.Log ("key = "  + key);
		for (int i = 0; i < tiles.Count; i++)
		{
			if (tiles[i].location.Equals(location))
            {
                return;
            }
		}
		
		Vector3 newTilePos = GetLocationFromTilePos(location);
		Tile tile = TileLoader.Instance.GetTile(location, transform, tiles, key, true, GetPlayerLocation());
		tiles.Add (tile);
	}
	
	/// <summary>
	/// Returns the ID of the tile at the location, reusing an existing tile if there is one. New
	/// tiles are chosen by TileLoader, which is told whether the tutorial is running.
	/// </summary>
	string SpawnTileAt(TileLocation location, bool firstSpawn = false, bool startTile = false) {
		
		for (int i = 0; i < tiles.Count; i++)
		{
			if (tiles[i].location.Equals(location))
            {
                return tiles[i].ID;
            }
		}
		
		Vector3 newTilePos = GetLocationFromTilePos(location);
		if (GameData.InTutorial)
		{
			Tile tile = TileLoader.Instance.GetTile(location, transform, tiles, true, GetPlayerLocation());
			tiles.Add (tile);
			return tile.ID;
		}
		else
		{
			Tile tile = TileLoader.Instance.GetTile(location, transform, tiles, false, GetPlayerLocation());
			tiles.Add (tile);
			return tile.ID;
		}
		
		
	}
	
	/// <summary>
	/// Always tile (0, 0), whatever the player's position; GetUserTileLocation computes the tile
	/// from the player's position instead.
	/// </summary>
	public TileLocation GetPlayerLocation(){
		return new TileLocation(0, 0);
	}
	
	/// <summary>
	/// Tile x maps to world x and tile y to world z, each scaled by TILE_SIZE; the height is always
	/// 0.
	/// </summary>
	public Vector3 GetLocationFromTilePos(TileLocation location){
		return new Vector3(location.x*GameConstants.TILE_SIZE, 0, location.y*GameConstants.TILE_SIZE);
	}
	
	/// <summary>
	/// Reverses AddNetworkPlayer: removes the wrapper and its motor, and unregisters the motor from
	/// LevelInfo when one exists.
	/// </summary>
	public void RemoveNetworkPlayer(NetworkPlayer np)
	{
		networkPlayers.Remove(np);
		allMotorsInGame.Remove(np.motor);
		if (LevelInfo.Instance != null)
		{
			LevelInfo.Instance.RemoveMultiPlayer(np.motor);
		}
	}
	
	public void AddNetworkPlayer(NetworkPlayer networkPlayer)
	{
		networkPlayers.Add(networkPlayer);
		allMotorsInGame.Add(networkPlayer.motor);
		if (LevelInfo.Instance != null)
		{
			LevelInfo.Instance.AddMultiPlayer(networkPlayer.motor);
		}
	}
	
	public void AddNetworkAIPlayer(Vehicle vehicle)
	{
		networkAIPlayers.Add(vehicle);
	}
	
	public void RemoveNetworkAIPlayer(Vehicle vehicle)
	{
		networkAIPlayers.Remove(vehicle);
	}
	
	/// <summary>
	/// Requires a player. The camera holder and audio listener copy its position, and the listener
	/// also copies its rotation. In multiplayer outside the tutorial, cleanup checks run on every
	/// network player and network AI; otherwise they run on the networkPlayer of the local player
	/// and of each AI.
	/// </summary>
	public void MyUpdate()
	{
		cameraHolder.position = player.transform.position;
		audioListener.transform.position = player.transform.position;
		audioListener.transform.rotation = player.transform.rotation;
		if (NetworkManager.Instance.IsPlayingMultiplayer() && !GameData.InTutorial)
		{
			for (int i = 0; i < networkPlayers.Count; i++)
			{
				networkPlayers[i].CheckToDestroyStuff();
			}
			
			for (int i = 0; i < networkAIPlayers.Count; i++)
			{
				networkAIPlayers[i].CheckToDestroyStuff();
			}
		}
		else
		{
			player.networkPlayer.CheckToDestroyStuff();
			for (int i = 0; i < aiMotors.Count; i++)
			{
				aiMotors[i].networkPlayer.CheckToDestroyStuff();
			}
		}
		// With no escaper, the flag and disk sit on the flag location. Otherwise the flag is
		// parked at y = -100 out of play, and the disk follows the target at a fixed height of
		// 0.1.
		if (LevelInfo.Instance != null && LevelInfo.Instance.currentEscaperID == -1)
		{
			flag.transform.position = LevelInfo.Instance.flagLocation;
		
			targetDisk.transform.position = LevelInfo.Instance.flagLocation + new Vector3(0, 0.1f, 0);
		}
		else
		{
			flag.transform.position = new Vector3(0, -100, 0);
			Vector3 p = GetTargetLocation();
			
			targetDisk.transform.position = new Vector3(p.x, 0.1f, p.z);
		}
		if (LevelInfo.Instance != null && LevelInfo.Instance.ShouldFlashTargetDisk())
		{	
			// Blinks every 0.2 seconds. At flashTime 0.1, (int)0.5 = 0 and the disk is visible; at
			// 0.3 the value is 1 and it is hidden. flashTime resets when flashing stops, so the
			// next flash starts visible.
			flashTime += Time.deltaTime;
			targetDisk.SetActive(((int)(flashTime * 5)) % 2 == 0);	
		}
		else
		{	
			flashTime = 0;
			targetDisk.SetActive(true);
		}
	}
	
	private float flashTime = 0;
	
	/// <summary>
	/// Uses the player's local position. Negative coordinates are shifted down one tile before
	/// dividing, because the int cast truncates toward zero. With a tile size of 10, x = -5 becomes
	/// -15, then -1.5, then tile -1 instead of 0.
	/// </summary>
	public TileLocation GetUserTileLocation()	
	{
		Vector3 position = player.transform.localPosition;
		
		if (position.x < 0)
		{
			position.x -= GameConstants.TILE_SIZE;
		}
		
		if (position.z < 0)
		{
			position.z -= GameConstants.TILE_SIZE;
		}
		
		position.x = position.x/GameConstants.TILE_SIZE;
		position.z = position.z/GameConstants.TILE_SIZE;
		
		return new TileLocation((int)position.x, (int)position.z);
	}
	
	public void AddSpawnPoint (GameObject go)
	{
		spawnPoints.Add (go.transform);
	}
	
	private List<GameObject> tunnels = new List<GameObject>();
	
	public GameObject GetOpposingTunnel(GameObject tunnel)
	{
		float requiredAngle = (tunnel.transform.eulerAngles.y + 180) % 360;
		
		List<GameObject> possibles = new List<GameObject>();
		for (int i = 0; i < tunnels.Count; i++)
		{
			float diff = Mathf.Abs((tunnels[i].transform.eulerAngles.y % 360) - requiredAngle);
			if (diff < 5)
			{
				possibles.Add (tunnels[i]);
			}
		}
		
		if (possibles.Count > 0)
        {
            GameObject nearest = possibles[0];
            float lastDifference = (nearest.transform.position - tunnel.transform.position).magnitude;
            for (int i = 0; i < possibles.Count; i++)
            {
                float newDif = (possibles[i].transform.position - tunnel.transform.position).magnitude;
                if (newDif < lastDifference)
                {
                    nearest = possibles[i];
                    lastDifference = newDif;
                }
            }
            return nearest;
        }
        else
        {
            return tunnels[0];
        }
	}
	
	/// <summary>
	/// Returns the flag location while no one has escaped, otherwise the escaper's network player
	/// position. Returns Vector3.zero when there is no LevelInfo or no matching player.
	/// </summary>
	public Vector3 GetTargetLocation()
	{	
		if (LevelInfo.Instance == null)
		{	
			return Vector3.zero;
		}
		if (LevelInfo.Instance.currentEscaperID == -1)
		{
			return LevelInfo.Instance.flagLocation;
		}
		NetworkPlayer target = GetTarget();
		if (target == null)
		{
			return Vector3.zero;
		}
		return target.transform.position;
	}
	
	/// <summary>
	/// Yaw in degrees from the player to the target, measured from +z toward +x: a target straight
	/// along +x gives Atan2(1, 0) = 90. Returns 0 when the escaper has no network player.
	/// </summary>
	public float GetDirectionToTarget()
	{
		if (LevelInfo.Instance.currentEscaperID == -1)
		{
			Vector3 targ = LevelInfo.Instance.flagLocation;
			
			return Mathf.Atan2(targ.x - player.transform.position.x, targ.z - player.transform.position.z) * Mathf.Rad2Deg;
		}
		else
		{
			NetworkPlayer targ = GetTarget();
			if (targ == null)
			{
				return 0;
			}
			return Mathf.Atan2(targ.transform.position.x - player.transform.position.x, targ.transform.position.z - player.transform.position.z) * Mathf.Rad2Deg;
		}
	}
	
	/// <summary>
	/// Linear search of network players for the one whose owner ID equals currentEscaperID; returns
	/// null when none matches.
	/// </summary>
	public NetworkPlayer GetTarget()
	{
		int id = LevelInfo.Instance.currentEscaperID;
		
		for (int i = 0; i < networkPlayers.Count; i++)
		{
			if (networkPlayers[i].GetOwnerID() == id)
			{
				return networkPlayers[i];
			}
		}
		
		return null;
	}
	
	/// <summary>
	/// Picks a random junction on tile (0, 0), falling back to Vector3.zero when that tile or a
	/// junction is missing.
	/// </summary>
	public Vector3 GetNewFlagPosition()
	{
		TileLocation tl = new TileLocation(0, 0);
		
		Tile tile = GetTileAt(tl, tiles);
		if (tile != null)
		{
			RoadInfo rInfo = tile.GetRandomJunction();
			if (rInfo != null)
			{
				return rInfo.location;
			}
		}
		return Vector3.zero;
	}
	
	private Tile GetTileAt(TileLocation loc, List<Tile> tiles)
	{
		for (int i = 0; i < tiles.Count;i++)
		{
			if (tiles[i].location.Equals(loc))
			{
				return tiles[i];
			}
		}
		return null;
	}
}
