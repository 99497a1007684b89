// Stand-in for Photon: PhotonPlayer (generated skeleton).
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class PhotonPlayer
{
    public int ID { get; set; }
    public string name { get; set; }
}
