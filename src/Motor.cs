/*
 * Drives a car each physics step, either for a human reading left/right presses from a HUD or for
 * an AI controller steering toward a target or an escape point. MyStart must run before
 * MyFixedUpdate. Human cars need SetHUD and AI cars need SetAIControlled. Each step applies torque
 * and steering to two wheels, caps speed lower off-road or while escaping, reverses briefly when
 * something is ahead, and respawns the car at a free junction after it falls or stays still. It
 * also wires a purchase callback, special-move triggers and lobby info for AI players.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

/// <summary>
/// MyStart sets the required Rigidbody's center of mass from centerOfMass, and Respawn clears the
/// Rigidbody's velocities.
/// </summary>
[RequireComponent(typeof(Rigidbody))]
public class Motor : MonoBehaviour {

    public string prefabName;
    public Rarity rarity;
    public bool purchaseOnly;
    public Pack pack;

    public Transform centerOfMass;
    public string[] characterSelectLines;
    public string characterName;
    public string purchaseReferenceName;
    public Material material;
    public Material lockedMaterial;

    public float enginePower = 20;
    public float turnPower = 20;
    public float maxSpeed = 100f;
    public float offRoadSpeed = 80f;
    /// <summary>
    /// Only elements 0 and 1 receive torque and steering, so at least two wheels are needed.
    /// </summary>
    public Wheel[] wheels;

    private Rigidbody rBody;
    private HUD hud;
    /// <summary>
    /// Its size and center set the obstacle ray length, the side ray offsets and the half-width
    /// passed to AI steering.
    /// </summary>
    public BoxCollider boxCollider;

    private bool aiControlled;
    private AIController aiController;

    public int score;
    public bool hatchable;

    /// <summary>
    /// Stays -1 until SetID runs. SetAIControlled copies this ID into lobby info, so SetID should
    /// run first.
    /// </summary>
    [SerializeField] private int myID = -1;
    public enum Rarity
    {
        COMMON,
        RARE,
        EXOTIC,
        EPIC,
        HIDDEN,
    }
    public enum Pack
    {
        STANDARD = 0,
        TRANSPORT,
        FAMOUS,
        VINTAGE,
        SERVICE,
        AMERICAN,
        SPORTS,
        SPECIAL,
        DOUBLE_COIN
    }

    public MeshRenderer[] renderers;
    public NetworkPlayer networkPlayer;

    private AudioSource audioSource;
    public AudioClip engineSound;
    
    /// <summary>
    /// When a purchase exists for purchaseReferenceName, attaches a callback that unlocks the car,
    /// makes prefabName current, logs to both analytics calls and notifies the menu; otherwise it
    /// only writes a log line.
    /// </summary>
    public void SetUpIAP()
    {
        AVInAppID id = AVInAppUnity.Instance.GetInAppWithReferenceName(purchaseReferenceName);
        if (id != null)
        {
            id.OnBought = () =>
            {
                SaveData.UnlockCar(purchaseReferenceName);
                SaveData.CurrentCar = prefabName;
                AnalyticsManager.LogEvent("Purchase", "IAP", purchaseReferenceName, 0);
                AnalyticsManager.LogFireBaseEvent("Purchase", new FireBaseAnalytics.AnalyticsEventKey("IAP", purchaseReferenceName));
                MenuManager.Instance.NotifyCarPurchased(purchaseReferenceName);
            };
        }
        else {
            Debug.Log("no IAP for " + characterName);
        }
    }

    private int m_SpecialsReceived;
    public int specialsPlayed;
    /// <summary>
    /// The setter acts only when the value exceeds specialsPlayed and a CarSpecial child exists; it
    /// then plays the special and sets both counters to the value. Otherwise the assignment is
    /// dropped. For example, with specialsPlayed 2, setting 3 plays once, and setting 3 again does
    /// nothing.
    /// </summary>
    public int specialsReceived
    {
        get { return m_SpecialsReceived; }
        set
        {
            if(value > specialsPlayed)
            {
                CarSpecial special = GetComponentInChildren<CarSpecial>();
                if (special != null)
                {
                    special.TriggerSpecial();
                    specialsPlayed = value;
                    m_SpecialsReceived = value;
                }
            }
        }
    }

    private float lastSpecial;

    /// <summary>
    /// Set when an obstacle is found ahead; reverseTime holds the remaining seconds of the
    /// 0.4-second reverse.
    /// </summary>
    private bool reversing;
    private float reverseTime;

    /// <summary>
    /// Seconds since the escape target was last recomputed; reset whenever this AI car is not the
    /// escaper.
    /// </summary>
    private float retargetTime;
    private Vector3 escapeTarget;
    private float lastTurnSpeed;
    private float toNextTurnUpdate;
    /// <summary>
    /// Random power in [0.5, 1] used as AI drive power while LevelInfo holds AI cars still outside
    /// the tutorial.
    /// </summary>
    private float startPower;

    private bool playedWater;

    /// <summary>
    /// audioSource is read before the engine source is added, so it is whatever source was already
    /// on the object, not the engine loop.
    /// </summary>
    public void MyStart()
    {
        startPower = UnityEngine.Random.Range(0.5f, 1f);
        audioSource = GetComponent<AudioSource>();
        rBody = GetComponent<Rigidbody>();
        rBody.centerOfMass = centerOfMass.localPosition;
        AudioSource engine = gameObject.AddComponent<AudioSource>();
        engine.clip = engineSound;
        engine.loop = true;
        engine.volume = 0.05f;
        engine.Play();
    }

    /// <summary>
    /// Plays at most once per 10 seconds. Because lastSpecial starts at 0, nothing plays until
    /// Time.time passes 10.
    /// </summary>
    public void TriggerSpecial()
    {
        CarSpecial special = GetComponentInChildren<CarSpecial>();
        if(special != null && lastSpecial + 10 < Time.time)
        {
            specialsPlayed += 1;
            lastSpecial = Time.time;
            special.TriggerSpecial();
        }
    }

    public void SetID(int i)
    {
        myID = i;
    }

    /// <summary>
    /// The stuck check keeps the last five samples and counts the car as moving if any two
    /// consecutive samples are at least 1 unit apart.
    /// </summary>
    private const int noMovementFrames = 5;

    private Vector3[] previousLocations = new Vector3[noMovementFrames];
    private float noMovementThreshold = 1f;

    /// <summary>
    /// Compares the escaper ID with myID; with no LevelInfo the result is false.
    /// </summary>
    public bool hasFlag()
    {
        if(LevelInfo.Instance != null)
        {
            return LevelInfo.Instance.currentEscaperID == GetMyID();
        }
        return false;
    }

    public int GetMyID()
    {
        return myID;
    }

    public void SetHUD(HUD hud)
    {
        this.hud = hud;
    }

    void OnCollisionEnter(Collision c)
    {
        networkPlayer.AlertCollision(c, audioSource);
    }

    /// <summary>
    /// In multiplayer the car is local when its photon view is owned here and it is not AI-driven;
    /// offline, only the car with ID 0 counts as local.
    /// </summary>
    public bool IsMine()
    {
        if (NetworkManager.Instance.IsPlayingMultiplayer())
        {
            return networkPlayer.photonView.isMine && !aiControlled;
        }
        else {
            return GetMyID() == 0;
        }
    }

    void OnTriggerEnter(Collider c)
    {
        networkPlayer.AlertTrigger(c);
    }

    public bool IsAIControlled()
    {
        return aiControlled;
    }

    private float moveTime;

    public void MyFixedUpdate(Vector3 target, List<Tile> tiles)
    {
        // Power rules in order: 1 forward, or -1 while auto-reversing. An AI car held still gets 0
        // in the tutorial, otherwise startPower. A human holding both buttons gets -1, which
        // cancels any auto reverse.
        float power = 1;
        if (reversing)
        {
            power = -1;
        }

        if(aiControlled && !LevelInfo.Instance.AICanMove())
        {
            if (GameData.InTutorial)
            {
                power = 0;
            }
            else
            {
                power = startPower;
            }
        }

        if(!aiControlled && hud.IsLeftPressed() && hud.IsRightPressed())
        {
            reversing = false;
            power = -1;
        }

        float move = power * enginePower;
        float speed = rBody.velocity.magnitude;

        // Grounded means a ray from one unit above the car, along the car's down axis, hits the
        // road layer within 5 units; otherwise the off-road cap applies.
        bool grounded = Physics.Raycast(transform.position + Vector3.up, -transform.up, 5f, GameLayers.RoadMask);
        float maxS = maxSpeed;

        if (!grounded)
        {
            maxS = offRoadSpeed;
        }

        // The escaper's cap drops by 5%: for example, maxSpeed 100 becomes 95, and offRoadSpeed 80
        // becomes 76.
        if(LevelInfo.Instance.currentEscaperID == networkPlayer.GetOwnerID())
        {
            maxS *= 0.95f;
        }

        // At or above the cap, torque is set to 0 rather than braking, so the car coasts.
        if (move != 0 && speed < maxS)
        {
            wheels[0].Move(move);
            wheels[1].Move(move);
        }
        else {
            wheels[0].Move(0);
            wheels[1].Move(0);
        }

        float steer = 0;

        // The reverse timer counts down after torque is applied, so the step in which it expires
        // still drives in reverse.
        if (reversing)
        {
            reverseTime -= Time.deltaTime;
            if (reverseTime <= 0)
            {
                reversing = false;
            }
        }

        if (aiControlled)
        {
            bool escaping = false;
            if (networkPlayer.GetOwnerID() == LevelInfo.Instance.currentEscaperID)
            {
                escaping = true;

                retargetTime += Time.deltaTime;
                if (retargetTime > 2f)
                {
                    retargetTime = 0;
                    escapeTarget = aiController.GetEscapeTarget(transform, tiles);
                }
            }
            else {
                retargetTime = 0;
            }

            toNextTurnUpdate -= Time.deltaTime;

            Vector3 t = escaping ? escapeTarget : target;

            // Steering is refreshed every 0.1 seconds, or every step while the target is more than
            // 15 units away; otherwise the cached value is reused.
            if (toNextTurnUpdate <= 0 || (t - transform.position).magnitude > 15f)
            {
                steer = aiController.GetSteeringDirection(t, transform, boxCollider.size.x / 2f);
                lastTurnSpeed = steer;
                toNextTurnUpdate = 0.1f;
            }
            else {
                steer = lastTurnSpeed;
            }
            if(power < 0)
            {
                steer *= -1;
            }
        }
        else {
            // Only one pressed button steers. Both pressed leaves steer at 0, because that
            // combination means reverse.
            if (hud.IsLeftPressed() == true && hud.IsRightPressed() == false)
            {
                steer = -1;
            }
            else if (hud.IsRightPressed() == true && hud.IsLeftPressed() == false)
            {
                steer = 1;
            }
        }

        // Turns the steer value into a wheel angle in degrees; for example, a human steer of 1
        // with turnPower 20 gives 20.
        steer *= turnPower;
        wheels[0].Turn(steer);
        wheels[1].Turn(steer);

        // The escaper loses the flag below y = -7.5, which is above the -12 respawn height.
        if (transform.position.y < -7.5 && networkPlayer.GetOwnerID() == LevelInfo.Instance.currentEscaperID)
        {
            LevelInfo.Instance.AlertLostFlag(networkPlayer.GetOwnerID());
        }

        // Below y = -12 the car respawns, and the local player's drown achievement advances by
        // one.
        if (transform.position.y < -12)
        {
            Respawn(target);
            if (IsMine())
            {
                AVAchievementManager.Instance.AddProgressToAchievements(AVAchievementID.AchievementType.Drown, 1);
            }
        }

        // One position sample is taken every 0.5 seconds, so five samples span about 2 seconds. If
        // no consecutive pair is 1 unit apart, the car respawns and LevelInfo is told its owner
        // lost the flag.
        if(!aiControlled || LevelInfo.Instance.AICanMove())
        {
            moveTime += Time.deltaTime;
            if(moveTime > 0.5)
            {
                moveTime = 0;
                if (!IsMoving())
                {
                    Respawn(target);
                    LevelInfo.Instance.AlertLostFlag(networkPlayer.GetOwnerID());
                }
            }
        }

        // A hit on any of the three forward rays starts 0.4 seconds of reverse, unless a reverse
        // is already running.
        if (!reversing && IsSomethingInFront(true))
        {
            reversing = true;
            reverseTime = 0.4f;
        }

    }

    /// <summary>
    /// Plays the splash once when the car drops below y = -10, and rearms only after the car rises
    /// above -1.
    /// </summary>
    public void CheckToPlayWaterSound()
    {
        if (!playedWater)
        {
            if (transform.position.y < -10)
            {
                playedWater = true;
                MyAudioManager.Instance.PlaySound(MyAudioManager.Instance.water, audioSource);
            }
        }
        else {
            if (transform.position.y > -1)
            {
                playedWater = false;
            }
        }
    }

    /// <summary>
    /// Disables only the source cached in MyStart; the looping engine source keeps playing.
    /// </summary>
    public void Mute()
    {
        if (audioSource != null)
        {
            audioSource.enabled = false;
        }
    }

    /// <summary>
    /// Subtracts from the first LobbyInfo whose playerID matches the owner ID and refreshes the
    /// HUD; if none matches, nothing changes.
    /// </summary>
    private void DecreaseScore(int amount)
    {
        LobbyInfo[] infos = FindObjectsOfType<LobbyInfo>();
        int id = networkPlayer.GetOwnerID();
        for (int i = 0; i < infos.Length; i++)
        {
            if(infos[i].playerID == id)
            {
                infos[i].score -= amount;
                MenuManager.Instance.hud.UpdateScores(infos);
                return;
            }
        }
    }

    /// <summary>
    /// Shifts the window left, appends the current position and reports movement if any consecutive
    /// pair is at least 1 unit apart. The array starts as zero vectors, so early samples compare
    /// against the origin.
    /// </summary>
    private bool IsMoving()
    {
        for (int i = 0; i < previousLocations.Length - 1; i++)
        {
            previousLocations[i] = previousLocations[i + 1];
        }
        previousLocations[previousLocations.Length - 1] = transform.position;
        for (int i = 0; i < previousLocations.Length -1; i++)
        {
            if(Vector3.Distance(previousLocations[i], previousLocations[i + 1]) >= noMovementThreshold)
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Places the car 1 unit above the nearest free junction, shifted into the quadrant for its
    /// start position 1 to 4 (any other value keeps (3, 0, 3)). It faces the car along the open
    /// road nearest the target and stops all motion.
    /// </summary>
    private void Respawn(Vector3 target)
    {
        RoadInfo ri = MenuManager.Instance.gameController.GetFreeNearestJunction(transform.position);
        Vector3 offset = new Vector3(3, 0, 3);

        int pos = LevelInfo.Instance.GetStartPosition(networkPlayer.GetOwnerID());
        switch (pos)
        {
            case 1: offset = new Vector3(3, 0, 3); break;
            case 2: offset = new Vector3(3, 0, -3); break;
            case 3: offset = new Vector3(-3, 0, 3); break;
            case 4: offset = new Vector3(-3, 0, -3); break;
        }

        transform.position = ri.location + new Vector3(0, 1f, 0) + offset;
        transform.localRotation = GetRespawnRotation(ri, target);
        rBody.velocity = Vector3.zero;
        rBody.angularVelocity = Vector3.zero;

        if(!aiControlled && networkPlayer.photonView != null && networkPlayer.photonView.isMine)
        {
            MyAudioManager.Instance.PlaySound(MyAudioManager.Instance.respawn, false);
        }
    }

    /// <summary>
    /// Measures the target's distance from points one unit north, east, south and west of the
    /// junction, and rules out closed directions with float.MaxValue. It then faces the smallest
    /// distance, with ties going to north, then south, east and west; yaw 0 faces +z and 90 faces
    /// +x.
    /// </summary>
    private Quaternion GetRespawnRotation(RoadInfo ri, Vector3 target)
    {
        float north = (target - (ri.location  + new Vector3(0, 0, 1))).magnitude;
        float east = (target - (ri.location + new Vector3(1, 0, 0))).magnitude;
        float south = (target - (ri.location + new Vector3(0, 0, -1))).magnitude;
        float west = (target - (ri.location + new Vector3(-1, 0, 0))).magnitude;

        if (!ri.north)
        {
            north = float.MaxValue;
        }
        if (!ri.south)
        {
            south = float.MaxValue;
        }
        if (!ri.east)
        {
            east = float.MaxValue;
        }
        if (!ri.west)
        {
            west = float.MaxValue;
        }

        if (IsSmallest(north, south, east, west))
        {
            return Quaternion.Euler(0, 0, 0);
        }
        else if (IsSmallest(south, north, east, west))
        {
            return Quaternion.Euler(0, 180, 0);
        }
        else if (IsSmallest(east, north, south, west))
        {
            return Quaternion.Euler(0, 90, 0);
        }
        else if (IsSmallest(west, north, south, east))
        {
            return Quaternion.Euler(0, -90, 0);
        }

        return Quaternion.Euler(180, 0, 0);
    }

    /// <summary>
    /// Ties count as smallest, because only a strictly smaller other value returns false.
    /// </summary>
    private bool IsSmallest(float value, params float[] others)
    {
        for (int i = 0; i < others.Length; i++)
        {
            if (value > others[i])
            {
                return false;
            }
        }
        return true;
    }

    /// <summary>
    /// Ray length is range plus the collider's forward offset plus half its depth: for example, 0.5
    /// + 0 + 4/2 = 2.5. Rays start one unit above the pivot, and with checkSides two more start at
    /// the collider's left and right edges.
    /// </summary>
    protected bool IsSomethingInFront(bool checkSides = false, float range = 0.5f)
    {
        Vector3 p = transform.position + new Vector3(0, 1, 0);
        float length = range + boxCollider.center.z + boxCollider.size.z / 2f;
        // Rotating -forward by yaw + 180 gives forward rotated by the yaw alone, so pitch and roll
        // are ignored.
        Vector3 ray = (Quaternion.Euler(new Vector3(0, transform.localEulerAngles.y + 180, 0)) * -Vector3.forward) * length;

        Debug.DrawRay(p, ray, Color.green, 0.02f);

        if (Physics.Raycast(p, ray, length, GameLayers.PlayerDrivingCollisionMask))
        {
            return true;
        }
        if (checkSides)
        {
            Vector3 p1 = transform.position + transform.right * boxCollider.size.x / 2f + new Vector3(0, 1, 0);

            Debug.DrawRay(p1, ray, Color.green, 0.02f);

            if (Physics.Raycast(p1, ray, length, GameLayers.PlayerDrivingCollisionMask))
            {
                return true;
            }

            Vector3 p2 = transform.position + -transform.right * boxCollider.size.x / 2f + new Vector3(0, 1, 0);

            Debug.DrawRay(p2, ray, Color.green, 0.02f);

            if (Physics.Raycast(p2, ray, length, GameLayers.PlayerDrivingCollisionMask))
            {
                return true;
            }
        }

        return false;
    }

    /// <summary>
    /// Removes the Rigidbody and the network component, and the collider unless told otherwise.
    /// MyFixedUpdate needs both rBody and networkPlayer, so it must not run afterwards.
    /// </summary>
    public void DisablePhysicsAndNetwork(bool destroyCollider = true)
    {
        Destroy(rBody);
        Destroy(networkPlayer);
        if (destroyCollider)
        {
            Destroy(boxCollider);
        }
    }

    public void DisableCollider()
    {
        if(boxCollider != null)
        {
            Destroy(boxCollider);
        }
    }

    /// <summary>
    /// Always creates an avoiding AI controller, even when isAI is false. Lobby info is created
    /// locally in the tutorial or outside a Photon room, through Photon when connected in a room,
    /// and otherwise not at all. When created, it takes the car's name, ID and prefab and is marked
    /// ready.
    /// </summary>
    public void SetAIControlled(bool isAI, List<Tile> tiles, string carName)
    {
        aiController = new AvoidingAIController(tiles, transform);
        aiControlled = isAI;
        gameObject.name = carName;
        string infoPrefabName = "LobbyInfo";

        GameObject info = null;

        //will load lobby info instances in offline (not pun)
        if (GameData.InTutorial || PhotonNetwork.room == null)
        {
            GameObject prefab = (GameObject)Resources.Load("LobbyInfo");
            info = (GameObject)Instantiate(prefab, Vector3.zero, Quaternion.Euler(Vector3.zero));
        }
        else if (PhotonNetwork.connected)
        {
            info = PhotonNetwork.Instantiate(infoPrefabName, Vector3.zero, Quaternion.Euler(Vector3.zero), 0);
        }
        if (info != null)
        {
            LobbyInfo li = info.GetComponent<LobbyInfo>();
            li.skipName = true;
            li.userName = gameObject.name;
            li.playerID = GetMyID();
            info.name = gameObject.name + " LobbyInfo";
            li.currentVehicle = prefabName;
            li.isReady = true;
        }
    }
}
