/*
 * Holds the shared state of one match and drives its phases each frame through MyUpdate. That
 * state covers board size, level IDs, game phase, timers, the flag holder, the flag position and
 * the player order. The photon view owner, or any instance in single player or tutorial, counts
 * the timers and moves PREGAME or LOBBY to INGAME and INGAME to an end state. Other clients
 * receive the state through OnPhotonSerializeView and build or clear the level when the phase they
 * see changes. During a match, CheckScores gives the flag holder a point about once per second,
 * looking players up as LobbyInfo objects in multiplayer and as local Motor entries otherwise.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using System.Linq;


public class LevelInfo : Photon.MonoBehaviour {

	/// <summary>
	/// Set in Start and again whenever a state update is received, so the last instance to do
	/// either is the one returned; ClearInstance destroys its object and nulls it.
	/// </summary>
	private static LevelInfo m_Instance;
	public static LevelInfo Instance { get { return m_Instance; } }

	public int size = 3;
    public string[] IDs;

    public int roundTime = GameConstants.ROUND_TIME;
	/// <summary>
	/// Counts down each owner frame; in LOBBY or PREGAME reaching zero starts the match, and in
	/// INGAME reaching zero ends it.
	/// </summary>
	public float timeLeft = 10;


	public int targetScore;

	public enum GameState { END_SINGLEPLAYER, PREGAME, LOBBY, INGAME, END_MULTIPLAYER }
	public GameState gameState = GameState.PREGAME;

	/// <summary>
	/// -1 means nobody holds the flag; otherwise it is the holder's player or owner ID.
	/// </summary>
	public int currentEscaperID = -1;
	public List<int> startPositions = new List<int>();
	/// <summary>
	/// Counts up from 0 when the match starts, so it is compared with PRE_MATCH_TIME for the
	/// countdown and with 10 seconds in AICanMove.
	/// </summary>
	public float timeUsed;
	private List<Motor> localPlayers = new List<Motor>();
	private List<Motor> multiPlayers = new List<Motor>();

	/// <summary>
	/// Index is a player's start position; a slot set to -1000 belongs to a player who left and is
	/// reused by the next AddPlayer.
	/// </summary>
	[SerializeField]
	private List<int> playerOrder = new List<int>();

	void Start() {
		m_Instance = this;
	}

	public static void ClearInstance() {
		if(m_Instance != null) {
			GameObject.Destroy(m_Instance.gameObject);
		}
		m_Instance = null;
	}

	internal bool isSinglePlayer;
	/// <summary>
	/// Also restarts the score timer, so the first point is given one second after this call.
	/// </summary>
	public void SetSinglePlayer(bool singlePlayer) {
		isSinglePlayer = singlePlayer;
		ResetScores ();
        toNextCheck = 1;
    }
    /// <summary>
    /// The read branch takes values in exactly the order the write branch sends them, so a field
    /// added to one side must be added at the same place on the other.
    /// </summary>
    private void OnPhotonSerializeView(PhotonStream stream, PhotonMessageInfo info)
    {
        if (stream.isWriting)
        {

            stream.SendNext(size);
            stream.SendNext(IDs.Length);
            for(int i = 0; i < IDs.Length; i++) stream.SendNext(IDs[i]);
            stream.SendNext(gameState);
            stream.SendNext(timeLeft);
            stream.SendNext(timeUsed);
            stream.SendNext(currentEscaperID);
            stream.SendNext(flagLocation);
            stream.SendNext(targetScore);
			stream.SendNext (inInvincibilityPeriod);

			// The count goes first so the receiver knows how many order entries follow.
			int orderCount = playerOrder.Count;
			stream.SendNext (orderCount);
			int sent = 0;
			for(; sent < playerOrder.Count && sent < orderCount; sent++){
				stream.SendNext (playerOrder [sent]);
			}
			for(; sent < orderCount; sent++){
				stream.SendNext (-1);
			}
        }
        else
        {
			// Each received update restarts this counter, so a client only asks for ownership
			// after 3 seconds with no updates.
			timeSinceLastUpdate = 0;
            m_Instance = this;
            size = (int)stream.ReceiveNext();
            int len = (int)stream.ReceiveNext();
            // A negative count, or one larger than the items in the stream, drops the rest of this
            // update and leaves the remaining fields unchanged.
            if (len < 0 || len > stream.Count) return;
            IDs = new string[len];
            for (int i = 0; i < len; i++) IDs[i] = (string)stream.ReceiveNext();
            gameState = (GameState)((int)stream.ReceiveNext());
            timeLeft = (float)stream.ReceiveNext();
            timeUsed = (float)stream.ReceiveNext();
            currentEscaperID = (int)stream.ReceiveNext();
            flagLocation = (Vector3)stream.ReceiveNext();
            targetScore = (int)stream.ReceiveNext();
			inInvincibilityPeriod = (bool)stream.ReceiveNext ();
			int orderCount = (int)stream.ReceiveNext ();
			if (orderCount < 0 || orderCount > stream.Count) return;
			playerOrder.Clear ();
			for (int i = 0; i < orderCount; i++) {
				playerOrder.Add((int)stream.ReceiveNext ());
			}

            // A client that built the level clears it when the owner goes back to LOBBY, so the
            // next INGAME builds it again.
            if (gameState == GameState.LOBBY && created)
            {
                NetworkManager.Instance.ClearLevel();
                created = false;
            }

            // created makes this run once per match: build the level from the received IDs, reset
            // scores and show the game screen.
            if (!created && gameState == GameState.INGAME)
            {
                created = true;
                NetworkManager.Instance.StartLevel(IDs);
                ResetScores();
                MenuManager.Instance.ShowGameScreen();
            }
        }
    }

    /// <summary>
    /// True during the pre-match countdown, which applies only in multiplayer or the tutorial.
    /// </summary>
    public bool InTimeDown() {
        return (NetworkManager.Instance.IsPlayingMultiplayer() || GameData.InTutorial) && timeUsed < GameConstants.PRE_MATCH_TIME;
    }

	/// <summary>
	/// The cast truncates, e.g. with timeUsed 2.6 and a pre-match time of 5 this returns 2; after
	/// the countdown the result goes negative.
	/// </summary>
	public int GetTimeUntilStart() {
		return (int) (GameConstants.PRE_MATCH_TIME - timeUsed);
	}

    bool created;
    float lastFlagPass;

    int inactiveTime;
	internal bool HasCreatedLevel() {
        return created && MenuManager.Instance.gameController.HasLoadedTiles();
    }

    /// <summary>
    /// False until the first owner frame, so one-off setup runs when this instance becomes the
    /// owner.
    /// </summary>
    bool wasMine;

	/// <summary>
	/// Acts only if the flag came from the current holder; the owner or a single-player game
	/// applies the change directly, and any other client sends it as an RPC to all.
	/// </summary>
	public void AlertTookFlag(int previousOwner, int photonID) {
        if (previousOwner == currentEscaperID)
        {
            if (photonView.isMine || isSinglePlayer)
            {
                HandleFlagTakeOver(photonID);
            }
            else {
                photonView.RPC("HandleFlagTakeOver", PhotonTargets.All, photonID);
            }
        }
    }

    [PunRPC]
    void HandleFlagTakeOver(int photonID) {
        // A new holder keeps the flag until INVICIBILITY_TIME has passed since the last pass;
        // takeovers before then are ignored.
        if (lastFlagPass + GameConstants.INVICIBILITY_TIME < Time.time)
        {
            currentEscaperID = photonID;
            lastFlagPass = Time.time;
        }
    }

	public bool ShouldFlashTargetDisk() {
		return inInvincibilityPeriod;
	}

    public void AlertLostFlag(int photonID)
    {
        if (photonID == currentEscaperID)
        {
            if (photonView.isMine || isSinglePlayer)
            {
                HandleLostFlag(photonID);
            }
            else {
                photonView.RPC("HandleLostFlag", PhotonTargets.All, photonID);
            }
        }
    }

    [PunRPC]
    void HandleLostFlag(int photonID) {
        // Checked again because the holder may have changed before the RPC arrived; the flag then
        // goes to a fresh position.
        if (photonID == currentEscaperID)
        {
            currentEscaperID = -1;
            flagLocation = MenuManager.Instance.gameController.GetNewFlagPosition();
        }
    }

    public bool AICanMove() {
        return (this.timeUsed > 10);
    }

	private bool inInvincibilityPeriod;
    /// <summary>
    /// Runs the tutorial popups, then the owner's timer and phase logic or the non-owner's
    /// ownership request, then scoring while in game.
    /// </summary>
    public void MyUpdate(){

        // While the tutorial is unfinished and the match is past its countdown, an already open
        // popup makes the method return early, so timers and scoring stop while it is shown.
        if(!SaveData.CompletedTutorial && gameState == GameState.INGAME && !InTimeDown()) {
            if(!TutorialPopup.Instance.IsActive()) {
                TutorialPopup.Instance.Show(TutorialPopup.TutorialStage.JUMP_RAMP);
                // Past 7 seconds the TURN stage is shown until completed; after that and past 8
                // seconds FOLLOW_ARROW is shown.
                if(timeUsed > 7) {
                    if(!TutorialPopup.Instance.HasCompletedStage(TutorialPopup.TutorialStage.TURN)) {
                        TutorialPopup.Instance.Show(TutorialPopup.TutorialStage.TURN);
                    }
                    else if(timeUsed > 8) {
                        TutorialPopup.Instance.Show(TutorialPopup.TutorialStage.FOLLOW_ARROW);
                    }

                }
                // The local player is taken to have ID 0 here, so holding the flag shows
                // COLLECTED_FLAG and losing it later shows LOSE_FLAG.
                int myID = 0;
				if(currentEscaperID == myID) {
                    TutorialPopup.Instance.Show(TutorialPopup.TutorialStage.COLLECTED_FLAG);
                }
				else if(TutorialPopup.Instance.HasCompletedStage(TutorialPopup.TutorialStage.COLLECTED_FLAG)) {
                    TutorialPopup.Instance.Show(TutorialPopup.TutorialStage.LOSE_FLAG);
                }
            }
			else {
				return;
			}
        }

        if (photonView.isMine || isSinglePlayer || GameData.InTutorial) {
			// Computed only on the authority and sent to clients, who read it through
			// ShouldFlashTargetDisk.
			inInvincibilityPeriod = (lastFlagPass + GameConstants.INVICIBILITY_TIME > Time.time);
            // On the first owned frame in multiplayer, a lobby or pregame owner pre-makes the
            // level and keeps at least 5 seconds on the clock, while an in-game owner fills empty
            // seats with AI.
            if (!wasMine && !isSinglePlayer)
            {
                if (this.gameState == GameState.LOBBY || this.gameState == GameState.PREGAME)
                {
                    NetworkManager.Instance.PreMakeLevel();
                    timeLeft = Mathf.Max(timeLeft, 5);
                }
                else if (gameState == GameState.INGAME)
                {
                    CheckToMakeAI();
                }
            }
            wasMine = true;
            timeLeft -= Time.deltaTime;
            timeUsed += Time.deltaTime;
            // The all-ready shortcut applies only with more than 1 second left, and in PREGAME
            // only in single player or a full room; it sets one second so the match starts on the
            // next second.
            if(timeLeft > 1)
            if(gameState == GameState.LOBBY || (gameState == GameState.PREGAME && ( isSinglePlayer || LobbyInfo.lobbiers.Count == PhotonNetwork.room.maxPlayers))){
                bool allReady = true;
                for(int i = 0; i < LobbyInfo.lobbiers.Count && allReady; i++){
                    if(!LobbyInfo.lobbiers[i].isReady)
                        allReady = false;
                }
                if(allReady){
                    timeLeft = 1;
                }
            }

            // closedRoom makes the room close only once, in the final second of PREGAME, so nobody
            // joins as the match starts.
            if(gameState == GameState.PREGAME && !closedRoom && timeLeft < 1) {
                closedRoom = true;
                if (PhotonNetwork.room != null)
                    PhotonNetwork.room.open = false;
            }
            if (timeLeft <= 0) {
                switch(gameState){
                case GameState.INGAME:
                        if (GameData.InTutorial) {
                            NetworkManager.Instance.ConnectToPhoton();
                            SaveData.CompletedTutorial = true;
                        }
                        // The tutorial always ends as END_MULTIPLAYER, even when it is played as
                        // single player.
                        gameState = isSinglePlayer && !GameData.InTutorial ? GameState.END_SINGLEPLAYER : GameState.END_MULTIPLAYER;
                        break;
                case GameState.PREGAME:
                case GameState.LOBBY:
                    gameState = GameState.INGAME;
                    if (PhotonNetwork.room != null)
                    {
                            GoogleAnalytics.Instance.LogEvent("game start", "" + PhotonNetwork.room.playerCount, "", PhotonNetwork.room.playerCount);
                    }
                    ResetScores();
                    toNextCheck = 1f;
                    // The countdown is added on top of the round, e.g. a 120-second round with a
                    // 5-second countdown sets 125.
                    timeLeft = roundTime + GameConstants.PRE_MATCH_TIME;
                    timeUsed = 0;
                    ResetFlagPosition();
                    NetworkManager.Instance.StartLevel();
                    created = true;
                        if (!isSinglePlayer)
                        {
                            CheckToMakeAI();
                        }
                    break;
                }
            }
        }
		else {
			// A non-owner that hears nothing for 3 seconds asks to take over the view and resets
			// the counter so it asks again only after another 3.
			timeSinceLastUpdate += Time.deltaTime;
			if(timeSinceLastUpdate > 3) {
                photonView.RequestOwnership ();
				timeSinceLastUpdate = 0;
			}
		}

        if (gameState == GameState.INGAME)
        {
            CheckScores();
        }
    }

    void CheckScores() {
        
        // Adding 1 instead of setting 1 keeps the leftover, e.g. -0.02 becomes 0.98, so points
        // stay on a one-second rhythm.
        toNextCheck -= Time.deltaTime;
        if(toNextCheck <= 0) {
            toNextCheck++;
            if(currentEscaperID != -1) {
                if(NetworkManager.Instance.IsPlayingMultiplayer() && !isSinglePlayer){
                    LobbyInfo[] players = GameObject.FindObjectsOfType<LobbyInfo>();
                    for(int i = 0; i < players.Length; i++){
                        if (players[i].playerID == currentEscaperID)
                        {
                            players[i].score++;
                            MenuManager.Instance.hud.UpdateScores (players);
                            return;
                        }
                    }
                }
                else {
                    for(int i = 0; i < localPlayers.Count; i++){
                        if(localPlayers[i].networkPlayer.GetOwnerID() == currentEscaperID){
                            localPlayers[i].score++;
                            MenuManager.Instance.hud.UpdateScores (localPlayers);
                            return;
                        }
                    }
                }
                // Reached only when no player has the holder's ID, so a flag held by someone who
                // is gone goes back to the board.
                ResetFlagPosition();
            }
            // The HUD is refreshed every second even when nobody scored.
            if (NetworkManager.Instance.IsPlayingMultiplayer() && !isSinglePlayer)
            { 
                LobbyInfo[] players = GameObject.FindObjectsOfType<LobbyInfo>();
                MenuManager.Instance.hud.UpdateScores(players);
            }
            else {

                MenuManager.Instance.hud.UpdateScores(localPlayers);
            }
        }
    }

    /// <summary>
    /// Adds GameData.finalScore to the current flag holder; with no holder, or one not found,
    /// nothing changes.
    /// </summary>
    public void AddFinalScore()
    {
        if (NetworkManager.Instance.IsPlayingMultiplayer() && !isSinglePlayer)
        {
            LobbyInfo[] players = GameObject.FindObjectsOfType<LobbyInfo>();
            for (int i = 0; i < players.Length; i++)
            {
                if (players[i].playerID == currentEscaperID)
                {
                    players[i].score += GameData.finalScore;
                    return;
                }
            }
        }
        else {
            for (int i = 0; i < localPlayers.Count; i++)
            {
                if (localPlayers[i].networkPlayer.GetOwnerID() == currentEscaperID)
                {
                    localPlayers[i].score += GameData.finalScore;
                    return;
                }
            }
        }
    }
    void CheckToMakeAI() {//for filling in holes of players that left by making AI where the player left
        int numBots = 0;
		Debug.Log ("PhotonNetwork.room.playerCount = " + PhotonNetwork.room.playerCount);
        // Spawns one AI per empty seat, e.g. 3 players in a 6-player room spawn AI at indices 2, 3
        // and 4.
        for(; PhotonNetwork.room.playerCount + numBots < PhotonNetwork.room.maxPlayers; numBots++) {
            MenuManager.Instance.gameController.SpawnAI(PhotonNetwork.room.playerCount + numBots - 1, true);
        }
    }

    void ReplaceWithAI() {
        // Uses the number of start positions as the AI's index.
        MenuManager.Instance.gameController.SpawnAI(startPositions.Count, true);
    }

    public void ResetScores() {
        // Zeroes every score and pushes the result to the HUD, using the same multiplayer or local
        // split as scoring.
        if (NetworkManager.Instance.IsPlayingMultiplayer() && !isSinglePlayer)
        {
            LobbyInfo[] players = GameObject.FindObjectsOfType<LobbyInfo>();
            for(int i = 0; i < players.Length; i++) {
                players[i].score = 0;
            }
            MenuManager.Instance.hud.UpdateScores(players);
        }
        else {
            for (int i = 0; i < (localPlayers.Count); i++)
            {
                localPlayers[i].score = 0;
            }
            MenuManager.Instance.hud.UpdateScores(localPlayers);
        }
    }

	private void ResetFlagPosition(){
		currentEscaperID = -1;
		flagLocation = MenuManager.Instance.gameController.GetNewFlagPosition();
	}

	public List<Motor> GetLocalPlayers() {
		return localPlayers;
	}
	public List<Motor> GetMultiPlayers() {
		return multiPlayers;
	}

    /// <summary>
    /// Returns the index of myID in startPositions, or 0 when it is absent.
    /// </summary>
    public int GetPlayerStartPosition(int myID)
    {
        for(int i = 0; i < startPositions.Count; i++) {
            if (startPositions[i].Equals(myID)) return i;
        }
        return 0;
    }

    public void AddSinglePlayerOrAI(Motor player) {
        localPlayers.Add(player);
    }

    internal void AddMultiPlayer(Motor motor)
    {
        multiPlayers.Add(motor);
    }

    public Vector3 flagLocation;

    /// <summary>
    /// Fills the first slot freed by RemovePlayer, so a new player takes a free start position;
    /// with none free it appends.
    /// </summary>
    public void AddPlayer(int id) {
        for(int i = 0; i < playerOrder.Count; i++) {
            if (playerOrder[i] == -1000)
            {
                playerOrder[i] = id;
                return;
            }
        }
        playerOrder.Add(id);
    }

    /// <summary>
    /// Marks each matching slot with -1000 rather than removing it, so other players keep their
    /// indices and start positions.
    /// </summary>
    public void RemovePlayer(int id) {
        for (int i = 0; i < playerOrder.Count; i++)
        {
            if (playerOrder[i] == id)
            {
                playerOrder[i] = -1000;
            }
        }
        // A player who leaves mid-match is replaced by an AI.
        if (gameState == GameState.INGAME)
        {
            ReplaceWithAI();
        }
	}

	public int GetStartPosition(int id) {
		// Returns -1 when the id is not in the order.
		return playerOrder.IndexOf (id);
	}
    internal void RemoveMultiPlayer(Motor motor)
    {
        multiPlayers.Remove(motor);
    }
	
    /// <summary>
    /// Seconds until the next score tick; it starts at 1 and SetSinglePlayer and the match start
    /// reset it to 1.
    /// </summary>
    float toNextCheck = 1;
    float timeSinceLastUpdate;
	bool closedRoom;
}
