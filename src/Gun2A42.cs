/*
 * Spends one stored cannon round per ShotInterval while IsFire is set and time runs; the idle
 * timer keeps falling, so firing starts at once.
 */
using UnityEngine;

public class Gun2A42 : MonoBehaviour
{
    public static bool IsFire;
    public float ShotInterval = 0.1f;//секунд между выстрелами
    private float timer;

    void Update()
    {
        timer -= Time.deltaTime;
        if (IsFire && Time.timeScale > 0 && timer <= 0 && DB.Gun2А42Bullets > 0)
        {
            DB.Gun2А42Bullets--;
            timer = ShotInterval;
        }
    }
}
