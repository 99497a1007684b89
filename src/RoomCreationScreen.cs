/*
 * Gathers room settings from toggle buttons and creates or joins a Photon room with them. The room
 * name and password come from text input boxes. Choosing private opens the password prompt, and an
 * empty answer switches the choice back to public. On create, the player limit and privacy go into
 * the room options, while map size, target score and round time are written to GameData.
 */
using UnityEngine;

public class RoomCreationScreen : Menu {
    [Header("Room Name")]
    public tk2dTextMesh roomNameTxt;
    public tk2dUIItem roomNameBtn;

    [Header("Privacy")]
    public AVtk2dToggleButton publicBtn;
    public AVtk2dToggleButton privateBtn;

    [Header("Map Size")]
    public AVtk2dToggleButton smallBtn;
    public AVtk2dToggleButton largeBtn;

    [Header("Round Time")]
    public AVtk2dToggleButton time60Btn;
    public AVtk2dToggleButton time90Btn;
    public AVtk2dToggleButton time120Btn;

    [Header("Target Score")]
    public AVtk2dToggleButton score25Btn;
    public AVtk2dToggleButton score50Btn;
    public AVtk2dToggleButton score100Btn;

    [Header("Maximum Players")]
    public AVtk2dToggleButton players2Btn;
    public AVtk2dToggleButton players3Btn;
    public AVtk2dToggleButton players4Btn;

    [Header("Buttons")]
    public tk2dUIItem createBtn;
    public tk2dUIItem backBtn;

    [SerializeField]
    [Header("Hidden Variables")]
    private string password = string.Empty;

    #region MENU
    private void Start() {
        roomNameBtn.OnClick += RoomNameBtn_OnClick;
        backBtn.OnClick += BackBtn_OnClick;
        createBtn.OnClick += CreateBtn_OnClick;

        privateBtn.OnSelected += PrivateBtn_OnSelected;
    }

    private void PrivateBtn_OnSelected() {
        // Only OK with non-empty text stores a password. OK with empty text switches back to
        // public, and any other response leaves both toggles as they were.
        AVTextInputBox.Show("Set Room Password", this.password, AVTextInputBoxType.OK, (response, text) => {
            if (response == AVTextInputBoxResponse.OK) {
                if(!string.IsNullOrEmpty(text)) {
                    this.password = text;
                } else {
                    Debug.Log("no password");
                    publicBtn.SetSelected(true);
                    privateBtn.SetSelected(false);
                }
            }
        }, -1);
    }

    private void CreateBtn_OnClick() {
        RoomOptions options = new RoomOptions();
        options.isVisible = true;

        // Falls through to 4 players when neither the 2-player nor the 3-player toggle is
        // selected.
        if(players2Btn.isSelected) {
            options.maxPlayers = 2;
        } else if(players3Btn.isSelected) {
            options.maxPlayers = 3;
        } else {
            options.maxPlayers = 4;
        }
        string roomName = roomNameTxt.text;
        // Listing "private" for the lobby exposes it in room lists, which the quick-play join
        // filters on. The password is stored only as a room property.
        options.customRoomProperties = new ExitGames.Client.Photon.Hashtable() { { "private", privateBtn.isSelected } };
        options.customRoomPropertiesForLobby = new string[] { "private" };
        if(privateBtn.isSelected) {
            options.customRoomProperties.Add("password", password);
        }

        // Each chain takes the first selected option and otherwise defaults to the largest: with
        // no 25 or 50 toggle the target is 100, and with no 60 or 90 toggle the time is 120.
        GameData.mapSize = smallBtn.isSelected ? 1 : 2;
        GameData.targetScore = (score25Btn.isSelected ? 25 : (score50Btn.isSelected ? 50 : 100));
        GameData.roundTime = time60Btn.isSelected ? 60 : (time90Btn.isSelected ? 90 : 120);

        // Joins the room if one with this name exists; otherwise it creates the room with these
        // options.
        PhotonNetwork.JoinOrCreateRoom(roomName, options, TypedLobby.Default);
    }

    private void BackBtn_OnClick() {
        MenuManager.Instance.ShowLobby();
    }

    private void RoomNameBtn_OnClick() {
        Debug.Log("start room name");
        AVTextInputBox.Show("Set RoomName", this.roomNameTxt.text, AVTextInputBoxType.OK, (response, text) => {
            if (response == AVTextInputBoxResponse.OK && !string.IsNullOrEmpty(text)) {
                roomNameTxt.text = text;
            }
        }, -1);
    }

    public override void MyEnable() {

        // Each time the screen opens, the default name is the player's name followed by "s room",
        // and privacy resets to public.
        roomNameTxt.text = PhotonNetwork.player.name + "s room";

        publicBtn.SetSelected(true);
        privateBtn.SetSelected(false);
    }

    public override void MyUpdate() {

    }
    #endregion
}
