// Stand-in for Photon: Photon.PunBehaviour (callbacks reach it by message like any MonoBehaviour).
namespace Photon
{
    public class PunBehaviour : Photon.MonoBehaviour
    {
    }
}
