/*
 * Describes one road junction: where it is, which of its four sides have an exit, and how vehicles
 * choose an exit there. GetStartDirection scores open exits toward a player position for a newly
 * placed vehicle. GetNewDirection picks a random onward exit that is not a U-turn.
 * GetNewHostileDirection combines the two, scoring only non-reverse exits toward the player.
 * Rotate turns the exits and location together in quarter steps about the world origin, and
 * DrawDebugInfo draws scene-view lines for the exits.
 */
using UnityEngine;
using System.Collections.Generic;

[System.Serializable]
public class RoadInfo
{
    #region Members
    public string ID;
    /// <summary>
    /// An auto-property, so Unity's serializer stores ID, location and the four exit flags but not
    /// this value.
    /// </summary>
    public string name { get; set; }
    public Vector3 location;
    /// <summary>
    /// Exit flags use world axes: north is +z, south -z, east +x and west -x, matching the lines
    /// DrawDebugInfo draws and the sign tests in the scoring methods.
    /// </summary>
    public bool north;
    public bool south;
    public bool east;
    public bool west;
    #endregion

    #region Private Methods        
    public void DrawDebugInfo()
    {
        // Lines start one unit above the junction; every junction gets a vertical 5-unit marker,
        // plus one 5-unit line per open exit.
        Vector3 origin = this.location + Vector3.up;
        Debug.DrawLine(origin, origin + Vector3.up * 5.0f, Color.red);

        if (north)
        {
            Debug.DrawLine(origin, origin + Vector3.forward * 5.0f, Color.red);
        }

        if (east)
        {
            Debug.DrawLine(origin, origin + Vector3.right * 5.0f, Color.red);
        }

        if (south)
        {
            Debug.DrawLine(origin, origin - Vector3.forward * 5.0f, Color.red);
        }

        if (west)
        {
            Debug.DrawLine(origin, origin - Vector3.right * 5.0f, Color.red);
        }
    }

    public enum Direction
    {
        NORTH,
        SOUTH,
        EAST,
        WEST
    };

    /// <summary>
    /// Each open exit earns 1 point, a second if the player is on that side of the junction, and a
    /// third if the player is also inside that side's 45-degree cone. Example: offset (2, 0, 10)
    /// with north and east open gives north 3 (z &gt;= 0 and 2 &lt; 10) and east 2 (x &gt;= 0, but
    /// 10 &lt; 2 fails), so NORTH is returned.
    /// </summary>
    public Direction GetStartDirection(Vector3 playerLocation)
    {
        Vector3 difference = playerLocation - location;

        float northPoints = 0;
        float eastPoints = 0;
        float southPoints = 0;
        float westPoints = 0;

        List<Direction> directions = new List<Direction>();

        if (north)
        {
            northPoints++;

            if (difference.z >= 0)
            {
                northPoints++;

                if (Mathf.Abs(difference.x) < difference.z)
                    northPoints++;
            }            
        }
        if (south)
        {
            southPoints++;

            if (difference.z <= 0)
            {
                southPoints++;

                if (Mathf.Abs(difference.x) < -difference.z)
                    southPoints++;
            }
        }

        if (east)
        {
            eastPoints++;

            if (difference.x >= 0)
            {
                eastPoints++;

                if(Mathf.Abs(difference.z) < difference.x)
                    eastPoints++;
            }            
        }
        if (west)
        {
            westPoints++;

            if (difference.x <= 0)
            {
                westPoints++;

                if(Mathf.Abs(difference.z) < -difference.x)
                    westPoints++;
            }                 
        }

        // Ties go to the first check that passes, in the order NORTH, SOUTH, WEST, EAST; the > 0
        // test keeps closed exits, which score 0, from winning.
        if(northPoints > 0.0f && northPoints >= eastPoints && northPoints >= westPoints && northPoints >= southPoints)
            return Direction.NORTH;

        if(southPoints > 0.0f && southPoints >= eastPoints && southPoints >= westPoints && southPoints >= northPoints)
            return Direction.SOUTH;

        if(westPoints > 0.0f && westPoints >= eastPoints && westPoints >= northPoints && westPoints >= southPoints)
            return Direction.WEST;

        if(eastPoints > 0.0f && eastPoints >= northPoints && eastPoints >= westPoints && eastPoints >= southPoints)
            return Direction.EAST;

        // Reached only when no exit is open: any open exit scores at least 1, and the highest
        // score then passes its own check above.
        directions.Clear();

        if (north)
            directions.Add(Direction.NORTH);
        if (south)
            directions.Add(Direction.SOUTH);
        if (east)
            directions.Add(Direction.EAST);
        if (west)
            directions.Add(Direction.WEST);

        return directions[Random.Range(0, directions.Count)];
    }    

