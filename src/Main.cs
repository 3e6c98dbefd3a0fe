using System;
using UnityEngine;

/// <summary>
/// The game's main object: found in the scene or made on first use; it holds the player's data.
/// </summary>
public class Main : MonoBehaviour
{
    public UserData userData = new UserData();

    private static Main instance;

    public static Main Sington()
    {
        if (instance == null)
            instance = FindObjectOfType<Main>();
        if (instance == null)
            instance = new GameObject(typeof(Main).Name).AddComponent<Main>();
        return instance;
    }

    public UserData GetUserData()
    {
        return userData;
    }
}

[Serializable]
public class UserData
{
    public int money;
}
