using System.Collections.Generic;

/// <summary>
/// The game's shared state, set by the rest of the game and read by the GUI and achievement scripts.
/// </summary>
public class GameManager
{
    public static GameStates GameState;
    public static int Score;
    // Seconds.
    public static float Timer;
    public static int ShotCount;
    public static Dictionary<string, int> GameSettings = new Dictionary<string, int>();
}
