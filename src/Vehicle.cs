/*
 * Abstract base for AI-driven cars that are replicated over Photon. Subclasses provide
 * SetStartValues and MyUpdate and use the protected helpers here to find the next junction, steer
 * toward a lane-offset point, and sense the ground and nearby props. The instance that owns the
 * PhotonView streams its transform and rigidbody state. Every other copy registers with the game
 * controller in Start and runs the Alive coroutine, which extrapolates the last received position
 * and pulls the rigidbody toward it. Any collision marks the vehicle dead and frees its rigidbody
 * constraints.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Collections;

public abstract class Vehicle : VehicleBase
{
    #region Members
    public const float CAR_WIDTH = 4.2f;
    public const float JUNCTION_SIZE = 20.0f;
    public bool isHostile = false;
    protected RoadInfo.Direction prevDirection;
    public RoadInfo.Direction currentDirection;
    protected bool hasExploded = false;
    protected float deathTime = 0.0f;
    public GameObject centerOfGravity;
    private AudioSource audioSource;
    protected bool dead = false;
    public float minThreatValue = 1.0f;
    public float maxThreatValue = 100.0f;
    public float speed = 10.0f;
    public float threatValue = 0.05f;
    public int score = 30;
    private bool isAlive = true;

    // Network Interpolation Variables:
    [SerializeField]
    private Vector3 position;

    [SerializeField]
    private Quaternion rotation;

    private bool isSetup = false;

    // Position ticker derived from received position data
    private Vector3 sPosition;

    // Network Velocity:
    private Vector3 velocity;

    protected bool turning;
    public Material darkMaterial;
    public Material startMaterial;
    public AVAchievementID.AchievementType achievementType;
    #endregion

    #region Called by VehicleBase
    /// <summary>
    /// Write and read order must stay identical: position, rotation, velocity, angular velocity.
    /// The owner sends live transform and rigidbody values. A receiving copy stores position,
    /// rotation and velocity for Alive to use, but applies angular velocity to its rigidbody at
    /// once.
    /// </summary>
    protected void VehicleOnPhotonSerializeView(PhotonStream stream, PhotonMessageInfo info)
    {
        // Server to AI:
        if (stream.isWriting == true)
        {
            // Send:
        
            stream.SendNext(this.transform.position);
            stream.SendNext(this.transform.rotation);
            stream.SendNext(this.rigidbody.velocity);
            stream.SendNext(this.rigidbody.angularVelocity);
        
            
        }
        // AI to Server:
        else
        {
            // Position ticker
            this.sPosition = this.transform.position;

            // Receive:
            this.position = (Vector3)stream.ReceiveNext();
            this.rotation = (Quaternion)stream.ReceiveNext();
            this.velocity = (Vector3)stream.ReceiveNext();

            this.rigidbody.angularVelocity = (Vector3)stream.ReceiveNext();

            // The first packet snaps the copy into place so it does not start chasing from the
            // spawn point; after that only Alive moves it.
            if (!isSetup)
            {
                this.transform.position = this.position;
                this.transform.rotation = this.rotation;
                isSetup = true;
            }                        
        }
    }

    /// <summary>
    /// Runs every frame on remote copies until isAlive is false, and does nothing until the first
    /// packet has arrived.
    /// </summary>
    IEnumerator Alive()
    {
        while(isAlive)
        {
            if (isSetup)
            {
                // Position with velocity
                this.position += this.velocity * Time.deltaTime;

                // Position difference
                Vector3 offset = this.position - this.transform.position;

                // Checks current position and server position
                // Reset if too far apart
                if (offset.magnitude > 25.0f)
                {
                    this.transform.position = this.position;
                    this.transform.rotation = this.rotation;
                }
                else
                {
                    // Move toward server position
                    this.rigidbody.velocity = offset * 4.0f;

                    this.transform.rotation = Quaternion.Lerp(transform.rotation, this.rotation, Time.deltaTime * JUNCTION_SIZE);
                }
            }
                                    
            yield return new WaitForEndOfFrame();
        }
    }

    private void OnDestroy()
    {
        MenuManager.Instance.gameController.RemoveNetworkAIPlayer(this);
    }

    /// <summary>
    /// Offsets the target to the right of the travel direction by positionOffset, so vehicles keep
    /// to one lane: heading north (+z) shifts +x, east shifts -z, south shifts -x, and west shifts
    /// +z.
    /// </summary>
    protected void DriveTowards(RoadInfo targetJunction, RoadInfo.Direction direction, float speed, float positionOffset)
    {
        switch (direction)
        {
            case RoadInfo.Direction.NORTH:
                {
                    DriveTowards(targetJunction.location + new Vector3(positionOffset, 0.0f, 0.0f), speed);
                }
                break;
            case RoadInfo.Direction.EAST:
                {
                    DriveTowards(targetJunction.location + new Vector3(0.0f, 0.0f, -positionOffset), speed);
                }
                break;
            case RoadInfo.Direction.SOUTH:
                {
                    DriveTowards(targetJunction.location + new Vector3(-positionOffset, 0.0f, 0.0f), speed);
                }
                break;
            case RoadInfo.Direction.WEST:
                {
                    DriveTowards(targetJunction.location + new Vector3(0.0f, 0.0f, positionOffset), speed);
                }
                break;
        }
    }

    /// <summary>
    /// Vehicles drive along their local -z axis, so velocity is set along -forward after turning.
    /// Velocity is replaced, not added, and only while OnGround holds; airborne or tipped vehicles
    /// keep their current physics state.
    /// </summary>
    protected void DriveTowards(Vector3 targetLocation, float speed)
    {
        if (OnGround())
        {
            TurnToPoint(targetLocation);
            Vector3 desiredVec = (-this.transform.forward).normalized;
            this.rigidbody.velocity = desiredVec * speed;
        }

        
        Debug.DrawLine(this.transform.position, targetLocation, Color.red);        
    }
    
    protected void TurnToPoint(Vector3 targetPoint)
    {
        // Gives the heading of the vector from the target to the vehicle, in degrees from 0 to
        // 360. A yaw equal to this points the vehicle's -z side, its driving direction, at the
        // target.
        float targetAngle = Mathf.Atan2(this.transform.position.x - targetPoint.x, this.transform.position.z - targetPoint.z) * Mathf.Rad2Deg;

        if (targetAngle < 0)
            targetAngle += 360;

        float rotationY = this.transform.eulerAngles.y;

        // Handles the wrap at 0/360 so the turn takes the short way: yaw 350 with target 10 makes
        // the target 370, a positive turn of 20 degrees rather than a negative one of 340.
        if(targetAngle < 90 && rotationY > 270)
            targetAngle += 360;
        else if(rotationY < 90 && targetAngle > 270)
            targetAngle -= 360;

        // The difference in degrees divided by 20 is used directly as angular speed in radians per
        // second, with a floor of 0.5: 90 degrees off gives 4.5, and 5 degrees off gives 0.5. Only
        // the y component changes.
        float diff = Mathf.Max(Mathf.Abs(rotationY - targetAngle) / Vehicle.JUNCTION_SIZE, 0.5f);

        if (rotationY < targetAngle)
        {
            this.rigidbody.angularVelocity = new Vector3(this.rigidbody.angularVelocity.x, diff, this.rigidbody.angularVelocity.z);
        }
        else
        {
            this.rigidbody.angularVelocity = new Vector3(this.rigidbody.angularVelocity.x, -diff, this.rigidbody.angularVelocity.z);
        }
    }
    #endregion
    
    #region Public Methods

    // Basically a constructor
    private void Start()
    {
        audioSource = this.GetComponent<AudioSource>();

        if (this.photonView.isMine)
        {
            // Must be offline or server

            // Do things only the server would do to AI.
        }
        else
        {
            // Client

            this.gameObject.name = "network ai";

            // Dead reckoning to send vehicle positions.
            // Same thing with AI just sent from server.
            StartCoroutine(Alive());
            MenuManager.Instance.gameController.AddNetworkAIPlayer(this);
        }
        
    }

    public abstract void SetStartValues(RoadInfo spawnSpot, Tile StartTile, List<Tile> tiles, Vector3 playerLocation);
    public abstract bool MyUpdate(List<Tile> tiles, Vector3 playerLocation, Transform playerTransform);
    public void MyEnable()
    {
        if (audioSource != null)
            audioSource.enabled = true;
    }

    /// <summary>
    /// Asks the current tile for the next junction in that direction. When the tile has none, the
    /// neighbouring tile in that direction is found by tile coordinates (north adds 1 to the second
    /// coordinate, east to the first) and asked instead, still passing currentJunction. Returns
    /// null when the vehicle's tile is null or no neighbouring tile exists.
    /// </summary>
    protected RoadInfo GetTargetJunction(RoadInfo.Direction direction, RoadInfo currentJunction, Tile currentTile, List<Tile> tiles)
    {
        if (currentTile == null)
            return null;

        RoadInfo newJunction = currentTile.GetNextJunction(direction, currentJunction);

        if (newJunction == null)
        {
            Tile newTile = null;

            switch (direction)
            {
                case RoadInfo.Direction.NORTH:                  
                    newTile = GetTileAt(currentTile.location.Add(new TileLocation(0, 1)), tiles);
                    break;
                case RoadInfo.Direction.EAST:
                    newTile = GetTileAt(currentTile.location.Add(new TileLocation(1, 0)), tiles);
                    break;
                case RoadInfo.Direction.SOUTH:
                    newTile = GetTileAt(currentTile.location.Add(new TileLocation(0, -1)), tiles);
                    break;
                case RoadInfo.Direction.WEST:
                    newTile = GetTileAt(currentTile.location.Add(new TileLocation(-1, 0)), tiles);
                    break;
            }

            if (newTile != null)
                newJunction = newTile.GetNextJunction(direction, currentJunction);
        }

        return newJunction;
    }

    /// <summary>
    /// Linear search using TileLocation.Equals; the first match wins, and null is returned when
    /// none matches.
    /// </summary>
    private Tile GetTileAt(TileLocation loc, List<Tile> tiles)
    {
        for(int i = 0; i < tiles.Count; i++)
        {
            if (tiles[i].location.Equals(loc))
            {
                return tiles[i];
            }
        }

        return null;
    }

    /// <summary>
    /// Tile centres sit at multiples of TILE_SIZE, so half a tile is added before dividing. With a
    /// tile size of 100, x = 140 gives (140 + 50) / 100 = 1.9, which is tile 1. The int cast
    /// truncates toward zero.
    /// </summary>
    protected Tile GetCurrentTile(List<Tile> tiles)
    {
        Vector3 currentLocation = transform.position;
        currentLocation.x += GameConstants.TILE_SIZE * 0.5f;
        currentLocation.z += GameConstants.TILE_SIZE * 0.5f;

        currentLocation.x = currentLocation.x / GameConstants.TILE_SIZE;
        currentLocation.z = currentLocation.z / GameConstants.TILE_SIZE;

        TileLocation curLocation = new TileLocation((int)currentLocation.x, (int)currentLocation.z);

        return GetTileAt(curLocation, tiles);
    }

    /// <summary>
    /// Prepares a vehicle for reuse: it silences audio (MyEnable turns it back on), makes the
    /// rigidbody kinematic, and clears turn and death state.
    /// </summary>
    public void Reset()
    {
        if (audioSource != null)
            audioSource.enabled = false;

        turning = false;       

        this.rigidbody.isKinematic = true;

        deathTime = 0.0f;
        hasExploded = false;
        
    }    

    /// <summary>
    /// Any collision releases all rigidbody constraints, so the vehicle can tumble, and marks it
    /// dead.
    /// </summary>
    private void OnCollisionEnter(Collision c)
    {
        this.rigidbody.constraints = RigidbodyConstraints.None;
        dead = true;
    }

    protected bool ShouldExplode()
    {
        // True when any collider on the player collision layers lies within 6 units.
        return Physics.CheckSphere(transform.position, 6.0f, GameLayers.PlayerCollisionMask);
    }   


    protected bool OnJunction()
    {
        // previousJunction holds the target from before the latest assignment to targetJunction,
        // so this checks for being within 10 units of the junction most recently left behind.
        return previousJunction != null && (previousJunction.location - transform.position).magnitude < 10.0f;
    }
    
    public void CheckToDestroyStuff()
    {
        Vector3 center = this.transform.position;
        // Every prop collider within 3 units gets Attack(true, null) on its PropPiece.
        Collider[] things = Physics.OverlapSphere(center, 3.0f, GameLayers.PropCollisionMask);
        for (int i = 0; i < things.Length; i++)
        {
            PropPiece p = things[i].gameObject.GetComponent<PropPiece>();
            p.Attack(true, null);
        }
    }

    protected bool OnGround()
    {
        // Requires the vehicle to be upright within 5 degrees and below height 5; DriveTowards
        // only steers while this holds.
        float angle = Vector3.Angle(Vector3.up, transform.up);
        return angle < 5.0f && this.transform.position.y < 5.0f;
    }
    #endregion
}
