/*
 * Shows one room list entry with its position, name, player count and a lock icon, and joins that
 * room on tap, asking first for a password when the room's private property is true.
 */
using UnityEngine;
using System;

public class RoomInfoPanel : MonoBehaviour
{
	public tk2dUIItem joinBtn;
	public tk2dTextMesh nameTxt;
	public tk2dTextMesh capacityText;
	RoomInfo roomInfo;

	public GameObject privateIcon;
	public tk2dTextMesh roomNumberTxt;

	void Start()
	{
		joinBtn.OnClick += JoinBtn_OnClick;
	}

	public void SetRoomInfo(RoomInfo ri, int position)
	{
		roomInfo = ri;

		privateIcon.SetActive(false);
		// true.Equals is false for any value other than a boxed true, so no cast is needed.
		if (true.Equals(roomInfo.customProperties["private"]))
		{
			privateIcon.SetActive(true);
		}
		roomNumberTxt.text = position + ".";
		nameTxt.text = roomInfo.name;
		capacityText.text = ri.playerCount + "/" + ri.maxPlayers;
	}

	void JoinBtn_OnClick()
	{
		if (true.Equals(roomInfo.customProperties["private"]))
		{
			AVTextInputBox.Show("Room Password", "", AVTextInputBoxType.OK, (response, text) => {
				if (response == AVTextInputBoxResponse.OK)
				{
					// Stored in GameData before the join call, and only when OK is chosen.
					GameData.roomPassword = text;
					PhotonNetwork.JoinRoom(roomInfo.name);
				}
			}, -1);
		}
		else
		{
			PhotonNetwork.JoinRoom(roomInfo.name);
		}
	}
}
