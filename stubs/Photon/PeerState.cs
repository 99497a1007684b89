// Stand-in for Photon: PeerState (generated skeleton).
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public enum PeerState
{
    Joined,
}
