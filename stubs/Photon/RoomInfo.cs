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
    protected ExitGames.Client.Photon.Hashtable properties = new ExitGames.Client.Photon.Hashtable();
    protected string[] propertiesListedInLobby = new string[0];

    // In the room all its properties are known; the room list carries only those listed for the lobby.
    public ExitGames.Client.Photon.Hashtable customProperties
    {
        get
        {
            if (PhotonNetwork.room == this) return properties;
            var listed = new ExitGames.Client.Photon.Hashtable();
            foreach (string key in propertiesListedInLobby) if (properties.ContainsKey(key)) listed[key] = properties[key];
            return listed;
        }
    }
}
