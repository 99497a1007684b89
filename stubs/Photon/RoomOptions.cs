// Stand-in for Photon: RoomOptions for creating a room.
public class RoomOptions
{
    public int PlayerTtl;
    public bool isVisible { get; set; } = true;
    public byte maxPlayers { get; set; }
    public ExitGames.Client.Photon.Hashtable customRoomProperties { get; set; }
    public string[] customRoomPropertiesForLobby { get; set; }
}
