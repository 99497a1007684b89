// Stand-in for Photon: Photon.MonoBehaviour (generated skeleton).
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace Photon
{
    public class MonoBehaviour : UnityEngine.MonoBehaviour
    {
        public PhotonView photonView { get; set; }
    }
}
