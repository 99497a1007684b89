// Stand-in for Photon: PhotonStream, an ordered list of values written or read by OnPhotonSerializeView.
using System.Collections.Generic;

public class PhotonStream
{
    readonly List<object> data = new List<object>();
    int next;
    public int Count => data.Count;
    public bool isWriting { get; }
    public object ReceiveNext() { return data[next++]; }
    public void SendNext(object obj) { data.Add(obj); }
}
