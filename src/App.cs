using UnityEngine;

public class App : MonoBehaviour
{
    public Transform TargetObjectAnchor;
    public static Transform TargetObjectAnchorTransform;

    /// <summary>
    /// The highest open level.
    /// </summary>
    public static int CurrentLevel
    {
        get { return DB.CurrenLevel; }
    }

    void Awake()
    {
        TargetObjectAnchorTransform = TargetObjectAnchor;
    }

    void Start()
    {
        if (DB.FirstStart == 0)//новый пилот: язык до выбора, первый уровень и ресурсы
        {
            DB.Language = "EN";
            DB.CurrenLevel = 1;
            DB.Fuel = 100;
            DB.Health = 100;
            DB.Money = 5000;
            DB.FirstStart = 1;
        }
    }

    public static void GameSpeed(int speed)
    {
        Time.timeScale = speed;
    }
}
