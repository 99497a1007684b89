// Stand-in for Photon: PunRPC (generated skeleton).
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class PunRPC : System.Attribute
{
    public PunRPC() { }
}
