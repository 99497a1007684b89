/*
 * Each frame, points this object at the camera found as Camera.main at Start, then turns it 90
 * degrees about local x, or about z when rotated is false.
 */
using UnityEngine;

public class BillboardPlane : MonoBehaviour
{
    public Transform CameraTransform;
    public Transform m_Transform;
    public bool rotated = true;

    void Start()
    {
        CameraTransform = Camera.main.transform;
        m_Transform = gameObject.transform;
    }

    void Update()
    {
        // LookAt replaces the whole rotation, so the extra turn never builds up between frames.
        m_Transform.LookAt(CameraTransform.position);        
        if (rotated) {
            m_Transform.Rotate(90f,0f,0f);
        } else {
            m_Transform.Rotate(0f,0f,90f);
        }
    }
}
