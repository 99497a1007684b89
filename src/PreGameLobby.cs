/*
 * Shows the waiting room before a networked match or the tutorial. MyEnable starts UpdateRoomInfo,
 * which waits until Photon reports a room (or the tutorial is on), sets the title and hides the
 * slots the room's player limit cannot fill. MyUpdate runs every frame. It shows the start
 * countdown, switches to the game or the tutorial once the level is in play and built, and ticks
 * the NetworkManager. It fills slot one with the local lobbyInfo and the other three with
 * LobbyInfo objects whose photon views belong to others. Losing focus or pausing the app leaves
 * the room.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class PreGameLobby : Menu {
    public tk2dTextMesh roomNameTxt;

    public tk2dTextMesh timeRemaining;

    public LobbySlot player1, player2, player3, player4;

    public GameObject playerCountWarning;

    public tk2dUIItem carSelectBtn;

    public AVtk2dSlicedSpriteButton backBtn, readyBtn, unReadyBtn;

    public tk2dTextMesh masSizeTxt;

    public tk2dTextMesh roundTimeTxt;

    public tk2dTextMesh targetScoreTxt;

    public GameObject loadingPanel;
    #region MENU

    private void Start() {
        carSelectBtn.OnClick += CarSelectBtn_OnClick;
        readyBtn.OnClick += ReadyBtn_OnClick;
        unReadyBtn.OnClick += UnReadyBtn_OnClick;
        backBtn.OnClick += BackBtn_OnClick;

        playerCountWarning.SetActive(false);
    }

    private void BackBtn_OnClick() {
        NetworkManager.Instance.LeaveRoom();
    }

    private void ReadyBtn_OnClick() {
        NetworkManager.Instance.lobbyInfo.isReady = true;
        readyBtn.SetEnabled(false);
    }

    private void UnReadyBtn_OnClick() {
        NetworkManager.Instance.lobbyInfo.isReady = false;
        readyBtn.gameObject.SetActive(true);
        unReadyBtn.gameObject.SetActive(false);
    }

    private void CarSelectBtn_OnClick() {
        MenuManager.Instance.ShowCharacterSelectScreen();
    }

    private void OnApplicationFocus(bool hasFocus) {
        Debug.Log("focus leave room");
        if(!hasFocus) {
            NetworkManager.Instance.LeaveRoom();
        }
    }

    private void OnApplicationPause(bool pauseStatus) {
        Debug.Log("pause leave room");
        if (pauseStatus) {
            NetworkManager.Instance.LeaveRoom();
        }
    }

    public override void MyEnable() {
        AnalyticsManager.LogPageView("PreGame Lobby");

        roomNameTxt.text = string.Empty;
        StartCoroutine(UpdateRoomInfo());
        readyBtn.SetEnabled(true);
        unReadyBtn.gameObject.SetActive(false);
        backBtn.SetEnabled(!GameData.InTutorial);

        MyAudioManager.Instance.PlaySound(MyAudioManager.Instance.joinedRoom, false, 1f);
    }

    private IEnumerator UpdateRoomInfo() {

        // Yields one frame at a time until Photon reports the joined room; in the tutorial the
        // loop ends at once.
        while(PhotonNetwork.room == null && !GameData.InTutorial) {
            yield return new WaitForEndOfFrame();
        }

        if(GameData.InTutorial) {
            roomNameTxt.text = "Tutorial Room";
        } else {
            string roomName = PhotonNetwork.room.name;
            if(roomName.Contains("password")) {
                roomName = roomName.Substring(0, roomName.IndexOf("password"));
            }
            roomNameTxt.text = "smashy cars.io";
        }

        player3.gameObject.SetActive(true);
        player4.gameObject.SetActive(true);

        if(!GameData.InTutorial) {
            // A room for 3 players hides slot four, and a room for 2 hides slots three and four.
            // The tutorial keeps all four slots.
            if(PhotonNetwork.room.maxPlayers < 4) {
                player4.gameObject.SetActive(false);
            }
            if (PhotonNetwork.room.maxPlayers < 3) {
                player3.gameObject.SetActive(false);
            }
        }
        

        player2.ClearInfo();
        player3.ClearInfo();
        player4.ClearInfo();
    }

   public override void MyUpdate() {

        // Hidden on every frame and shown again only while the level is in play but not yet built.
        loadingPanel.SetActive(false);

        if(LevelInfo.Instance != null) {

            // The time is truncated, so 4.7 seconds shows "game starts in 4 seconds".
            timeRemaining.text = "game starts in " + (int)LevelInfo.Instance.timeLeft + " seconds";

            if(LevelInfo.Instance.gameState == LevelInfo.GameState.INGAME) {

                if(LevelInfo.Instance.HasCreatedLevel()) {

                    // In the tutorial, the Photon connection is dropped before the tutorial
                    // starts. In both branches, scores are reset after the screen switch.
                    if(GameData.InTutorial) {
                        NetworkManager.Instance.DisconnectFromPhoton();

                        if(TutorialPopup.Instance != null) {
                            TutorialPopup.Instance.ClearFlags();
                        }
                        MenuManager.Instance.StartTutorial();
                    } else {
                        MenuManager.Instance.ShowGameScreen();
                    }

                    LevelInfo.Instance.ResetScores();
                } else {
                    loadingPanel.SetActive(true);
                }
            }
        }

        NetworkManager.Instance.MyUpdate();

        masSizeTxt.text = string.Empty;
        roundTimeTxt.text = string.Empty;
        targetScoreTxt.text = string.Empty;

        player1.UpdateInfo(NetworkManager.Instance.lobbyInfo );

        // Every LobbyInfo in the scene is scanned on each frame. Those not owned by this client
        // fill slots two to four in the order found, and unfilled slots are marked as having no
        // player.
        LobbyInfo[] players = FindObjectsOfType<LobbyInfo>();
        List<LobbyInfo> otherPlayers = new List<LobbyInfo>();

        for(int i = 0; i < players.Length; i++) {
            if(!players[i].photonView.isMine) {
                otherPlayers.Add(players[i]);
            }
        }

        if(otherPlayers.Count > 0) {
            player2.UpdateInfo(otherPlayers[0]);
        } else {
            player2.SetNoPlayer();
        }

        if(otherPlayers.Count > 1) {
            player3.UpdateInfo(otherPlayers[1]);
        } else {
            player3.SetNoPlayer();
        }

        if(otherPlayers.Count > 2) {
            player4.UpdateInfo(otherPlayers[2]);
        } else {
            player4.SetNoPlayer();
        }
    }
    #endregion
}
