// Stand-in for Photon: ExitGames.Client.Photon.PhotonPeer (generated skeleton).
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace ExitGames.Client.Photon
{
    public class PhotonPeer
    {
        public virtual bool SendOutgoingCommands() { throw new System.NotImplementedException(); }
    }
}
