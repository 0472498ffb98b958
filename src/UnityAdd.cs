/*
 * Starts the Unity Ads service with GameId, then refreshes IsUnityAddVideoReady from it every
 * frame for other scripts to read.
 */
using UnityEngine;
using UnityEngine.Advertisements;

public class UnityAdd : MonoBehaviour
{
    public static string GameId = "1486550";
    public static bool IsUnityAddVideoReady;

    void Start()
    {
        Advertisement.Initialize(GameId);
    }

    void Update()
    {
        IsUnityAddVideoReady = Advertisement.IsReady();
    }
}
