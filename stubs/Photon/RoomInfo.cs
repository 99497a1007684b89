// Stand-in for Photon: RoomInfo, a room of the in-process server as the room list shows it.
using System.Collections.Generic;

public class RoomInfo
{
    public readonly List<PhotonPlayer> players = new List<PhotonPlayer>();
    public byte maxPlayers { get; protected set; }
    public string name { get; protected set; }
    public bool open { get; set; } = true;
    public bool visible { get; set; } = true;
    public int playerCount => players.Count;
}
