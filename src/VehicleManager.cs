/*
 * Spawns and updates the AI traffic around the player, keeping hostile and non-hostile vehicles in
 * two lists. A spawn picks a random tile and asks it for a spot near the player, skipping spots
 * within 12 units of an existing non-hostile vehicle. It then creates the prefab by name through
 * PhotonNetwork.Instantiate, parents it under this object, and calls SetStartValues and then
 * MyEnable. MyUpdate passes each frame's player data to every active vehicle, and other scripts
 * reach the manager through the static Instance set in Start.
 */
using UnityEngine;
using System.Collections.Generic;

public class VehicleManager : MonoBehaviour
{
    #region Private Variables        

    /// <summary>
    /// Sets the number of spawn attempts per batch; attempts that find no free spot add nothing, so
    /// a batch can yield fewer vehicles.
    /// </summary>
    private const int MAX_NON_HOSTILE_VEHICLES = 5;
    private const int MAX_HOSTILE_VEHICLES = 2;
    private static VehicleManager m_Instance;    
       
    public GameObject[] nonHostilePrefabs;
    public MilitaryVehicle[] hostilePrefabs;
    private int activeNonHostileCount = 0;
    private int activeHostileCount = 0;

    private float militarySpawnTime = 0.0f;
    #endregion

    #region Public Variables
    public List<MilitaryVehicle> activeHostileVehicles = new List<MilitaryVehicle>();
    public List<Vehicle> activeNonHostileVehicles = new List<Vehicle>();
    #endregion

    #region Properties
    /// <summary>
    /// Null until this component's Start has run; a second manager would replace the first.
    /// </summary>
    public static VehicleManager Instance
    {
        get { return m_Instance; }
    }
    #endregion

    #region Private Methods
    private void Start()
    {
        m_Instance = this;
    }
    #endregion


    #region Public Methods
    public void SpawnStartingVehicles(List<Tile> tiles, TileLocation playerTileLocation, Vector3 playerLocation)
    {
        for (int i = 0; i < MAX_NON_HOSTILE_VEHICLES; i++)
        {
            SpawnNonHostileVehicle(tiles, playerLocation, true);
        }
    }

    /// <summary>
    /// Network-destroys each non-hostile vehicle from last to first, then empties both lists and
    /// resets the non-hostile counter.
    /// </summary>
    public void ClearAllCars()
    {
        for (int j = activeNonHostileVehicles.Count - 1; j >= 0; j--)
        {
            PhotonNetwork.Destroy(activeNonHostileVehicles[j].gameObject);
        }

        activeHostileVehicles.Clear();
        activeNonHostileVehicles.Clear();
        activeNonHostileCount = 0;
    }

    public void MyUpdate(List<Tile> tiles, TileLocation playerTileLocation, Vector3 playerLocation, Transform playerTransform)
    {
        // Height is flattened to 0 before vehicles see it, so their distance and direction checks
        // work in the ground plane.
        playerLocation.y = 0;

        // Back-to-front iteration keeps the remaining indices valid if an update removes entries
        // from the list.
        for (int i = activeHostileVehicles.Count - 1; i >= 0; i--)
        {
            activeHostileVehicles[i].MyUpdate(tiles, playerLocation, playerTransform);
        }

        for (int i = activeNonHostileVehicles.Count - 1; i >= 0; i--)
        {
            activeNonHostileVehicles[i].MyUpdate(tiles, playerLocation, playerTransform);
        }

        float maxMilitarySpawnTime = MAX_NON_HOSTILE_VEHICLES * 1;
        float maxVehicleSpawnTime = MAX_NON_HOSTILE_VEHICLES * 1;

        if (activeNonHostileCount < 0)
        {            
            SpawnNonHostileVehicle(tiles, playerLocation, false);            
        }        
    }

    public void SpawnVehiclesOnTiles(List<Tile> tiles, Vector3 playerLocation)
    {
        for (int i = 0; i < MAX_NON_HOSTILE_VEHICLES; i++)
        {
            SpawnNonHostileVehicle(tiles, playerLocation, true);
        }
    }

