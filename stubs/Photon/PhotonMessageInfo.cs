// Stand-in for Photon: PhotonMessageInfo (generated skeleton).
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class PhotonMessageInfo
{
}
