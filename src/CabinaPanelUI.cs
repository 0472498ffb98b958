using UnityEngine;
using UnityEngine.UI;

public class CabinaPanelUI : MonoBehaviour {
    #region EngineForce
    public GameObject EngineForceFiled;
    private Text EngineForceFiledComponent;
    #endregion

    #region Fuel
    public GameObject FuelField;
    private Text FuelFieldComponent;
    #endregion

    #region Health
    public GameObject HealthField;
    private Text HealthFieldComponent;
    #endregion

    #region Bullets

    public GameObject _2a24StatsBullets;
    private Text _2a24StatsBulletsComponent;
    public GameObject C8Bullets;
    private Text C8BulletsComponent;
    public GameObject VikhrBullets;
    private Text VikhrBulletsComponent;
    #endregion

    #region Attitude Indicator

    public GameObject AttitudeIndicator;
    #endregion

    #region DistanceToGround

    public GameObject DistanceToGround;
    private Text DistanceToGroundComponent;
    #endregion

    #region Speed

    public GameObject Speed;
    private Text SpeedC;
    #endregion

    #region Shkval For Aiming
    public GameObject ShkvalLine_01;
    public GameObject ShkvalLine_02;
    #endregion

    void Start() {

        EngineForceFiledComponent = EngineForceFiled.GetComponentInChildren<Text>();
        FuelFieldComponent = FuelField.GetComponentInChildren<Text>();
        HealthFieldComponent = HealthField.GetComponentInChildren<Text>();

        _2a24StatsBulletsComponent = _2a24StatsBullets.GetComponentInChildren<Text>();
        C8BulletsComponent         = C8Bullets.GetComponentInChildren<Text>();
        VikhrBulletsComponent      = VikhrBullets.GetComponentInChildren<Text>();

        SpeedC = Speed.GetComponentInChildren<Text>();
        DistanceToGroundComponent  = DistanceToGround.GetComponentInChildren<Text>();

        UpdateCabineUI();

    }

    void LateUpdate()
    {
        if (CamersManager.enabledCamera.Equals(0))
        {
            UpdateCabineUI();
        }
    }

    private void UpdateCabineUI() {

        int engineForce = (int)HelicopterController.OpenEngineForce;
        EngineForceFiledComponent.text = "  Engine: " + engineForce + " %";

        int fuelForce = (int)HelicopterController.OpenLocalFuel;
        FuelFieldComponent.text = "  Fuel: " + fuelForce + " %";

        HealthFieldComponent.text = "  Health: " + DB.Health + " %";

        _2a24StatsBulletsComponent.text = string.Empty + DB.Gun2А42Bullets + string.Empty;
        C8BulletsComponent.text = string.Empty + DB.C8Bullets + string.Empty;
        VikhrBulletsComponent.text = string.Empty + DB.VikhrBullets + string.Empty;

        AttitudeIndicator.transform.localEulerAngles = new Vector3(0, 0, transform.eulerAngles.z);

        DistanceToGroundComponent.text = string.Empty + (int)HelicopterController.OpenDistanceToGround + "0";

        int speed = (int)HelicopterController.OpenSpeed;
        if (speed > 0)
        {
            SpeedC.text = string.Empty + speed + string.Empty;
        }
        else
        {
            SpeedC.text = string.Empty + 0 + string.Empty;
        }
    }
}
