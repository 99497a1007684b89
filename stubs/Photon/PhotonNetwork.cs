// Stand-in for Photon: PhotonNetwork (generated skeleton).
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public static class PhotonNetwork
{
    public static bool connected { get; set; }
    public static PeerState connectionStateDetailed { get; set; }
    public static NetworkingPeer networkingPeer { get; set; }
    public static PhotonPlayer player { get; set; }
    public static string playerName { get; set; }
    public static Room room { get; set; }
    public static bool ConnectToRegion(CloudRegionCode region, string gameVersion) { throw new System.NotImplementedException(); }
    public static bool ConnectUsingSettings(string gameVersion) { throw new System.NotImplementedException(); }
    public static void Destroy(GameObject targetGo) { throw new System.NotImplementedException(); }
    public static void Disconnect() { throw new System.NotImplementedException(); }
    public static int GetPing() { throw new System.NotImplementedException(); }
    public static RoomInfo[] GetRoomList() { throw new System.NotImplementedException(); }
    public static GameObject Instantiate(string prefabName, Vector3 position, Quaternion rotation, int group) { throw new System.NotImplementedException(); }
    public static GameObject InstantiateSceneObject(string prefabName, Vector3 position, Quaternion rotation, int group, object[] data) { throw new System.NotImplementedException(); }
    public static bool JoinOrCreateRoom(string roomName, RoomOptions roomOptions, TypedLobby typedLobby) { throw new System.NotImplementedException(); }
    public static bool JoinRandomRoom() { throw new System.NotImplementedException(); }
    public static bool JoinRoom(string roomName) { throw new System.NotImplementedException(); }
    public static bool LeaveRoom() { throw new System.NotImplementedException(); }
}
