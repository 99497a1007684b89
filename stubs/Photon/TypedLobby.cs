// Stand-in for Photon: TypedLobby (generated skeleton).
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class TypedLobby
{
    public static readonly TypedLobby Default = new TypedLobby();
}
