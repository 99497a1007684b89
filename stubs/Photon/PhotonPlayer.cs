// Stand-in for Photon: PhotonPlayer, a player of the in-process server.
public class PhotonPlayer
{
    public PhotonPlayer(int id, string name) { ID = id; this.name = name; }
    public int ID { get; }
    public string name { get; set; }
}
