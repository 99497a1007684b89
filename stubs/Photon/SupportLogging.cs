// Stand-in for Photon: SupportLogging (generated skeleton).
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class SupportLogging : MonoBehaviour
{
    public bool LogTrafficStats;
}
