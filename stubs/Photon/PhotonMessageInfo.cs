// Stand-in for Photon: PhotonMessageInfo (sender details of a serialize call or RPC).
public class PhotonMessageInfo
{
}