    /// <summary>
    /// Returns true only when a hostile vehicle was created. The spot must be under 200 units from
    /// the player and, unless firstSpawn is set, over 100: a spot 150 away passes, while one 60
    /// away passes only on a first spawn. Occupancy is checked against non-hostile vehicles only.
    /// </summary>
    private bool SpawnHostileVehicle(List<Tile> tiles, TileLocation playerTileLocation, Vector3 playerLocation, Transform playerTransform, bool firstSpawn = false, bool ignorePlayerTransform = false)
    {
        List<Tile> tilesToLookAt = new List<Tile>();

        if (tiles.Count == 1)
        {
            tilesToLookAt.Add(tiles[0]);
        }
        else
        {
            for (int i = 0; i < tiles.Count; i++)
            {
                tilesToLookAt.Add(tiles[i]);
            }
        }

        Tile newTile = tilesToLookAt[UnityEngine.Random.Range(0, tilesToLookAt.Count)];

        RoadInfo roadInfo = newTile.GetVechileSpawnSpot(playerLocation, 200.0f);

        if (roadInfo == null)
            return false;

        float distance = (roadInfo.location - playerLocation).magnitude;
        if (distance > 100.0f || firstSpawn)
        {
            if (distance < 200.0f && !IsVehicleAtLocation(roadInfo.location))
            {
                MilitaryVehicle newMV = null;
                bool flipped = false;

                List<GameObject> possibleHostilesSpawns = new List<GameObject>();

                for (int i = 0; i < hostilePrefabs.Length; i++)
                {
                    possibleHostilesSpawns.Add(hostilePrefabs[i].gameObject);
                }

                if (possibleHostilesSpawns.Count == 0)
                    return false;

                // PhotonNetwork.Instantiate loads the prefab by name, so each hostile prefab must
                // be available to Photon under that name; the object is created at the origin and
                // moved afterwards.
                GameObject tempGO = PhotonNetwork.Instantiate(possibleHostilesSpawns[UnityEngine.Random.Range(0, possibleHostilesSpawns.Count)].name, Vector3.zero, Quaternion.Euler(Vector3.zero), 0);
                newMV = tempGO.GetComponent<MilitaryVehicle>();          

                newMV.transform.parent = this.transform;
                newMV.transform.position = roadInfo.location;

                // Parent and position are set before SetStartValues, and MyEnable follows it,
                // turning back on audio that Reset may have disabled.
                newMV.SetStartValues(roadInfo, newTile, tiles, playerLocation);
                newMV.MyEnable();
                
                activeHostileVehicles.Add(newMV);
                activeHostileCount++;

                return true;
            }
        }

        return false;
    }

    private void SpawnNonHostileVehicle(List<Tile> tiles, Vector3 playerLocation, bool firstSpawn = false)
    {
        List<Tile> tilesToLookAt = new List<Tile>();        

        for (int i = 0; i < tiles.Count; i++)
        {
            tilesToLookAt.Add(tiles[i]);
        }        

        Tile newTile = tilesToLookAt[UnityEngine.Random.Range(0, tilesToLookAt.Count)];

        // Same flow as SpawnHostileVehicle, but with 150 passed for the spot search and no minimum
        // distance from the player.
        RoadInfo roadInfo = newTile.GetVechileSpawnSpot(playerLocation, 150.0f);

        if (roadInfo == null)
            return;

        if (!IsVehicleAtLocation(roadInfo.location))
        {      
            Vehicle newVehicle;
            string name = nonHostilePrefabs[UnityEngine.Random.Range(0, nonHostilePrefabs.Length)].name;
            GameObject tempGO = PhotonNetwork.Instantiate(name, Vector3.zero, Quaternion.Euler(Vector3.zero), 0);
            newVehicle = tempGO.GetComponent<Vehicle>();            

            newVehicle.transform.parent = this.transform;
            newVehicle.transform.position = roadInfo.location;

            newVehicle.SetStartValues(roadInfo, newTile, tiles, playerLocation);
            newVehicle.MyEnable();

            activeNonHostileVehicles.Add(newVehicle);
            activeNonHostileCount++;            
        }
    }
    #endregion

    #region Public Methods

    /// <summary>
    /// True when any non-hostile vehicle is within 12 units; hostile vehicles are not checked.
    /// </summary>
    private bool IsVehicleAtLocation(Vector3 location)
    {
        for (int i = 0; i < activeNonHostileVehicles.Count; i++)
        {
            if ((location - activeNonHostileVehicles[i].transform.position).magnitude < 12.0f)
            {
                return true;
            }
        }

        return false;
    }

    #endregion

    
}
