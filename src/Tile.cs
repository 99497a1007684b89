/*
 * Builds one square world tile at runtime from a TileData record and keeps a list of road
 * junctions (RoadInfo) that other code uses for vehicle spawning and route finding. SetLocation
 * places the tile on the grid, and SetUp then records the data, starts a coroutine that places
 * ground, building and prop pieces a few at a time, and derives the junctions and their open sides
 * from the ground pieces. AddEdgePieces closes each side that has no neighbouring tile with
 * tunnels, canal ends, walls, cliffs and corners, and may place the one start piece. Pieces come
 * from shared recycle pools keyed by prefab name, or are instantiated when a pool is empty.
 * ResetTile stops loading and returns the edge pieces to their pool.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class Tile : MonoBehaviour
{
    /// <summary>
    /// Copied from TileData.TileName in SetUp.
    /// </summary>
    public string ID;
    public List<BuildingPiece> buildings = new List<BuildingPiece>();
    public List<PropPiece> props = new List<PropPiece>();
    public List<GroundPiece> groundPieces = new List<GroundPiece>();
    public List<GameObject>edgePieces = new List<GameObject>();
    public TileLocation location;
    public GameObject buildingHolder;
    public GameObject groundHolder;
    public GameObject vehicleHolder;
    public GameObject propHolder;
    /// <summary>
    /// Junctions in parent-space coordinates: the tile-local position plus the grid offset from
    /// GetRootLocation. Every query method below searches only this list.
    /// </summary>
    public List<RoadInfo> junctions = new List<RoadInfo>();
    public int minThreatLevel;

    /// <summary>
    /// Set in SetUp and read later by AddEdgePieces for the per-side road layouts.
    /// </summary>
    [SerializeField] TileData td;
    /// <summary>
    /// Set by SetUp and cleared by ResetTile. Each placement loop in SpawnItems checks it, so a
    /// reset stops a load that is still running.
    /// </summary>
    bool alive;
    public TileData GetTileData()
    {
        return td;
    }


    /// <summary>
    /// Needs SetLocation to have run first. SpawnItems reads location for its delay, and every
    /// junction gets the offset from GetRootLocation. The first three holders are turned by the
    /// tile rotation, and junction directions are turned to match through RoadInfo.Rotate.
    /// </summary>
    public void SetUp(TileData td, Dictionary<string,GameObject>prefabDictionary,Dictionary<string,List<GameObject>>recycleDictionary,TileLocation playerLocation)
    {
        ID = td.TileName;
        alive = true;
        junctions.Clear();
        buildingHolder.transform.localRotation = Quaternion.Euler(0f, td.tileRotation, 0f);
        groundHolder.transform.localRotation = Quaternion.Euler(0f, td.tileRotation, 0f);
        propHolder.transform.localRotation = Quaternion.Euler(0f, td.tileRotation, 0f);
        this.td = td;
        // The coroutine only starts here and pauses at its first yield, so junctions exist when
        // SetUp returns even though the pieces appear over the next seconds.
        StartCoroutine(SpawnItems(td,prefabDictionary, recycleDictionary,playerLocation));
        for (int i = 0; i < td.groundInfo.Count;i++)
        {
            
            string ground = td.groundInfo[i].name;
            // Crossroad pieces are open on all four sides, so their own rotation is never read.
            if (ground == "CrossRoad" || ground == "DesertCrossRoad" || ground == "RoadToSingleCrossroad")
            {
                RoadInfo road = new RoadInfo();
                road.ID = ground;
                road.location = td.groundInfo[i].location;
                road.north = true;
                road.south = true;
                road.east = true;
                road.west = true;
                junctions.Add(road);
                // The RoadInfo is already in the list, and later changes through the same
                // reference show up there. Rotate gets the tile rotation while location is still
                // tile-relative, and the grid offset is only added afterwards.
                road.Rotate(td.tileRotation);
                road.location += GetRootLocation();
            }
            else if (ground == "TJunction" || ground == "DesertTJunction" || ground == "SingleTJunction" || ground == "RoadToSingle" || ground == "RoadToSingleSmall"||ground=="SingleDoubleTJunction")
            {
                RoadInfo road = new RoadInfo();
                road.ID = ground;
                road.location = td.groundInfo[i].location;
                // Normalises the stored rotation in place, so 450 becomes 90. A negative value
                // stays negative under C# %, so -90 matches none of the exact comparisons below
                // and no branch sets the direction flags. Fractional angles such as 89.9 also
                // match nothing.
                td.groundInfo[i].rotation.y %= 360f;
                // At 0 degrees a T junction is closed to the south. Each further 90 degrees moves
                // the closed side: west at 90, north at 180, east at 270.
                if (td.groundInfo[i].rotation.y == 0f)
                {
                    road.north = true;
                    road.south = false;
                    road.east = true;
                    road.west = true;
                }
                else if (td.groundInfo[i].rotation.y == 90f)
                {
                    road.north = true;
                    road.south = true;
                    road.east = true;
                    road.west = false;
                }
                else if (td.groundInfo[i].rotation.y == 180f)
                {
                    road.north = false;
                    road.south = true;
                    road.east = true;
                    road.west = true;
                }
                else if (td.groundInfo[i].rotation.y == 270f)
                {
                    road.north = true;
                    road.south = true;
                    road.east = false;
                    road.west = true;
                }
                junctions.Add(road);
                road.Rotate(td.tileRotation);
                road.location += GetRootLocation();
            }
            else if (ground == "Corner" || ground == "DesertCorner" || ground == "SingleCorner")
            {
                RoadInfo road = new RoadInfo();
                road.ID = ground;
                road.location = td.groundInfo[i].location;
                td.groundInfo[i].rotation.y %= 360f;
                // At 0 degrees a corner joins south and west. 90 gives north and west, 180 gives
                // north and east, 270 gives south and east.
                if (td.groundInfo[i].rotation.y == 0f)
                {
                    road.north = false;
                    road.south = true;
                    road.east = false;
                    road.west = true;
                }
                else if (td.groundInfo[i].rotation.y == 90f)
                {
                    road.north = true;
                    road.south = false;
                    road.east = false;
                    road.west = true;
                }
                else if (td.groundInfo[i].rotation.y == 180f)
                {
                    road.north = true;
                    road.south = false;
                    road.east = true;
                    road.west = false;
                }
                else if (td.groundInfo[i].rotation.y == 270f)
                {
                    road.north = false;
                    road.south = true;
                    road.east = true;
                    road.west = false;
                }
                junctions.Add(road);
                road.Rotate(td.tileRotation);
                road.location += GetRootLocation();
            }
            else if (ground == "CanalDoubleBridge" || ground == "CanalSingleBridge" || ground == "Road" || ground == "RoadLong" || ground == "RoadSingleLong" || ground == "RoadTinyx3")
            {
                RoadInfo road = new RoadInfo();
                road.ID = ground;
                road.location = td.groundInfo[i].location;
                td.groundInfo[i].rotation.y %= 360f;
                // Straight pieces run east to west at 0 and 180 degrees, and north to south at 90
                // and 270.
                if (td.groundInfo[i].rotation.y == 0f || td.groundInfo[i].rotation.y == 180f)
                {
                    road.north = false;
                    road.south = false;
                    road.east = true;
                    road.west = true;
                }
                else if (td.groundInfo[i].rotation.y == 90f || td.groundInfo[i].rotation.y == 270f)
                {
                    road.north = true;
                    road.south = true;
                    road.east = false;
                    road.west = false;
                }
                junctions.Add(road);
                road.Rotate(td.tileRotation);
                road.location += GetRootLocation();
            }
            
        }
    }

    /// <summary>
    /// Loading is spread over time. The wait before starting depends on where the tile is relative
    /// to the player's tile. After that, the coroutine pauses after every second piece. Each piece
    /// is taken from the front of its recycle pool when the pool has one, otherwise it is
    /// instantiated. Every name in the data must be a key in both dictionaries, or a
    /// KeyNotFoundException ends the coroutine.
    /// </summary>
    IEnumerator SpawnItems(TileData td, Dictionary<string, GameObject> prefabDictionary, Dictionary<string, List<GameObject>> recycleDictionary,TileLocation playerLocation)
    {
        //small delay so the further away tiles are created after the closer ones
        if (location.x == playerLocation.x && location.y == playerLocation.y)
        {

        }
        else if (location.x == playerLocation.x || location.y == playerLocation.y)
        {
            yield return new WaitForSeconds(1f);
        }
        else
        {
            yield return new WaitForSeconds(5f);
        }
        // Kept as a float so the wait below is not integer division. With 40 pieces each pause is
        // 5/40 = 0.125 s, and there are 20 pauses, so placing takes about 2.5 s, half of loadTime.
        float totalPieces = td.groundInfo.Count + td.buildingInfo.Count + td.propInfo.Count;
        float loadTime = 5f;
        int skipCount = 2;
        // Shared by all three loops, so the count of two carries over from ground to buildings to
        // props.
        int toSkip = skipCount;
        for (int i = 0; i < td.groundInfo.Count && alive; i++)
        {
            string groundType = td.groundInfo[i].name;
            GameObject go;
            if (recycleDictionary[groundType].Count > 0)
            {
                go = recycleDictionary[groundType][0];
                recycleDictionary[groundType].RemoveAt(0);
            }
            else
            {
                go = Instantiate(prefabDictionary[groundType]);
            }
            GroundPiece gp = go.GetComponent<GroundPiece>();
            groundPieces.Add(gp);
            Transform tf = gp.transform;
            tf.parent = groundHolder.transform;
            tf.localPosition = td.groundInfo[i].location;
            tf.localRotation = Quaternion.Euler(td.groundInfo[i].rotation);
            // Scale is only written when it differs from the current scale.
            if(tf.localScale!= td.groundInfo[i].scale)
            {
                tf.localScale = td.groundInfo[i].scale;
            }
            // Called after position and rotation are set, so it works on the final orientation.
            gp.CorrectRipples();
            toSkip--;
            if (toSkip <= 0)
            {
                toSkip = skipCount;
                yield return new WaitForSeconds(loadTime / (totalPieces));
            }
        }

        for (int i = 0; i < td.buildingInfo.Count && alive; i++)
        {
            string buildingType = td.buildingInfo[i].name;
            GameObject go;
            if (recycleDictionary[buildingType].Count > 0)
            {
                go = recycleDictionary[buildingType][0];
                recycleDictionary[buildingType].RemoveAt(0);
            }
            else
            {
                go = Instantiate(prefabDictionary[buildingType]);
            }
            BuildingPiece building = go.GetComponent<BuildingPiece>();
            buildings.Add(building);
            Transform tf = building.transform;
            tf.parent = buildingHolder.transform;
            tf.localPosition = td.buildingInfo[i].location;
            tf.localRotation = Quaternion.Euler(td.buildingInfo[i].rotation);
            // Collider switched on for each building as it is placed.
            building.EnableCollider();
            toSkip--;
            if (toSkip <= 0)
            {
                toSkip = skipCount;
                yield return new WaitForSeconds(loadTime / (totalPieces));
            }
        }
        


        for (int i = 0; i < td.propInfo.Count && alive; i++)
        {
            string propType = td.propInfo[i].name;
            GameObject go;
            if (recycleDictionary[propType].Count > 0)
            {
                go = recycleDictionary[propType][0];
                recycleDictionary[propType].RemoveAt(0);
            }
            else
            {
                go = Instantiate(prefabDictionary[propType]);
            }
            PropPiece prop = go.GetComponent<PropPiece>();
            // Cleared before Reset, so a pooled prop always comes back with IsCow false.
            prop.IsCow = false;
            prop.Reset();
            props.Add(prop);
            Transform tf = prop.transform;
            tf.parent = propHolder.transform;
            tf.localPosition = td.propInfo[i].location;
            tf.localRotation = Quaternion.Euler(td.propInfo[i].rotation);
            if (tf.localScale != td.propInfo[i].scale)
            {
                tf.localScale = td.propInfo[i].scale;
            }
            toSkip--;
            if (toSkip <= 0)
            {
                toSkip = skipCount;
                yield return new WaitForSeconds (loadTime / (totalPieces));
            }
        }
    }

    /// <summary>
    /// Must come before SetUp. The GameObject name uses the grid coordinates, e.g. "x2 , y-1", and
    /// the tile moves to its grid offset.
    /// </summary>
    public void SetLocation(TileLocation location)
    {
        gameObject.name = "x" + location.x + " , y" + location.y;
        this.location = location;
        transform.localPosition = GetRootLocation();
    }

    /// <summary>
    /// Grid coordinates become a position with y feeding world z. With location (2, -1) the result
    /// is (2·TILE_SIZE, 0, -TILE_SIZE).
    /// </summary>
    private Vector3 GetRootLocation()
    {
        return new Vector3(location.x * GameConstants.TILE_SIZE, 0, location.y * GameConstants.TILE_SIZE);
    }

    /// <summary>
    /// alive is cleared first so the placement loops stop, then StopAllCoroutines ends any pending
    /// wait. Buildings and props get Reset but stay in their lists. Only edge pieces go back to the
    /// pool here.
    /// </summary>
    public void ResetTile(Dictionary<string, List<GameObject>> inactives)
    {
        
        alive = false;
        StopAllCoroutines();
        for (int i = 0; i < buildings.Count; i++)
        {
            buildings[i].Reset();
        }
        for (int i = 0; i < props.Count; i++)
        {
            props[i].Reset();
        }
        // Walks backwards over the list. Each edge piece is detached, hidden and pooled under its
        // GameObject name. AddEdgePiece set that name to the prefab key, so the piece returns to
        // the pool it came from.
        for (int i = edgePieces.Count-1; i>=0;i--)
        {
            edgePieces[i].transform.parent = null;
            edgePieces[i].SetActive(false);
            inactives[edgePieces[i].name].Add(edgePieces[i]);
        }
        edgePieces.Clear();
    }

    /// <summary>
    /// Picks a uniformly random junction from a copy of the list. Random.Range with ints excludes
    /// the upper bound. Returns null when the tile has no junctions.
    /// </summary>
    public RoadInfo GetVechileSpawnSpot(Vector3 playerLocation,float range)
    {
        List<RoadInfo> options = new List<RoadInfo>();
        for (int i = 0; i < junctions.Count; i++)
        {
            options.Add(junctions[i]);
        }
        if(options.Count>0)
            return options[Random.Range(0, options.Count)];
        return null;
    }

    /// <summary>
    /// Same uniform choice as above, taken straight from the list, with null for an empty tile.
    /// </summary>
    public RoadInfo GetRandomJunction()
    {
        if (junctions.Count == 0)
            return null;
        return junctions[Random.Range(0, junctions.Count)];
    }

    /// <summary>
    /// Puts the tile origin into the player's local space. A positive z means the origin lies ahead
    /// of the player's facing.
    /// </summary>
    public bool IsInFrontOfPlayer(Transform playerTransform)
    {
        return playerTransform.InverseTransformPoint(transform.position).z > 0f;
    }

    /// <summary>
    /// Finds the closest junction on the same grid line in the given direction. North is +z, south
    /// is -z, east is +x and west is -x. Candidates must match the other coordinate exactly, so a
    /// junction off by a float rounding step is never found. Returns null when there is no
    /// candidate. On a distance tie, the one earlier in the list wins.
    /// </summary>
    public RoadInfo GetNextJunction(RoadInfo.Direction direction,RoadInfo currentJunction)
    {
        List<RoadInfo> options = new List<RoadInfo>();
        if (direction==RoadInfo.Direction.NORTH)
        {
            for (int i = 0; i < junctions.Count; i++)
            {
                if (junctions[i].location.x == currentJunction.location.x && junctions[i].location.z > currentJunction.location.z && junctions[i] != currentJunction)
                {
                    options.Add(junctions[i]);
                }
            }
        }
        else if (direction == RoadInfo.Direction.SOUTH)
        {
            for (int i = 0; i < junctions.Count; i++)
            {
                if (junctions[i].location.x == currentJunction.location.x && junctions[i].location.z < currentJunction.location.z && junctions[i] != currentJunction)
                {
                    options.Add(junctions[i]);
                }
            }
        }
        else if (direction == RoadInfo.Direction.EAST)
        {
            for (int i = 0; i < junctions.Count; i++)
            {
                if (junctions[i].location.x > currentJunction.location.x && junctions[i].location.z == currentJunction.location.z && junctions[i] != currentJunction)
                {
                    options.Add(junctions[i]);
                }
            }
        }
        else if (direction == RoadInfo.Direction.WEST)
        {
            for (int i = 0; i < junctions.Count; i++)
            {
                if (junctions[i].location.x < currentJunction.location.x && junctions[i].location.z == currentJunction.location.z && junctions[i] != currentJunction)
                {
                    options.Add(junctions[i]);
                }
            }
        }
        if (options.Count == 0)
            return null;
        RoadInfo best = options[0];
        float minDistance = (best.location - currentJunction.location).magnitude;
        for (int i=1;i<options.Count;i++)
        {
            float distance = (options[i].location - currentJunction.location).magnitude;
            if(distance<minDistance)
            {
                best = options[i];
                minDistance = distance;
            }

        }
        return best;
    }

    /// <summary>
    /// Builds the road graph edges for one junction. For each side it marks open, it adds the
    /// nearest junction in that direction. A closed side, or an open side with nothing beyond it,
    /// adds nothing. The order is north, east, south, west.
    /// </summary>
    public List<RoadInfo> GetNeighbors(RoadInfo currentJunction)
    {
        List<RoadInfo> options = new List<RoadInfo>();
        
        if (currentJunction.north)
        {
            RoadInfo info = GetNextJunction(RoadInfo.Direction.NORTH, currentJunction);
            if (info != null)
                options.Add(info);
        }
        if (currentJunction.east)
        {
            RoadInfo info = GetNextJunction(RoadInfo.Direction.EAST, currentJunction);
            if (info != null)
                options.Add(info);
        }
        if (currentJunction.south)
        {
            RoadInfo info = GetNextJunction(RoadInfo.Direction.SOUTH, currentJunction);
            if (info != null)
                options.Add(info);
        }
        if (currentJunction.west)
        {
            RoadInfo info = GetNextJunction(RoadInfo.Direction.WEST, currentJunction);
            if (info != null)
                options.Add(info);
        }
        for (int i = 0; i < options.Count; i++)
            Debug.DrawLine(options[i].location + (Vector3.up * 2f), currentJunction.location + (Vector3.up * 2f), Color.blue);
        
        return options;
    }

    /// <summary>
    /// Same nearest search as the directional overload, but over all four directions at once and
    /// ignoring which sides are open. The strict comparisons put each junction into at most one
    /// test, so no candidate is counted twice.
    /// </summary>
    public RoadInfo GetNextJunction(RoadInfo currentJunction)
    {
        List<RoadInfo> options = new List<RoadInfo>();
        for (int i=0;i<junctions.Count;i++)
        {
            if (junctions[i].location.x == currentJunction.location.x && junctions[i].location.z > currentJunction.location.z && junctions[i] != currentJunction)
            {
                options.Add(junctions[i]);
            }
            if (junctions[i].location.x == currentJunction.location.x && junctions[i].location.z < currentJunction.location.z && junctions[i] != currentJunction)
            {
                options.Add(junctions[i]);
            }
            if (junctions[i].location.x > currentJunction.location.x && junctions[i].location.z == currentJunction.location.z && junctions[i] != currentJunction)
            {
                options.Add(junctions[i]);
            }
            if (junctions[i].location.x < currentJunction.location.x && junctions[i].location.z == currentJunction.location.z && junctions[i] != currentJunction)
            {
                options.Add(junctions[i]);
            }
        }
        if (options.Count == 0)
            return null;
        RoadInfo best = options[0];
        float minDistance = (best.location - currentJunction.location).magnitude;
        for (int i = 1; i < options.Count; i++)
        {
            float distance = (options[i].location - currentJunction.location).magnitude;
            if (distance < minDistance)
            {
                best = options[i];
                minDistance = distance;
            }

        }
        return best;
    }

    /// <summary>
    /// Nearest junction that is more than 5 units from every player and from target. Needs at least
    /// one junction, or junctions[0] throws. If every junction is occupied, the loop never replaces
    /// the starting pick, so junctions[0] comes back even though it is occupied.
    /// </summary>
    public RoadInfo GetNearestFreeJunction(Vector3 location, List<Motor> players, Vector3 target)
    {
        RoadInfo currentBest = junctions[0];
        float minDistance = float.MaxValue;
        for (int i=0;i<junctions.Count;i++)
        {
            if (!JunctionHasPlayerOnIt(junctions[i],players)&&!JunctionHasTargetOnIt(junctions[i],target))
            {
                float distance = (junctions[i].location - location).magnitude;
                if (distance < minDistance)
                {
                    currentBest = junctions[i];
                    minDistance = distance;
                }
            }
        }
        return currentBest;
    }

    /// <summary>
    /// Strictly closer than 5 units counts as occupied, so exactly 5 is free.
    /// </summary>
    bool JunctionHasTargetOnIt(RoadInfo junction, Vector3 target)
    {
        if ((target - junction.location).magnitude < 5)
            return true;
        return false;
    }

    /// <summary>
    /// Uses the same 5 unit radius as above. It returns true as soon as any player is close enough.
    /// </summary>
    bool JunctionHasPlayerOnIt(RoadInfo junction,List<Motor> players)
    {
        for (int i=0;i<players.Count;i++)
        {
            if ((players[i].transform.position - junction.location).magnitude < 5)
                return true;
        }
        return false;
    }

    /// <summary>
    /// Needs a non-empty junction list, since junctions[0] is read before the loop. Ties keep the
    /// earlier junction.
    /// </summary>
    public Vector3 GetNearestJunctionLocation(Vector3 location)
    {
        Vector3 currentBest = junctions[0].location;
        float minDistance = (currentBest - location).magnitude;
        for (int i = 1; i < junctions.Count; i++)
        {
            float distance = (junctions[i].location - location).magnitude;
            if (distance < minDistance)
            {
                currentBest = junctions[i].location;
                minDistance = distance;
            }

        }
        return currentBest;
    }

    /// <summary>
    /// Same search as GetNearestJunctionLocation, but it returns the RoadInfo so the caller can
    /// follow its open sides.
    /// </summary>
    public RoadInfo GetNearestJunction(Vector3 location)
    {
        RoadInfo currentBest = junctions[0];
        float minDistance = (currentBest.location - location).magnitude;
        for (int i = 1; i < junctions.Count; i++)
        {
            float distance = (junctions[i].location - location).magnitude;
            if (distance < minDistance)
            {
                currentBest = junctions[i];
                minDistance = distance;
            }

        }
        return currentBest;
    }

   /// <summary>
   /// CheckEdge places a tunnel for ROAD and a canal end for CANAL. Every other value, EMPTY
   /// included, gets the no-tunnel piece.
   /// </summary>
   public enum EdgeType
    {
        ROAD,EMPTY,CANAL
    }

   /// <summary>
   /// Run once for every loaded tile, passing the full tile list. It closes each side that has no
   /// neighbouring tile. spawnedStart is passed by ref and shared across calls, so only the first
   /// road on a west side reached with it false becomes the start piece. Needs SetUp to have run,
   /// because it reads td and may change or add junctions.
   /// </summary>
   public void AddEdgePieces(Dictionary<string,GameObject>prefabs,Dictionary<string,List<GameObject>>inactives,
            List<Tile>tiles,ref bool spawnedStart)
    {
        bool northEdge = false;
        bool southEdge = false;
        bool westEdge = false;
        bool eastEdge = false;

        TileLocation myLocation = location;
        // Each other tile can mark at most one side because of the else-if chain. The side checks
        // come from TileLocation and are not shown in this file.
        for (int i=0;i<tiles.Count;i++)
        {
            if (tiles[i] != this)
            {
                Tile tile = tiles[i];

                if(tile.location.IsNorthOf(myLocation))
                {
                    northEdge = true;
                }
                else if(tile.location.IsSouthOf(myLocation))
                {
                    southEdge = true;
                }
                else if (tile.location.IsWestOf(myLocation))
                {
                    westEdge = true;
                }
                else if(tile.location.IsEastOf(myLocation))
                {
                    eastEdge = true;
                }
               
            } 
        }

        // Positions are local to the tile, since AddEdgePiece parents each piece to this
        // transform. Sides sit at ±200, road slots at -100, 0 and 100 along a side, and the two
        // cliffs at ±175 fill the gaps at the ends.
        float cliffOffset = 175f;

        if(!westEdge)
        {
            EdgeType left1 = TileData.GetRoad(1,td.westRoads);
            EdgeType left2 = TileData.GetRoad(2, td.westRoads);
            EdgeType left3 = TileData.GetRoad(3, td.westRoads);
            // The direction passed points back into the tile, so a west side passes EAST.
            // CheckEdge only treats EAST as a possible start, which means the start piece can only
            // appear on a west side.
            CheckEdge(left1, new Vector3(-200, 0, -100), Quaternion.Euler(0, 90, 0), RoadInfo.Direction.EAST,prefabs,inactives,ref spawnedStart);
            CheckEdge(left2, new Vector3(-200,0,0), Quaternion.Euler(0,90,0), RoadInfo.Direction.EAST,prefabs,inactives, ref spawnedStart);
            CheckEdge(left3, new Vector3(-200,0,100), Quaternion.Euler(0,90,0), RoadInfo.Direction.EAST,prefabs, inactives, ref spawnedStart);
            AddEdgePiece(new Vector3(-200, 0f, -cliffOffset), Quaternion.Euler(0f, 90f, 0f), prefabs, inactives, "cliffPrefab", new Vector3(1f, 1f, 1f));
            AddEdgePiece(new Vector3(-200, 0f, cliffOffset), Quaternion.Euler(0f, 90f, 0f), prefabs, inactives, "cliffPrefab", new Vector3(1f, 1f, 1f));
        }

        if(!eastEdge)
        {
            EdgeType right1 = TileData.GetRoad(1, td.eastRoads);
            EdgeType right2 = TileData.GetRoad(2, td.eastRoads);
            EdgeType right3 = TileData.GetRoad(3, td.eastRoads);
            CheckEdge(right1, new Vector3(200,0,-100), Quaternion.Euler(0,270,0), RoadInfo.Direction.WEST,prefabs,inactives, ref spawnedStart);
            CheckEdge(right2, new Vector3(200,0,0), Quaternion.Euler(0,270,0), RoadInfo.Direction.WEST,prefabs,inactives, ref spawnedStart);
            CheckEdge(right3, new Vector3(200,0,100), Quaternion.Euler(0,270,0), RoadInfo.Direction.WEST,prefabs,inactives, ref spawnedStart);
            AddEdgePiece(new Vector3(200, 0f, -cliffOffset), Quaternion.Euler(0f, 270, 0f), prefabs, inactives, "cliffPrefab", new Vector3(1f, 1f, 1f));
            AddEdgePiece(new Vector3(200, 0f, cliffOffset), Quaternion.Euler(0f, 270, 0f), prefabs, inactives, "cliffPrefab", new Vector3(1f, 1f, 1f));
        }

        if(!northEdge)
        {
            EdgeType top1 = TileData.GetRoad(1, td.northRoads);
            EdgeType top2 = TileData.GetRoad(2, td.northRoads);
            EdgeType top3 = TileData.GetRoad(3, td.northRoads);
            CheckEdge(top1, new Vector3(-100, 0, 200), Quaternion.Euler(0f, 180f, 0f), RoadInfo.Direction.SOUTH,prefabs,inactives, ref spawnedStart);
            CheckEdge(top2, new Vector3(0, 0, 200), Quaternion.Euler(0f, 180f, 0f), RoadInfo.Direction.SOUTH,prefabs,inactives, ref spawnedStart);
            CheckEdge(top3, new Vector3(100, 0, 200), Quaternion.Euler(0f, 180f, 0f), RoadInfo.Direction.SOUTH,prefabs,inactives, ref spawnedStart);
            AddEdgePiece(new Vector3(-cliffOffset, 0f, 200), Quaternion.Euler(0f, 180f, 0f), prefabs, inactives, "cliffPrefab", new Vector3(1f, 1f, 1f));
            AddEdgePiece(new Vector3(cliffOffset, 0f, 200), Quaternion.Euler(0f, 180f, 0f), prefabs, inactives, "cliffPrefab", new Vector3(1f, 1f, 1f));
        }
        if (!southEdge)
        {
            EdgeType bottom1 = TileData.GetRoad(1, td.southRoads);
            EdgeType bottom2 = TileData.GetRoad(2, td.southRoads);
            EdgeType bottom3 = TileData.GetRoad(3, td.southRoads);
            CheckEdge(bottom1, new Vector3(-100, 0, -200), Quaternion.Euler(0, 0, 0), RoadInfo.Direction.NORTH,prefabs,inactives, ref spawnedStart);
            CheckEdge(bottom2, new Vector3(0, 0, -200), Quaternion.Euler(0, 0, 0), RoadInfo.Direction.NORTH,prefabs,inactives, ref spawnedStart);
            CheckEdge(bottom3, new Vector3(100, 0, -200), Quaternion.Euler(0, 0, 0), RoadInfo.Direction.NORTH,prefabs,inactives, ref spawnedStart);
            AddEdgePiece(new Vector3(-cliffOffset, 0f, -200), Quaternion.Euler(0f, 0f, 0f), prefabs, inactives, "cliffPrefab", new Vector3(1f, 1f, 1f));
            AddEdgePiece(new Vector3(cliffOffset, 0f, -200), Quaternion.Euler(0f, 0f, 0f), prefabs, inactives, "cliffPrefab", new Vector3(1f, 1f, 1f));
        }
        

        // A corner piece goes only where both sides meeting there are open, and each corner is
        // turned to face the tile.
        if (!southEdge && !westEdge)
        {
            AddEdgePiece(new Vector3(-200f, 0f, -200f), Quaternion.Euler(0f, 90f, 0f), prefabs, inactives, "cliffCornerPrefab");
        }
        if (!southEdge&&!eastEdge)
        {
            AddEdgePiece(new Vector3(200f, 0f, -200f), Quaternion.Euler(0f, 0f, 0f), prefabs, inactives, "cliffCornerPrefab");
        }
        if (!northEdge && !eastEdge)
        {
            AddEdgePiece(new Vector3(200f, 0f, 200f), Quaternion.Euler(0f, 270f, 0f), prefabs, inactives, "cliffCornerPrefab");
        }
        if (!northEdge && !westEdge)
        {
            AddEdgePiece(new Vector3(-200f, 0f, 200f), Quaternion.Euler(0f, 180f, 0f), prefabs, inactives, "cliffCornerPrefab");
        }
    }

    /// <summary>
    /// Chooses the piece for one road slot. A road gets a tunnel, or the start piece when it is on
    /// a west side and no start exists yet. A canal gets a canal end, and anything else gets the
    /// no-tunnel piece. Only the tunnel path changes existing junctions.
    /// </summary>
    void CheckEdge(EdgeType roadEdge,Vector3 position,Quaternion rotation,RoadInfo.Direction roadDirection,Dictionary<string,GameObject>prefabs,Dictionary<string, List<GameObject>> inactives, ref bool spawnedStart)
    {
        if (roadEdge == EdgeType.ROAD)
        {
            if (roadDirection == RoadInfo.Direction.EAST)
            {
                if (spawnedStart)
                {

                    AddEdgePiece(position, rotation, prefabs, inactives, "tunnelPrefab");
                    CorrectNeighborJunction(position, roadDirection);

                }
                else
                {
                    // Set before placing the piece so that later slots, in this tile or in later
                    // calls, get tunnels instead.
                    spawnedStart = true;
                    GameObject go = AddEdgePiece(position, rotation, prefabs, inactives, "startPrefab");
                    CreateSpawnPoint(go);
                    // The start junction opens only into the tile, toward east. It goes at the
                    // edge slot in the same parent space as the other junctions, so GetNeighbors
                    // can link it to the nearest junction on its line.
                    RoadInfo roadInfo = new RoadInfo();
                    roadInfo.west = roadDirection == RoadInfo.Direction.WEST;
                    roadInfo.east = roadDirection == RoadInfo.Direction.EAST;
                    roadInfo.north = roadDirection == RoadInfo.Direction.NORTH;
                    roadInfo.south = roadDirection == RoadInfo.Direction.SOUTH;
                    roadInfo.location = position + GetRootLocation();
                    roadInfo.ID = "StartTile";
                    junctions.Add(roadInfo);
                }

            }
            else
            {
                AddEdgePiece(position, rotation, prefabs, inactives, "tunnelPrefab");
                CorrectNeighborJunction(position, roadDirection);
            }

        }
        else if (roadEdge == EdgeType.CANAL)
        {
            AddEdgePiece(position, rotation, prefabs, inactives, "canalPrefab");
        }
        else
        {
            AddEdgePiece(position, rotation, prefabs, inactives, "noTunnelPrefab");
        }
    }

    /// <summary>
    /// Uses a temporary RoadInfo at the tunnel mouth; it is never added to the list. The nearest
    /// junction inward along the same line has its side toward the tunnel closed, so routes built
    /// by GetNeighbors stop there. Needs such a junction to exist on exactly that line, because the
    /// result is used without a null check.
    /// </summary>
    private void CorrectNeighborJunction(Vector3 position,RoadInfo.Direction roadDirection)
    {
        RoadInfo roadInfo = new RoadInfo();
        roadInfo.west = roadDirection == RoadInfo.Direction.WEST;
        roadInfo.east = roadDirection == RoadInfo.Direction.EAST;
        roadInfo.north = roadDirection == RoadInfo.Direction.NORTH;
        roadInfo.south = roadDirection == RoadInfo.Direction.SOUTH;
        roadInfo.location = position + GetRootLocation();

        RoadInfo neighborJunction = GetNextJunction(roadDirection, roadInfo);

        // roadDirection points into the tile, so the side that gets closed is the opposite one,
        // the side facing the tunnel. For example, an EAST call from a west edge clears the
        // junction's west flag.
        switch (roadDirection)
        {
            case RoadInfo.Direction.NORTH:
                neighborJunction.south = false;
                break;
            case RoadInfo.Direction.EAST:
                neighborJunction.west = false;
                break;
            case RoadInfo.Direction.SOUTH:
                neighborJunction.north = false;
                break;
            case RoadInfo.Direction.WEST:
                neighborJunction.east = false;
                break;
        }
    }

    /// <summary>
    /// Every SpawnPoint under the start piece, at any depth, is registered by its transform with
    /// the game controller through the MenuManager singleton.
    /// </summary>
    void CreateSpawnPoint(GameObject go)
    {
        SpawnPoint[] points = go.GetComponentsInChildren<SpawnPoint>();
        for (int i=0;i<points.Length;i++)
        {
            MenuManager.Instance.gameController.AddSpawnPoint(points[i].transform);
        }
       
    }

    /// <summary>
    /// Overload for pieces that keep their prefab scale of one. Cliffs pass the same value through
    /// the full version.
    /// </summary>
    GameObject AddEdgePiece(Vector3 position, Quaternion rotation, Dictionary<string, GameObject> prefabs, Dictionary<string, List<GameObject>> inactives,string prefab)
    {
        return AddEdgePiece(position, rotation, prefabs, inactives, prefab, Vector3.one);
    }

    /// <summary>
    /// Takes the first pooled instance for this key and reactivates it, or instantiates the prefab
    /// when the pool is empty. Local position, rotation and scale are set after parenting to the
    /// tile, so they are relative to it.
    /// </summary>
    GameObject AddEdgePiece(Vector3 position, Quaternion rotation, Dictionary<string, GameObject> prefabs, Dictionary<string, List<GameObject>> inactives, string prefab,Vector3 scale)
    {
        GameObject go;
        if (inactives[prefab].Count > 0)
        {
            go = inactives[prefab][0];
            inactives[prefab].RemoveAt(0);
            go.SetActive(true);
        }
        else
        {
            go = Instantiate(prefabs[prefab]);
        }
        go.transform.parent = transform;
        go.transform.localPosition = position;
        go.transform.localRotation = rotation;
        go.transform.localScale = scale;
        // The name is set to the prefab key because ResetTile uses the name to choose the pool a
        // piece goes back to.
        go.name = prefab;
        // Ripple correction runs after the final rotation is set, for every RippleRotator under
        // the piece.
        RippleRotator[] ripples = go.GetComponentsInChildren<RippleRotator>();
        for (int i=0;i<ripples.Length;i++)
        {
            ripples[i].CorrectRotation();
        }
        // Tracked so ResetTile can return the piece to the pool.
        edgePieces.Add(go);
        return go;
    }
}
