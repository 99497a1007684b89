// Stand-in for Photon: RoomInfo (generated skeleton).
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class RoomInfo
{
    public byte maxPlayers { get; set; }
    public string name { get; set; }
    public int playerCount { get; set; }
}
