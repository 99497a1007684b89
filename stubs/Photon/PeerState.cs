// Stand-in for Photon: the detailed client state PhotonNetwork.connectionStateDetailed reports.
public enum PeerState
{
    PeerCreated,
    ConnectingToMasterserver,
    ConnectedToMaster,
    JoinedLobby,
    Joining,
    Joined,
    Leaving,
    Disconnecting,
    Disconnected,
}
