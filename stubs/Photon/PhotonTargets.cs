// Stand-in for Photon: who an RPC goes to.
public enum PhotonTargets
{
    All,
}
