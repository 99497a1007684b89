/// <summary>
/// Game constants.
/// </summary>
public class GameConstants
{
	    /// <summary>
	    /// the size of the map in real world coordinates.
	    /// </summary>
	    public const float TILE_SIZE = 400f;

        public static int MAP_SIZE = 3;
        public static int SINGLE_PLAYER_MAP_SIZE = 1;
        public static int ROUND_TIME = 90;
        public static float LOBBY_TIME = 10f;
        public static float PRE_MATCH_TIME = 5f;
        public static float INVICIBILITY_TIME = 1f;
        public static int FIRST_PLACE_PRIZE = 15;
        public static int SECOND_PLACE_PRIZE = 10;
        public static int THIRD_PLACE_PRIZE = 8;
        public static int FOURTH_PLACE_PRIZE = 8;
}
