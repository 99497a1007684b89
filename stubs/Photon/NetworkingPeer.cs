// Stand-in for Photon: NetworkingPeer (generated skeleton).
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class NetworkingPeer : ExitGames.Client.Photon.PhotonPeer
{
    public CloudRegionCode CloudRegion { get; protected internal set; }
}
