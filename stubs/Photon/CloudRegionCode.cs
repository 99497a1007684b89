// Stand-in for Photon: the Photon Cloud region codes.
public enum CloudRegionCode
{
    eu,
    us,
    asia,
    jp,
    none,
    au,
}
