// Stand-in for Photon: SupportLogging, PUN's support logger component (a plain holder; no traffic to log here).
using UnityEngine;

public class SupportLogging : MonoBehaviour
{
    public bool LogTrafficStats;
}
