/*
 * Starts the mission chosen by DB.PlayLevelId, counts points toward that mission's goal and plays
 * an end sequence when the mission completes or fails. Awake activates the mission object, sets
 * the goal and the number of the following mission, and resets the static state. OpenLevelByPoints
 * adds points, and once the goal is reached it writes DB.CurrenLevel and raises the completion
 * flag. LateUpdate polls both flags every frame. While a flag is set, it shows the rotate-around
 * camera and freezes the helicopter's position, then after a countdown it blurs the view, shows
 * the notification and stops fire.
 */
using UnityEngine;

public class MissionsManager : MonoBehaviour
{
    public GameObject mission_01, mission_02, mission_03, mission_04, mission_05, mission_06, mission_07, mission_08, mission_09, mission_10;
    public GameObject Display;
    public static GameObject _Display;
    /// <summary>
    /// The points goal of the current mission, shown as the denominator in the display text.
    /// </summary>
    public static int ForNextPoinsNeeded;
    private static int NextMission;
    public static int PointsContainer;
    /// <summary>
    /// Countdowns for the end sequences, lowered by 0.1 per LateUpdate and reset to 20.
    /// </summary>
    private static float _timerForComplite = 20, _timerForFail = 20;
    private static bool IsMissionComplite, IsMissionFail;


    void Awake()
    {
        // Static fields keep their values across scene loads, so Awake resets them for each new
        // mission.
        PointsContainer = 0;
        IsMissionComplite = IsMissionFail = false;
        _timerForComplite = _timerForFail = 20;
        switch (DB.PlayLevelId)
        {
            case 1:
                mission_01.SetActive(true);
                ForNextPoinsNeeded = 3;
                NextMission = 2;
                break;
            case 2:
                mission_02.SetActive(true);
                ForNextPoinsNeeded = 4;
                NextMission = 3;
                break;
            case 3:
                mission_03.SetActive(true);
                ForNextPoinsNeeded = 10;
                NextMission = 4;
                break;
            case 4:
                mission_04.SetActive(true);
                ForNextPoinsNeeded = 15;
                NextMission = 5;
                break;
            case 5:
                mission_05.SetActive(true);
                ForNextPoinsNeeded = 20;
                NextMission = 6;
                break;
            case 6:
                mission_06.SetActive(true);
                ForNextPoinsNeeded = 25;
                NextMission = 7;
                break;
            case 7:
                mission_07.SetActive(true);
                ForNextPoinsNeeded = 10;
                NextMission = 8;
                break;
            case 8:
                mission_08.SetActive(true);
                ForNextPoinsNeeded = 5;
                NextMission = 9;
                break;
            case 9:
                mission_09.SetActive(true);
                ForNextPoinsNeeded = 20;
                NextMission = 10;
                break;
            case 10:
                mission_10.SetActive(true);
                ForNextPoinsNeeded = 4;
                NextMission = 11;
                break;

            // No mission is activated here, and ForNextPoinsNeeded and NextMission keep whatever
            // values they already held.
            default:
                print("Уровень не найден");
                break;
        }
        _Display = Display;
    }

    /// <summary>
    /// For example, mission 1 has a goal of 3: adding 2 and then 1 reaches 3 &gt;= 3, which sets
    /// CurrenLevel to 2, flags completion and resets the count. The display then shows "0/3".
    /// </summary>
    public static void OpenLevelByPoints(int points)
    {
        print("Запуск OpenLevelByPoints");
        PointsContainer += points;
        if (PointsContainer >= ForNextPoinsNeeded)
        {
            // NextMission is 0 only when no case in Awake has ever set it.
            if (!NextMission.Equals(0))
            {
                DB.CurrenLevel = NextMission;
                MissionsManager.MissionComplite();
                PointsContainer = 0;
            }
            else
            {
                print("Уровень для активации не найден");
            }
        }
        // SendMessage calls SetMissionPurpose on the display's components on every call, after any
        // reset, so the shown count is the stored one.
        _Display.SendMessage("SetMissionPurpose", PointsContainer.ToString() + "/" + ForNextPoinsNeeded.ToString());
    }
    public static void MissionComplite()
    {
        IsMissionComplite = true;
    }

    public static void MissionFail()
    {
        IsMissionFail = true;
        PointsContainer = 0;
    }

    /// <summary>
    /// The timers drop by a fixed step per frame rather than by elapsed time, so 20 / 0.1 is about
    /// 200 frames whatever the frame rate. The camera switch and the freeze are reapplied on every
    /// frame while a flag is set.
    /// </summary>
    void LateUpdate()
    {
        if (IsMissionComplite == true)
        {
            _timerForComplite -= 0.1f;
            CamersManager.SwitchOnRotateAroundCamera();
            HelicopterController.OpenHelicopterModel.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezePosition;
            if (_timerForComplite <= 0)
            {
                CamersManager.BlurOn();
                // true marks the completion notification; the fail branch sends false.
                _Display.SendMessage("ShowNotification", true);
                Gun2A42.IsFire = false;
                // Resetting the timer and clearing the flag ends the sequence and gives a later
                // completion the full countdown.
                _timerForComplite = 20;
                IsMissionComplite = false;
            }
        }
        if (IsMissionFail == true)
        {
            _timerForFail -= 0.1f;
            CamersManager.SwitchOnRotateAroundCamera();
            HelicopterController.OpenHelicopterModel.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezePosition;
            if (_timerForFail <= 0)
            {
                CamersManager.BlurOn();
                _Display.SendMessage("ShowNotification", false);
                Gun2A42.IsFire = false;
                _timerForFail = 20;
                IsMissionFail = false;
            }
        }
    }
}
