// Stand-in for Photon: PhotonStream, an ordered list of values written or read by OnPhotonSerializeView.
using System.Collections.Generic;

public class PhotonStream
{
    readonly List<object> data;
    int next;
    public PhotonStream(bool write, object[] incoming = null) { isWriting = write; data = new List<object>(incoming ?? new object[0]); }
    public int Count => data.Count;
    public bool isWriting { get; }
    public object[] ToArray() { return data.ToArray(); }
    public object ReceiveNext() { return data[next++]; }
    public void SendNext(object obj) { data.Add(obj); }
}