    /// <summary>
    /// The exit opposite currentDirection is left out so the vehicle does not U-turn; the reverse
    /// is returned only when no other exit is open, as at a dead end. Example: heading NORTH with
    /// north, south and east open, the candidates are NORTH and EAST.
    /// </summary>
    public Direction GetNewDirection(Direction currentDirection)
    {       
        List<Direction> directions = new List<Direction>();

        if (north && currentDirection != Direction.SOUTH)
            directions.Add(Direction.NORTH);
        if (south && currentDirection != Direction.NORTH)
            directions.Add(Direction.SOUTH);
        if (east && currentDirection != Direction.WEST)            
            directions.Add(Direction.EAST);
        if (west && currentDirection != Direction.EAST)            
            directions.Add(Direction.WEST);

        if(directions.Count == 0)
        {
            switch (currentDirection)
            {
                case Direction.EAST:
                    return Direction.WEST;                    
                case Direction.WEST:
                    return Direction.EAST;                    
                case Direction.NORTH:
                    return Direction.SOUTH;                    
                case Direction.SOUTH:
                    return Direction.NORTH;                    
            }
        }

        return directions[Random.Range(0, directions.Count)];
    }    

    /// <summary>
    /// Uses the same scoring as GetStartDirection, but the exit opposite currentDirection gets no
    /// points, so a hostile vehicle steers toward the player without reversing. When every exit
    /// scores 0, NORTH is returned whatever the exits.
    /// </summary>
    public Direction GetNewHostileDirection(Direction currentDirection, Vector3 playerLocation)
    {
        Vector3 difference = playerLocation - location;

        float northPoints = 0;
        float eastPoints = 0;
        float southPoints = 0;
        float westPoints = 0;

        List<Direction> directions = new List<Direction>();

        if (north && currentDirection != Direction.SOUTH)
        {
            northPoints++;

            if (difference.z >= 0)
            {
                northPoints++;

                if (Mathf.Abs(difference.x) < difference.z)
                    northPoints++;
            }
        }
        if (south && currentDirection != Direction.NORTH)
        {
            southPoints++;

            if (difference.z <= 0)
            {
                southPoints++;

                if (Mathf.Abs(difference.x) < -difference.z)
                    southPoints++;
            }
        }

        if (east && currentDirection != Direction.WEST)
        {
            eastPoints++;

            if (difference.x >= 0)
            {
                eastPoints++;

                if (Mathf.Abs(difference.z) < difference.x)
                    eastPoints++;
            }
        }
        if (west && currentDirection != Direction.EAST)
        {
            westPoints++;

            if (difference.x <= 0)
            {
                westPoints++;

                if (Mathf.Abs(difference.z) < -difference.x)
                    westPoints++;
            }
        }

        if (northPoints > 0.0f && northPoints >= eastPoints && northPoints >= westPoints && northPoints >= southPoints)
            return Direction.NORTH;

        if (southPoints > 0.0f && southPoints >= eastPoints && southPoints >= westPoints && southPoints >= northPoints)
            return Direction.SOUTH;

        if (westPoints > 0.0f && westPoints >= eastPoints && westPoints >= northPoints && westPoints >= southPoints)
            return Direction.WEST;

        if (eastPoints > 0.0f && eastPoints >= northPoints && eastPoints >= westPoints && eastPoints >= southPoints)
            return Direction.EAST;

        return Direction.NORTH;        
    }

    public override string ToString()
    {
        return "location = " + location;
    }

    /// <summary>
    /// Rotation is clockwise seen from above, matching Unity's positive yaw: at 90 the north exit
    /// becomes east and (x, z) becomes (z, -x), so location (10, 0, 0) ends at (0, 0, -10). Values
    /// are compared exactly, and anything other than 0, 90 or 180 takes the 270 branch. Each call
    /// turns the current values, so two calls of 90 equal one of 180.
    /// </summary>
    public void Rotate(float tileRotation)
    {
        // The originals are copied first because each branch reassigns the flags and coordinates
        // cyclically, and reading the fields directly would see values already overwritten. y
        // stays unchanged.
        bool savedNorth = north;
        bool savedEast = east;
        bool savedSouth = south;
        bool savedWest = west;
        float savedX = location.x;
        float savedZ = location.z;

        if (tileRotation == 0)
        {
            north = savedNorth;
            east = savedEast;
            south = savedSouth;
            west = savedWest;
            location.x = savedX;
            location.z = savedZ;
        }
        else if (tileRotation == 90)
        {
            east = savedNorth;
            south = savedEast;
            west = savedSouth;
            north = savedWest;
            location.x = savedZ;
            location.z = -savedX;
        }
        else if (tileRotation == 180)
        {
            south = savedNorth;
            west = savedEast;
            north = savedSouth;
            east = savedWest;
            location.x = -savedX;
            location.z = -savedZ;
        }
        else
        {
            west = savedNorth;
            north = savedEast;
            east = savedSouth;
            south = savedWest;
            location.x = -savedZ;
            location.z = savedX;
        }
    }
    #endregion
}
