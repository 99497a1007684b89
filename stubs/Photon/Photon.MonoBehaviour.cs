// Stand-in for Photon: Photon.MonoBehaviour, a MonoBehaviour that knows its object's PhotonView.
namespace Photon
{
    public class MonoBehaviour : UnityEngine.MonoBehaviour
    {
        // Set by the PhotonView's Awake (or at first access), kept when the game destroys that view.
        [System.NonSerialized] internal PhotonView view;
        public PhotonView photonView => (object)view != null ? view : view = GetComponent<PhotonView>();
    }
}
