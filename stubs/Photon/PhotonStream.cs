// Stand-in for Photon: PhotonStream (generated skeleton).
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class PhotonStream
{
    public int Count { get; set; }
    public bool isWriting { get; set; }
    public object ReceiveNext() { throw new System.NotImplementedException(); }
    public void SendNext(object obj) { throw new System.NotImplementedException(); }
}
