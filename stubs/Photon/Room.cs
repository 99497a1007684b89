// Stand-in for Photon: Room (generated skeleton).
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Room : RoomInfo
{
    public int maxPlayers { get; set; }
    public string name { get; internal set; }
    public bool open { get; set; }
    public int playerCount { get; set; }
}
