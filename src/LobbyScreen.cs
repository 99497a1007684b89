/*
 * Lists open rooms to join once the tutorial is complete; before that, only the tutorial room is
 * offered. RefreshRooms destroys the previous room panels and builds one per entry in Photon's
 * room list, stacking them downwards and sizing the scroll area to fit. MyEnable runs it each time
 * the screen opens. MyUpdate keeps the bottom mask pinned to its anchor and takes the visible
 * scroll length from it.
 */
using UnityEngine;
using System.Collections.Generic;

public class LobbyScreen : Menu {
    public AVtk2dSlicedSpriteButton newRoomBtn;

    public AVtk2dSlicedSpriteButton refreshBtn;

    public AVtk2dSlicedSpriteButton tutorialRoomBtn;

    public AVtk2dSlicedSpriteButton backBtn;

    public AVtk2dSlicedSpriteButton carSelectBtn;

    public AVtk2dSlicedSpriteButton quickPlayBtn;

    private List<GameObject> roomBtns = new List<GameObject>();
    public GameObject roomPrefab;
    public Transform roomHolder;

    public Transform bottomMask;
    public Transform maskAnchor;
    public tk2dUIScrollableArea scrollArea;

    #region MENU
    private void Start() {
        newRoomBtn.OnClick += NewRoomBtn_OnClick;
        refreshBtn.OnClick += RefreshBtn_OnClick;
        backBtn.OnClick += BackBtn_OnClick;
        carSelectBtn.OnClick += CarSelectBtn_OnClick;
        quickPlayBtn.OnClick += QuickPlayBtn_OnClick;
        tutorialRoomBtn.OnClick += TutorialRoomBtn_OnClick;
    }

    private void TutorialRoomBtn_OnClick() {
        NetworkManager.Instance.StartTutorial();
    }

    private void QuickPlayBtn_OnClick() {
        // Joins any room whose "private" property is false; the expected player count of 0 accepts
        // rooms of any size.
        PhotonNetwork.JoinRandomRoom(new ExitGames.Client.Photon.Hashtable() { { "private", false } }, 0);
    }

    private void CarSelectBtn_OnClick() {
        MenuManager.Instance.ShowCharacterSelectScreen();
    }

    private void BackBtn_OnClick() {
        MenuManager.Instance.ShowStartScreen();
    }

    public override void MyEnable() {
        ((StartScreen)MenuManager.Instance.startScreen).ClearLobbyInfo(); // as StartMulti does: the title's offline AI infos must not join the room's
        RefreshRooms();

        AnalyticsManager.LogPageView("Lobby");

        // These three buttons stay disabled until the tutorial is complete, and the tutorial
        // button is shown only until then.
        newRoomBtn.SetEnabled(SaveData.CompletedTutorial);
        refreshBtn.SetEnabled(SaveData.CompletedTutorial);
        quickPlayBtn.SetEnabled(SaveData.CompletedTutorial);

        tutorialRoomBtn.gameObject.SetActive(!SaveData.CompletedTutorial);
    }

    private void RefreshBtn_OnClick() {
            RefreshRooms();
    }

    private void RefreshRooms() {
        // Old panels are destroyed and the list cleared, so repeated refreshes do not pile up
        // panels.
        for (int i = roomBtns.Count - 1; i >= 0; i--) {
            Destroy(roomBtns[i]);
        }
        roomBtns.Clear();

        if (!SaveData.CompletedTutorial) {
            //DO NOTHING
        } else {
            RoomInfo[] rooms = PhotonNetwork.GetRoomList();
            for(int i = 0; i < rooms.Length; i++) {
                GameObject instance = Instantiate(roomPrefab);
                instance.transform.parent = roomHolder;
                // Panels sit 1.1 units apart, starting one slot below the holder: room 0 at -1.1
                // and room 2 at -3.3. The content length adds one extra slot, so 3 rooms give 4.4.
                instance.transform.localPosition = new Vector3(0f, (i + 1) * -1.1f, 0f);
                RoomInfoPanel newPanel = instance.GetComponent<RoomInfoPanel>();
                newPanel.SetRoomInfo(rooms[i], i);
                roomBtns.Add(instance);
            }
            scrollArea.ContentLength = (rooms.Length + 1) * 1.1f;
        }
    }

    private void NewRoomBtn_OnClick() {
        MenuManager.Instance.ShowCreateRoomScreen();
    }

    public override void MyUpdate() {
        bottomMask.position = new Vector3(bottomMask.position.x, maskAnchor.position.y, bottomMask.position.z);
        // The visible length follows the mask's local y, made positive with Abs.
        scrollArea.VisibleAreaLength = Mathf.Abs(bottomMask.localPosition.y);
    }
    #endregion
}
