// Stand-in for Photon: Photon.PunBehaviour (generated skeleton).
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace Photon
{
    public class PunBehaviour : Photon.MonoBehaviour
    {
    }
}
