/*
 * Spends one stored C8 rocket per set IsRocketsFired flag and clears the flag every frame, so a
 * press while paused is lost.
 */
using UnityEngine;

public class GunC8 : MonoBehaviour
{
    public static bool IsRocketsFired;

    void Update()
    {
        if (IsRocketsFired && Time.timeScale > 0 && DB.C8Bullets > 0)//одна ракета за нажатие
        {
            DB.C8Bullets--;
        }
        IsRocketsFired = false;
    }
}
