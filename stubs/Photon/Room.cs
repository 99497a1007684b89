// Stand-in for Photon: Room, a room held by the in-process server (tests may add rooms to PhotonNetwork.ServerRooms).
public class Room : RoomInfo
{
    public Room(string name, RoomOptions options)
    {
        this.name = name; maxPlayers = options.maxPlayers; visible = options.isVisible;
        if (options.customRoomProperties != null) foreach (var p in options.customRoomProperties) properties[p.Key] = p.Value;
        propertiesListedInLobby = options.customRoomPropertiesForLobby ?? propertiesListedInLobby;
    }
    public new int maxPlayers { get => base.maxPlayers; set => base.maxPlayers = (byte)value; }
    public bool IsFull => maxPlayers > 0 && playerCount >= maxPlayers;
}
