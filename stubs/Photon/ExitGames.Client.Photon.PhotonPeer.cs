// Stand-in for Photon: the low-level peer; the in-process server has no outgoing queue to flush.
namespace ExitGames.Client.Photon
{
    public class PhotonPeer
    {
        public virtual bool SendOutgoingCommands() { return false; }
    }
}
