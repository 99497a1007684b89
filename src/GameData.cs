/*
 * Static settings and flags shared across the game without any instance; GameController reads
 * InTutorial to choose tutorial behaviour.
 */
using UnityEngine;

public class GameData {
	
	public static bool InTutorial = false;

	public static int mapSize = 2; 
	public static int targetScore = 25;
	public static int roundTime = GameConstants.ROUND_TIME;

    public static int ToShowBottomBar = 0;
    public static int ToShowMiddleBar = 0;

	public static int finalScore = 5;

    public static bool ShowRate = false;

    public static string roomPassword;
}
