/*
 * Acts as an anti-roll bar for two wheels. Each physics step it measures each grounded wheel's
 * suspension travel, using 1 for a wheel off the ground, and pushes the two sides in opposite
 * directions in proportion to the difference.
 */
using UnityEngine;

public class RollBar : MonoBehaviour {

    public WheelCollider WheelL;
    public WheelCollider WheelR;
    public Rigidbody rBody;
    public float AntiRoll = 5000.0f;
    private void FixedUpdate()
    {
        WheelHit hit;
        float travelL = 1.0f;
        float travelR = 1.0f;

        bool groundedL = WheelL.GetGroundHit(out hit);
        if (groundedL)
            travelL = (-WheelL.transform.InverseTransformPoint(hit.point).y - WheelL.radius) / WheelL.suspensionDistance;

        bool groundedR = WheelR.GetGroundHit(out hit);
        if (groundedR)
            travelR = (-WheelR.transform.InverseTransformPoint(hit.point).y - WheelR.radius) / WheelR.suspensionDistance;

        // For example, travelL 0.2 and travelR 0.6 give -2000: the left side is pushed 2000 along
        // its up axis and the right side 2000 against it.
        var antiRollForce = (travelL - travelR) * AntiRoll;

        if (groundedL)
            rBody.AddForceAtPosition(WheelL.transform.up * -antiRollForce,
                   WheelL.transform.position);
        if (groundedR)
            rBody.AddForceAtPosition(WheelR.transform.up * antiRollForce,
                   WheelR.transform.position);
    }
}
