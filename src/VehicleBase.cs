/*
 * Photon-aware base that holds junction tracking and the raycast sensors shared by vehicles. Every
 * sensor treats local -z as the front, either by rotating its ray 180 degrees or by using
 * -forward. Ranges scale with the box collider's z size, so boxCollider must be assigned before
 * any check runs. Rays hit only the vehicle collision layers, except in CanSeePlayer, which tests
 * for buildings. Each ray is also drawn in green for 0.02 seconds.
 */
using UnityEngine;

public class VehicleBase : Photon.MonoBehaviour 
{
    protected RoadInfo previousJunction;
    private RoadInfo m_TargetJunction;
    public BoxCollider boxCollider;

    /// <summary>
    /// Setting the target first moves the old target into previousJunction, so the two fields hold
    /// the last two targets in order; a repeated assignment of the same junction overwrites
    /// previousJunction with it.
    /// </summary>
    protected RoadInfo targetJunction
    {
        get
        {
            return m_TargetJunction;
        }

        set
        {
            previousJunction = m_TargetJunction;
            m_TargetJunction = value;
        }
    }

    //Local Vehicle Logic
    protected bool IsSomethingInFrontLeft()
    {

        Vector3 start = transform.position;

        // 170 degrees from local +z is 10 degrees off the driving direction, giving an 18-unit
        // whisker toward one front corner; IsSomethingInFrontRight mirrors it at 190.
        float angle = 170;
        float range = 18.0f;

        Vector3 rayDirection = Quaternion.Euler(new Vector3(0, transform.localEulerAngles.y + angle, 0)) * Vector3.forward * range;
        Debug.DrawRay(start, rayDirection, Color.green, 0.02f);

        return Physics.Raycast(start, rayDirection, range, GameLayers.VehicleCollisionMask);
    }
    
    protected bool IsSomethingInFrontRight()
    {

        Vector3 start = transform.position;

        float angle = 190;
        float range = 18.0f;

        Vector3 rayDirection = Quaternion.Euler(new Vector3(0, transform.localEulerAngles.y + angle, 0)) * Vector3.forward * range;
        Debug.DrawRay(start, rayDirection, Color.green, 0.02f);

        return Physics.Raycast(start, rayDirection, range, GameLayers.VehicleCollisionMask);
    }

    protected bool IsSomethingToLeft()
    {
        Vector3 start = transform.position;

        // Reaches 4 units past half the collider's z size, along the vehicle's local -x axis.
        float range = 4 + boxCollider.size.z / 2.0f;

        Vector3 rayDirection = Quaternion.Euler(new Vector3(0, transform.localEulerAngles.y, 0)) * Vector3.left * range;
        Debug.DrawRay(start, rayDirection, Color.green, 0.02f);

        return Physics.Raycast(start, rayDirection, range, GameLayers.VehicleCollisionMask);
    }
    
    /// <summary>
    /// The centre ray reaches range plus half the length. With checkSides, two more rays of 4.5
    /// local units start at the front corners, 1 unit up, and point along the driving direction,
    /// catching vehicles offset from the centre line.
    /// </summary>
    protected bool IsSomethingInFront(bool checkSides = false, float range = 2)
    {
        Vector3 start = transform.position;

        range = range + boxCollider.size.z / 2.0f;

        Vector3 rayDirection = Quaternion.Euler(new Vector3(0, transform.localEulerAngles.y + 180, 0)) * Vector3.forward * range;


        Debug.DrawRay(start, rayDirection, Color.green, 0.02f);

        if (Physics.Raycast(start, rayDirection, range, GameLayers.VehicleCollisionMask))
        {
            return true;
        }

        if (checkSides)
        {          
            Vector3 frontL = transform.TransformPoint(new Vector3(-boxCollider.size.x / 2.0f, 1, -boxCollider.size.z / 2.0f));
            Vector3 frontRayEndL = transform.TransformPoint(new Vector3(-boxCollider.size.x / 2.0f, 1, -boxCollider.size.z / 2.0f + 4.5f));
            range = (frontL - frontRayEndL).magnitude;
            rayDirection = frontL - frontRayEndL;
            Debug.DrawRay(frontL, rayDirection, Color.green, 0.02f);

            if (Physics.Raycast(frontL, rayDirection, range, GameLayers.VehicleCollisionMask))
            {
                return true;
            }

            Vector3 frontR = transform.TransformPoint(new Vector3(boxCollider.size.x / 2.0f, 1, -boxCollider.size.z / 2.0f));
            Vector3 frontRayEndR = transform.TransformPoint(new Vector3(boxCollider.size.x / 2.0f, 1, -boxCollider.size.z / 2.0f + 4.5f));
            range = (frontR - frontRayEndR).magnitude;
            rayDirection = frontR - frontRayEndR;
            Debug.DrawRay(frontR, rayDirection, Color.green, 0.02f);

            if (Physics.Raycast(frontR, rayDirection, range, GameLayers.VehicleCollisionMask))
            {
                return true;
            }
        }

        return false;
    }

    protected bool IsVehicleInFront()
    {
        Vector3 start = transform.position;

        // The direction is start minus a point along +forward, so it runs along -forward, the
        // driving direction; start is raised 1 unit only after the direction and length are fixed.
        Vector3 end = transform.position + transform.forward * (boxCollider.size.z / 2.0f + 4.5f);
        Vector3 dir = start - end;
        float range = dir.magnitude;
        start.y += 1;

        Debug.DrawRay(start, dir, Color.green, 0.02f);
        
        return Physics.Raycast(start, dir, range, GameLayers.VehicleCollisionMask);
    }

    protected bool IsSomethingInIntersection(RoadInfo junction)
    {
        Debug.DrawLine(this.transform.position, junction.location);
        // Any collider on the vehicle layers within 15 units of the junction centre counts.
        return Physics.CheckSphere(junction.location, 15.0f, GameLayers.VehicleCollisionMask);
    }

    /// <summary>
    /// Quadratic Bezier built from nested lerps: perc 0 gives start, 1 gives end, and 0.5 gives
    /// 0.25 start + 0.5 mid + 0.25 end.
    /// </summary>
    public Vector3 GetBezier(Vector3 start, Vector3 mid, Vector3 end, float perc)
    {
        return Vector3.Lerp(Vector3.Lerp(start, mid, perc), Vector3.Lerp(mid, end, perc), perc);
    }

    protected bool CanSeePlayer(Vector3 playerLocation)
    {        
        // The ray starts at the front centre, 1 unit up; the player counts as visible when no
        // building collider lies between.
        Vector3 startPoint = this.transform.TransformPoint(new Vector3(0f, 1f, -boxCollider.size.z / 2.0f));
        float range = (startPoint - playerLocation).magnitude;
        Vector3 dir = playerLocation - startPoint;
        Debug.DrawRay(startPoint, dir, Color.green, 0.02f);
        return !Physics.Raycast(startPoint, dir, range, GameLayers.BuildingCollisionMask);
    }

    protected bool IsSomethingBehind(float range = 4)
    {
        Vector3 start = transform.position;

        range = range + boxCollider.size.z / 2.0f;

        // Rotating 180 degrees and then using back gives local +z, the rear; the default reach is
        // 4 plus half the length.
        Vector3 rayDirection = Quaternion.Euler(new Vector3(0, transform.localEulerAngles.y + 180, 0)) * Vector3.back * range;

        Debug.DrawRay(start, rayDirection, Color.green, 0.02f);

        if (Physics.Raycast(start, rayDirection, range, GameLayers.VehicleCollisionMask))
        {
            return true;
        }
                
        return false;
    }
       
}
