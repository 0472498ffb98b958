/*
 * Keeps the scene's camera objects in static fields so that other classes can change the view
 * without holding a reference to this component. Awake copies the inspector-assigned objects into
 * those statics and resets enabledCamera, so the static methods work only after Awake has run.
 * CameraSwitcher steps through four views and records the current one in enabledCamera. BlurOn and
 * BlurOff read that index to choose which camera's BlurOptimized component to toggle.
 * SwitchOnRotateAroundCamera turns every other camera off for the orbit view.
 */
using UnityEngine;

public class CamersManager : MonoBehaviour
{
    public static GameObject PilotCameraStatic;
    public static GameObject _2а42CameraStatic, FollowCameraStatic, C8CameraStatic, RotateAroundCameraStatic, ShkvalCameraStatic;
    public GameObject PilotCamera, C2а42Camera, FollowCamera, C8Camera, RotateAroundCamera, ShkvalCamera;
    /// <summary>
    /// Index of the current view: 0 is pilot plus Shkval, 1 is 2а42, 2 is follow, 3 is C8. Only
    /// Awake and CameraSwitcher write it, so after SwitchOnRotateAroundCamera it still names the
    /// previous view.
    /// </summary>
    public static int enabledCamera;

    void Awake()
    {
        PilotCameraStatic = PilotCamera;
        _2а42CameraStatic = C2а42Camera;
        FollowCameraStatic = FollowCamera;
        C8CameraStatic = C8Camera;
        RotateAroundCameraStatic = RotateAroundCamera;
        ShkvalCameraStatic = ShkvalCamera;
        enabledCamera = 0;
    }

    /// <summary>
    /// The first active camera in this order decides the step. For example, with the pilot camera
    /// active, the pilot and Shkval cameras go off, 2а42 comes on and enabledCamera becomes 1. If
    /// none of the four is active, as after SwitchOnRotateAroundCamera, nothing changes.
    /// </summary>
    public static void CameraSwitcher()
    {
        if (PilotCameraStatic.activeSelf)
        {
            PilotCameraStatic.SetActive(false);
            ShkvalCameraStatic.SetActive(false);
            _2а42CameraStatic.SetActive(true);
            enabledCamera = 1;
        }
        else if (_2а42CameraStatic.activeSelf)
        {
            _2а42CameraStatic.SetActive(false);
            FollowCameraStatic.SetActive(true);
            enabledCamera = 2;

        }
        else if (FollowCameraStatic.activeSelf)
        {
            FollowCameraStatic.SetActive(false);
            C8CameraStatic.SetActive(true);
            enabledCamera = 3;
        }
        else if (C8CameraStatic.activeSelf)
        {
            C8CameraStatic.SetActive(false);
            PilotCameraStatic.SetActive(true);
            ShkvalCameraStatic.SetActive(true);
            enabledCamera = 0;
        }
    }

    /// <summary>
    /// Only PilotCameraStatic is checked for null. The chosen camera must carry a BlurOptimized
    /// component, or enabling it throws a NullReferenceException.
    /// </summary>
    public static void BlurOn()
    {
        if (PilotCameraStatic != null)
        {
            switch (enabledCamera)
            {
                case 0:
                    PilotCameraStatic.GetComponent<UnityStandardAssets.ImageEffects.BlurOptimized>().enabled = true;
                    break;

                case 1:
                    _2а42CameraStatic.GetComponent<UnityStandardAssets.ImageEffects.BlurOptimized>().enabled = true;
                    break;

                case 2:
                    break;

                case 3:
                    C8CameraStatic.GetComponent<UnityStandardAssets.ImageEffects.BlurOptimized>().enabled = true;
                    break;
            }
        }
    }

    /// <summary>
    /// Unlike BlurOn, this has no null check, so it needs Awake to have assigned the cameras.
    /// </summary>
    public static void BlurOff()
    {
        switch (enabledCamera)
        {
            case 0:
                PilotCameraStatic.GetComponent<UnityStandardAssets.ImageEffects.BlurOptimized>().enabled = false;
                break;

            case 1:
                _2а42CameraStatic.GetComponent<UnityStandardAssets.ImageEffects.BlurOptimized>().enabled = false;
                break;

            case 2:
                FollowCameraStatic.GetComponent<UnityStandardAssets.ImageEffects.BlurOptimized>().enabled = false;
                break;

            case 3:
                C8CameraStatic.GetComponent<UnityStandardAssets.ImageEffects.BlurOptimized>().enabled = false;
                break;
        }
    }

    /// <summary>
    /// The rotate-around camera is turned on here and is not turned off anywhere in this class.
    /// </summary>
    public static void SwitchOnRotateAroundCamera()
    {
        PilotCameraStatic.SetActive(false);
        ShkvalCameraStatic.SetActive(false);
        _2а42CameraStatic.SetActive(false);
        FollowCameraStatic.SetActive(false);
        C8CameraStatic.SetActive(false);
        RotateAroundCameraStatic.SetActive(true);
    }
}  
