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
		string roomName = roomInfo.name;
		if (roomName.Contains("password"))
		{
			privateIcon.SetActive(true);
			roomName = roomName.Substring(0, roomName.IndexOf("password"));
		}
		roomNumberTxt.text = position + ".";
		nameTxt.text = roomName;
		capacityText.text = ri.playerCount + "/" + ri.maxPlayers;
	}

	void JoinBtn_OnClick()
	{
		PhotonNetwork.JoinRoom(roomInfo.name);
	}
}
