// Stand-in for Photon: the client's networking peer (keeps the cloud region last connected to).
public class NetworkingPeer : ExitGames.Client.Photon.PhotonPeer
{
    public CloudRegionCode CloudRegion { get; protected internal set; } = CloudRegionCode.none;
}
