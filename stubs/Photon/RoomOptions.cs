// Stand-in for Photon: RoomOptions (generated skeleton).
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class RoomOptions
{
    public RoomOptions() { }
    public int PlayerTtl;
    public bool isVisible { get; set; }
    public byte maxPlayers { get; set; }
}
