/*
 * Wraps a WheelCollider. Move sets motor torque, scaling negative values by 1.5 (-20 becomes -30),
 * and Turn sets the steer angle and copies it to the tyre's local yaw.
 */
using UnityEngine;

[RequireComponent(typeof(WheelCollider))]
public class Wheel : MonoBehaviour
{
    [SerializeField]
    Transform tyre;
    [SerializeField]
    WheelCollider wc;

    void Awake()
    {
        wc = GetComponent<WheelCollider>();
        wc.steerAngle = 0;
    }

    public void Move(float value)
    {
        if(value < 0)
        {
            value *= 1.5f;
        }

        wc.motorTorque = value;
    }

    public void Turn(float value)
    {
        wc.steerAngle = value;
        tyre.localRotation = Quaternion.Euler(0, wc.steerAngle, 0);
    }
}
