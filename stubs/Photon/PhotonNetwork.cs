// Stand-in for Photon: PhotonNetwork, one local client against a server held in this process.
// Answers come as messages to every MonoBehaviour (Engine.Broadcast) on a later frame (Engine.Later), as PUN's do.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public static class PhotonNetwork
{
    public static readonly List<Room> ServerRooms = new List<Room>(); // the server's rooms
    static readonly List<GameObject> instantiated = new List<GameObject>(); // what this client made in its room
    static int lastViewID;

    public static PeerState connectionStateDetailed { get; private set; }
    public static NetworkingPeer networkingPeer { get; private set; }
    public static PhotonPlayer player { get; private set; }
    public static Room room { get; private set; }

    static PhotonNetwork() { ResetServer(); }

    // Drops every room and puts the client back to its starting state (tests call it between tests).
    public static void ResetServer()
    {
        ServerRooms.Clear();
        instantiated.Clear();
        lastViewID = 0;
        connectionStateDetailed = PeerState.PeerCreated;
        networkingPeer = new NetworkingPeer();
        player = new PhotonPlayer(1, "");
        room = null;
    }

    public static bool connected => connectionStateDetailed >= PeerState.ConnectedToMaster && connectionStateDetailed <= PeerState.Leaving;
    public static bool connectedAndReady => connectionStateDetailed == PeerState.ConnectedToMaster || connectionStateDetailed == PeerState.JoinedLobby || connectionStateDetailed == PeerState.Joined;
    public static bool isMasterClient => room != null && room.players[0] == player;
    public static string playerName { get => player.name; set => player.name = value; }

    public static bool ConnectUsingSettings(string gameVersion)
    {
        return ConnectToRegion(networkingPeer.CloudRegion == CloudRegionCode.none ? CloudRegionCode.eu : networkingPeer.CloudRegion, gameVersion);
    }

    public static bool ConnectToRegion(CloudRegionCode region, string gameVersion)
    {
        if (connectionStateDetailed != PeerState.PeerCreated && connectionStateDetailed != PeerState.Disconnected) return false;
        connectionStateDetailed = PeerState.ConnectingToMasterserver;
        Engine.Later(() =>
        {
            if (connectionStateDetailed != PeerState.ConnectingToMasterserver) return;
            networkingPeer.CloudRegion = region;
            connectionStateDetailed = PeerState.ConnectedToMaster;
            Engine.Broadcast("OnConnectedToPhoton");
            JoinLobby();
        });
        return true;
    }

    static void JoinLobby()
    {
        connectionStateDetailed = PeerState.JoinedLobby;
        Engine.Broadcast("OnJoinedLobby");
    }

    public static void Disconnect()
    {
        if (connectionStateDetailed == PeerState.PeerCreated || connectionStateDetailed == PeerState.Disconnected) return;
        connectionStateDetailed = PeerState.Disconnecting;
        Engine.Later(() =>
        {
            if (connectionStateDetailed != PeerState.Disconnecting) return;
            QuitRoom();
            connectionStateDetailed = PeerState.Disconnected;
            Engine.Broadcast("OnDisconnectedFromPhoton");
        });
    }

    public static int GetPing() { return 0; }

    public static RoomInfo[] GetRoomList() { return ServerRooms.Where(r => r.open && r.visible && r != room).ToArray(); }

    public static bool JoinRandomRoom(ExitGames.Client.Photon.Hashtable expectedCustomRoomProperties, byte expectedMaxPlayers) { return Join(null, null, expectedCustomRoomProperties, expectedMaxPlayers); }
    public static bool JoinRoom(string roomName) { return Join(roomName, null); }
    public static bool JoinOrCreateRoom(string roomName, RoomOptions roomOptions, TypedLobby typedLobby) { return Join(roomName, roomOptions); }

    // roomName null: a random open visible room with space whose lobby properties hold the expected values (and
    // with that many places, unless 0); options given: create the room when missing.
    static bool Join(string roomName, RoomOptions options, ExitGames.Client.Photon.Hashtable expected = null, byte expectedMaxPlayers = 0)
    {
        if (!connectedAndReady || room != null) return false;
        connectionStateDetailed = PeerState.Joining;
        Engine.Later(() =>
        {
            if (connectionStateDetailed != PeerState.Joining) return;
            Room r = roomName != null ? ServerRooms.FirstOrDefault(x => x.name == roomName) : ServerRooms.FirstOrDefault(x => x.open && x.visible && !x.IsFull
                && (expectedMaxPlayers == 0 || x.maxPlayers == expectedMaxPlayers) && expected.All(e => Equals(x.customProperties[e.Key], e.Value)));
            bool created = r == null && options != null;
            if (created) ServerRooms.Add(r = new Room(roomName, options));
            object[] error = r == null ? (roomName == null ? new object[] { (short)32760, "No match found" } : new object[] { (short)32758, "Game does not exist" })
                : !r.open ? new object[] { (short)32764, "Game closed" } : r.IsFull ? new object[] { (short)32765, "Game full" } : null;
            if (error != null)
            {
                connectionStateDetailed = PeerState.JoinedLobby;
                Engine.Broadcast(roomName == null ? "OnPhotonRandomJoinFailed" : "OnPhotonJoinRoomFailed", new object[] { error });
                return;
            }
            r.players.Add(player);
            room = r;
            connectionStateDetailed = PeerState.Joined;
            if (created) Engine.Broadcast("OnCreatedRoom");
            Engine.Broadcast("OnJoinedRoom");
        });
        return true;
    }

    public static bool LeaveRoom()
    {
        if (connectionStateDetailed != PeerState.Joined) return false;
        connectionStateDetailed = PeerState.Leaving;
        Engine.Later(() =>
        {
            if (connectionStateDetailed != PeerState.Leaving) return;
            QuitRoom();
            Engine.Broadcast("OnLeftRoom");
            JoinLobby();
        });
        return true;
    }

    // Destroys what this client instantiated in its room, leaves it, and drops the room when nobody is left.
    static void QuitRoom()
    {
        foreach (var go in instantiated) if (go != null) Object.Destroy(go);
        instantiated.Clear();
        if (room == null) return;
        room.players.Remove(player);
        if (room.playerCount == 0) ServerRooms.Remove(room);
        room = null;
    }

    public static GameObject Instantiate(string prefabName, Vector3 position, Quaternion rotation, int group)
    {
        return Make(prefabName, position, rotation, player.ID, null);
    }

    public static GameObject InstantiateSceneObject(string prefabName, Vector3 position, Quaternion rotation, int group, object[] data)
    {
        return isMasterClient ? Make(prefabName, position, rotation, 0, data) : null;
    }

    static GameObject Make(string prefabName, Vector3 position, Quaternion rotation, int owner, object[] data)
    {
        if (room == null) return null;
        var go = (GameObject)Object.Instantiate(Resources.Load(prefabName), position, rotation);
        foreach (var v in go.GetComponentsInChildren<PhotonView>(true))
        {
            v.viewID = ++lastViewID;
            v.ownerId = owner;
            v.instantiationData = data;
        }
        instantiated.Add(go);
        return go;
    }

    public static void Destroy(GameObject targetGo)
    {
        instantiated.Remove(targetGo);
        Object.Destroy(targetGo);
    }
}
