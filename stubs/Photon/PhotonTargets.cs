// Stand-in for Photon: PhotonTargets (generated skeleton).
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public enum PhotonTargets
{
    All,
}
