/*
 * Spends one stored Vikhr rocket per set IsRocketsFired flag and clears the flag every frame, so a
 * press while paused is lost.
 */
using UnityEngine;

public class Vikhr : MonoBehaviour
{
    public static bool IsRocketsFired;

    void Update()
    {
        if (IsRocketsFired && Time.timeScale > 0 && DB.VikhrBullets > 0)//одна ракета за нажатие
        {
            DB.VikhrBullets--;
        }
        IsRocketsFired = false;
    }
}
