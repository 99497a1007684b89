// Stand-in for Photon: marks a method PhotonView.RPC may call.
[System.AttributeUsage(System.AttributeTargets.Method)]
public class PunRPC : System.Attribute
{
}
