/*
 * Drives the in-game overlay each frame from MyUpdate. It shows the pre-start countdown and the
 * final-ten-second countdown, forwards the update to the GameController and the camera arrow,
 * shows the time left, ticks the NetworkManager, and moves to an end screen once LevelInfo's state
 * leaves play. It tracks flag ownership by comparing LevelInfo.currentEscaperID with two
 * remembered IDs, one used to detect a loss and one a pickup. On these changes it plays sounds,
 * times how long the flag was held and flashes a lost-flag notice. The turn buttons record their
 * pressed state and fade their sprites after the first press. The UpdateScores overloads fill the
 * four score rows from either Motor or LobbyInfo lists.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class HUD : Menu {

    /// <summary>
    /// Raised by the centre button; CentreBtn_OnClick checks for null, so having no subscriber is
    /// allowed.
    /// </summary>
    public System.Action OnCentreClick;

    public tk2dUIItem leftBtn, rightBtn, centreBtn, pauseBtn;

    private bool leftPressed, rightPressed;

    public GameController gameController;

    public tk2dTextMesh timeRemaining;

    public tk2dTextMesh countdownTxt;

    public CameraArrow cameraArrow;

    public tk2dTextMesh player1, player2, player3, player4;
    public GameObject flagHolder;

    /// <summary>
    /// Escaper ID seen on the previous frame. It is kept apart from lastFlagHolder2 so that the
    /// loss check and the pickup check each compare against their own copy. OnEnable resets both to
    /// -1.
    /// </summary>
    private int lastFlagHolder = -1;
    private int lastFlagHolder2 = -1;

    public GameObject lostFlag;

    public tk2dSprite leftSprite, rightSprite;

    /// <summary>
    /// Reset to zero on each pickup and compared against 0.8 seconds in CheckIfLostFlag.
    /// </summary>
    private float heldTime;

    /// <summary>
    /// Seconds since the last pickup sound; this limits that sound to at most once per second.
    /// </summary>
    private float lastPickupSound = 0f;

    public Camera gameCamera;

    #region MENU
    private void Start() {
        leftBtn.OnDown += LeftBtn_OnDown;
        leftBtn.OnUp += LeftBtn_OnUp;

        rightBtn.OnDown += RightBtn_OnDown;
        rightBtn.OnUp += RightBtn_OnUp;

        pauseBtn.OnClick += PauseBtn_OnClick;
        centreBtn.OnClick += CentreBtn_OnClick;
    }

    private void CentreBtn_OnClick() {
        if(OnCentreClick != null) {
            OnCentreClick();
        }
    }

    private void PauseBtn_OnClick() {
        NetworkManager.Instance.LeaveRoom();
    }

    private void RightBtn_OnUp() {
        rightPressed = false;
    }

    /// <summary>
    /// If the app is sent to the background during play, the player leaves the room and a message
    /// explains why.
    /// </summary>
    private void OnApplicationPause(bool pauseStatus) {
        Debug.Log("pause leave room");
        if(pauseStatus) {
            NetworkManager.Instance.LeaveRoom();
            AVMsgBox.Show("Room left", "Kicked from room due to interuption");
        }
    }

    /// <summary>
    /// Set on the first turn-button press. While it is true, MyUpdate lowers the alpha of the turn
    /// sprites.
    /// </summary>
    private bool fading = false;

    private void RightBtn_OnDown() {
        fading = true;
        rightPressed = true;
    }

    private void LeftBtn_OnDown() {
        fading = true;
        leftPressed = true;
    }

    private void LeftBtn_OnUp() {
        leftPressed = false;
    }

    public bool IsLeftPressed() {
        return leftPressed;
    }

    public bool IsRightPressed() {
        return rightPressed;
    }

    public override void MyUpdate() {

        if(LevelInfo.Instance.gameState == LevelInfo.GameState.INGAME) {
            if(LevelInfo.Instance.InTimeDown()) {
                int newCountDown = LevelInfo.Instance.GetTimeUntilStart() + 1;
                // The sound plays only when the shown number changes, so once per second rather
                // than every frame.
                if(newCountDown.ToString() != countdownTxt.text) {
                    MyAudioManager.Instance.PlaySound(MyAudioManager.Instance.countdown, false, 1f);
                }

                countdownTxt.text = newCountDown.ToString();
                countdownTxt.gameObject.SetActive(true);
            } else if(LevelInfo.Instance.timeLeft < 10f) {
                // Casting to int truncates, and adding one means zero is never shown: 9.4 seconds
                // shows 10, and 0.3 shows 1.
                int newCountDown = (int)LevelInfo.Instance.timeLeft + 1;
                if(newCountDown.ToString() != countdownTxt.text) {
                    MyAudioManager.Instance.PlaySound(MyAudioManager.Instance.countdown, false, 1f);
                }

                countdownTxt.text = newCountDown.ToString();
            } else if(countdownTxt.gameObject.activeSelf) {
                MyAudioManager.Instance.PlaySound(MyAudioManager.Instance.countdownGo, false, 1f);

                countdownTxt.gameObject.SetActive(false);
            }

            gameController.MyUpdate();

            Vector3 target = gameController.GetTargetLocation();
            Vector3 player = gameController.player.transform.position;


            // The third argument is true once the tutorial is done or its follow-arrow stage has
            // been completed.
            cameraArrow.MyUpdate(target, player, SaveData.CompletedTutorial || TutorialPopup.Instance.HasCompletedStage(TutorialPopup.TutorialStage.FOLLOW_ARROW));
        }

        // A time above ROUND_TIME blanks the timer; otherwise the value is truncated, so 42.9
        // seconds shows 42.
        if(LevelInfo.Instance.timeLeft > GameConstants.ROUND_TIME) {
            timeRemaining.text = string.Empty;
        } else {
            timeRemaining.text = (int)LevelInfo.Instance.timeLeft + string.Empty;
        }
        NetworkManager.Instance.MyUpdate();

        // Both end states call AddFinalScore before switching screens, and this runs on every
        // frame the state holds.
        if(LevelInfo.Instance.gameState == LevelInfo.GameState.LOBBY) {
            MenuManager.Instance.ShowEndMultiplayerScreen();
        } else if(LevelInfo.Instance.gameState == LevelInfo.GameState.END_SINGLEPLAYER) {
            LevelInfo.Instance.AddFinalScore();
            MenuManager.Instance.ShowEndSinglePlayerScreen();
        } else if (LevelInfo.Instance.gameState == LevelInfo.GameState.END_MULTIPLAYER) {
            LevelInfo.Instance.AddFinalScore();
            MenuManager.Instance.ShowEndMultiplayerScreen();
        }

        // Order matters: CheckIfLostFlag reads last frame's lastFlagHolder before overwriting it,
        // and the heldTime test below then compares against the value it just stored.
        CheckIfLostFlag();
        CheckIfPickedUpFlag();

        if(lastFlagHolder == LevelInfo.Instance.currentEscaperID) {
            heldTime += Time.deltaTime;
        }

        if(fading) {
            // Alpha falls by 2 per second, so an opaque sprite disappears in half a second. Both
            // sprites take the left sprite's colour.
            if(leftSprite.color.a > 0f) {
                Color c = leftSprite.color;
                c.a -= Time.deltaTime * 2f;
                if (c.a < 0f) {
                    c.a = 0f;
                }
                leftSprite.color = c;
                rightSprite.color = c;
            }
        }
    }

    private void OnEnable() {
        lastFlagHolder = -1;
        lastFlagHolder2 = -1;

        lostFlag.SetActive(false);
    }

    private void CheckIfLostFlag() {
        // The local ID is 0 outside multiplayer and the Photon player ID inside it. The flag
        // counts as lost only when this player held it last frame, someone else holds it now, and
        // heldTime is over 0.8 seconds.
        int myID = 0;
        if(NetworkManager.Instance.IsPlayingMultiplayer()) {
            myID = PhotonNetwork.player.ID;
        }

        if(lastFlagHolder == myID && lastFlagHolder != LevelInfo.Instance.currentEscaperID && heldTime > 0.8) {
            StartCoroutine(ShowLostFlag());
        }

        lastFlagHolder = LevelInfo.Instance.currentEscaperID;
    }

    private void CheckIfPickedUpFlag() {
        lastPickupSound += Time.deltaTime;

        int myID = 0;
        if (NetworkManager.Instance.IsPlayingMultiplayer()) {
            myID = PhotonNetwork.player.ID;
        }

        // A pickup is the frame on which the escaper ID changes to the local ID. It resets
        // heldTime, plays the sound if more than a second has passed since the last one, and adds
        // achievement progress on every pickup.
        if(LevelInfo.Instance.currentEscaperID == myID && lastFlagHolder2 != LevelInfo.Instance.currentEscaperID) {
            heldTime = 0f;

            if(lastPickupSound > 1f) {
                lastPickupSound = 0f;
                MyAudioManager.Instance.PlaySound(MyAudioManager.Instance.flagPickup, false, 1f);
            }

            AVAchievementManager.Instance.AddProgressToAchievements(AVAchievementID.AchievementType.CaptureFlag, 1f);
        }

        lastFlagHolder2 = LevelInfo.Instance.currentEscaperID;
    }

    private IEnumerator ShowLostFlag() {
        lostFlag.SetActive(true);

        MyAudioManager.Instance.PlaySound(MyAudioManager.Instance.flagDrop, false, 1f);
        // The notice stays up for one second; if several of these coroutines overlap, each one
        // hides the notice when its own second ends.
        yield return new WaitForSeconds(1f);

        lostFlag.SetActive(false);
    }

    public override void MyEnable() {
        gameCamera.orthographicSize = 10f;
        StartCoroutine(ZoomOut());

        // Before the tutorial is complete, the turn sprites start invisible; after it, they start
        // opaque. In both cases fading is off until the next press.
        if (!SaveData.CompletedTutorial) {
            Color c = leftSprite.color;
            c.a = 0f;
            leftSprite.color = c;
            rightSprite.color = c;
            fading = false;
        } else {
            Color c = leftSprite.color;
            c.a = 1f;
            leftSprite.color = c;
            rightSprite.color = c;
            fading = false;
        }
    }

    private IEnumerator ZoomOut() {
        float size = 10f;
        float speed = 0f;
        // speed grows by deltaTime, so size rises at 15·t units per second; going from 10 to 30
        // needs 7.5t² = 20, about 1.63 seconds. The line after the loop snaps any overshoot back
        // to 30.
        while(size < 30f) {
            speed += Time.deltaTime;

            size += (Time.deltaTime * (15f * speed));
            gameCamera.orthographicSize = size;

            yield return new WaitForEndOfFrame();
        }

        gameCamera.orthographicSize = 30f;
    }

    public void UpdateScores(List<Motor> players) {
        // Parks the flag marker off screen at y 500. It is moved next to a row only if that row's
        // player holds the flag.
        flagHolder.transform.position = new Vector3(flagHolder.transform.position.x, 500f, flagHolder.transform.position.z);

        // Highest score first; ties are broken by name so that rows with equal scores keep the
        // same order from frame to frame.
        players.Sort((Motor p1, Motor p2) => {
            if(p1.score == p2.score) {
                return p1.name.CompareTo(p2.name);
            }
            return -p1.score.CompareTo(p2.score);
        });

        player1.text = string.Empty;
        player2.text = string.Empty;
        player3.text = string.Empty;
        player4.text = string.Empty;

        int myPlayerID = PhotonNetwork.player.ID;

        if(players.Count > 0) {
            player1.text = ProfanityFilter.FilterString(players[0].name + " - " + players[0].score);
            if (players[0].hasFlag()) {
                // The marker goes half a unit below the row's text. If several rows report the
                // flag, the last one checked wins.
                flagHolder.transform.position = new Vector3(flagHolder.transform.position.x, player1.transform.position.y - 0.5f, flagHolder.transform.position.z);
            }
        }
        if(players.Count > 1) {
            player2.text = ProfanityFilter.FilterString(players[1].name + " - " + players[1].score);
            if (players[1].hasFlag()) {
                flagHolder.transform.position = new Vector3(flagHolder.transform.position.x, player2.transform.position.y - 0.5f, flagHolder.transform.position.z);
            }
        }
        if(players.Count > 2) {
            player3.text = ProfanityFilter.FilterString(players[2].name + " - " + players[2].score);
            if (players[2].hasFlag()) {
                flagHolder.transform.position = new Vector3(flagHolder.transform.position.x, player3.transform.position.y - 0.5f, flagHolder.transform.position.z);
            }
        }
        if(players.Count > 3) {
            player4.text = ProfanityFilter.FilterString(players[3].name + " - " + players[3].score);
            if (players[3].hasFlag()) {
                flagHolder.transform.position = new Vector3(flagHolder.transform.position.x, player4.transform.position.y - 0.5f, flagHolder.transform.position.z);
            }
        }
    }

    public void UpdateScores(LobbyInfo[] lobbiers) {
        flagHolder.transform.position = new Vector3(flagHolder.transform.position.x, 500f, flagHolder.transform.position.z);

        // Copied into a list so that sorting does not reorder the caller's array.
        List<LobbyInfo> sortedLobbiers = new List<LobbyInfo>();
        for(int i = 0; i < lobbiers.Length; i++) {
            sortedLobbiers.Add(lobbiers[i]);
        }
        sortedLobbiers.Sort((LobbyInfo p1, LobbyInfo p2) => {
            // Names break a tie only when both are non-null; otherwise the score comparison
            // returns 0 for equal scores.
            if(p1.score == p2.score && p1.userName != null && p2.userName != null) {
                return p1.userName.CompareTo(p2.userName);
            }
            return -p1.score.CompareTo(p2.score);
        });

        player1.text = string.Empty;
        player2.text = string.Empty;
        player3.text = string.Empty;
        player4.text = string.Empty;

        int myPlayerID = PhotonNetwork.player.ID;

        if (sortedLobbiers.Count > 0) {
            player1.text = ProfanityFilter.FilterString(sortedLobbiers[0].userName + " - " + sortedLobbiers[0].score);
            if (sortedLobbiers[0].hasFlag()) {
                flagHolder.transform.position = new Vector3(flagHolder.transform.position.x, player1.transform.position.y - 0.5f, flagHolder.transform.position.z);
            }
        }
        if (sortedLobbiers.Count > 1) {
            player2.text = ProfanityFilter.FilterString(sortedLobbiers[1].userName + " - " + sortedLobbiers[1].score);
            if (sortedLobbiers[1].hasFlag()) {
                flagHolder.transform.position = new Vector3(flagHolder.transform.position.x, player2.transform.position.y - 0.5f, flagHolder.transform.position.z);
            }
        }
        if (sortedLobbiers.Count > 2) {
            player3.text = ProfanityFilter.FilterString(sortedLobbiers[2].userName + " - " + sortedLobbiers[2].score);
            if (sortedLobbiers[2].hasFlag()) {
                flagHolder.transform.position = new Vector3(flagHolder.transform.position.x, player3.transform.position.y - 0.5f, flagHolder.transform.position.z);
            }
        }
        if (sortedLobbiers.Count > 3) {
            player4.text = ProfanityFilter.FilterString(sortedLobbiers[3].userName + " - " + sortedLobbiers[3].score);
            if (sortedLobbiers[3].hasFlag()) {
                flagHolder.transform.position = new Vector3(flagHolder.transform.position.x, player4.transform.position.y - 0.5f, flagHolder.transform.position.z);
            }
        }
    }

    /// <summary>
    /// Restores full opacity and stops the fade, so the sprites stay visible until the next turn
    /// press sets fading again.
    /// </summary>
    public void ReshowTurnButtons() {
        fading = false;

        Color c = leftSprite.color;
        c.a = 1f;
        leftSprite.color = c;
        rightSprite.color = c;
    }

    #endregion
}
