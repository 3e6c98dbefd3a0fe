using UnityEngine;

/// <summary>
/// The game's clock scale: Time.timeScale, so a scale of 0 pauses the game and its WaitForSeconds.
/// </summary>
public static class TimeManager
{
    public static float scale
    {
        get { return Time.timeScale; }
        set { Time.timeScale = value; }
    }
}
