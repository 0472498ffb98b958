/*
 * Shows the helicopter cockpit readouts on UI Text elements: engine force, fuel, health,
 * ammunition for three weapons, distance to ground and speed, plus an attitude indicator. Start
 * caches the Text found under each assigned GameObject and draws the panel once. LateUpdate
 * redraws it every frame, but only while camera index 0 is the enabled one. Values come from
 * static members of HelicopterController and DB, so reading them in LateUpdate picks up whatever
 * this frame's Update calls set.
 */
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
    private Text SpeedComponent;
    #endregion

    #region Shkval For Aiming
    public GameObject ShkvalLine_01;
    public GameObject ShkvalLine_02;
    #endregion

    void Start() {

        // Each of these GameObjects must be assigned before Start runs and must hold a Text on
        // itself or on a child.
        EngineForceFiledComponent = EngineForceFiled.GetComponentInChildren<Text>();
        FuelFieldComponent = FuelField.GetComponentInChildren<Text>();
        HealthFieldComponent = HealthField.GetComponentInChildren<Text>();

        _2a24StatsBulletsComponent = _2a24StatsBullets.GetComponentInChildren<Text>();
        C8BulletsComponent         = C8Bullets.GetComponentInChildren<Text>();
        VikhrBulletsComponent      = VikhrBullets.GetComponentInChildren<Text>();

        SpeedComponent = Speed.GetComponentInChildren<Text>();
        DistanceToGroundComponent  = DistanceToGround.GetComponentInChildren<Text>();

        // Drawing once here fills the panel even if camera 0 is not active yet.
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

        // The cast truncates toward zero, so 73.9 shows as "  Engine: 73 %".
        EngineForceFiledComponent.text = "  Engine: " + (int)HelicopterController.OpenEngineForce + " %";

        FuelFieldComponent.text = "  Fuel: " + (int)HelicopterController.OpenLocalFuel + " %";

        HealthFieldComponent.text = "  Health: " + DB.Health + " %";

        _2a24StatsBulletsComponent.text = DB.Gun2А42Bullets.ToString();
        C8BulletsComponent.text = DB.C8Bullets.ToString();
        VikhrBulletsComponent.text = DB.VikhrBullets.ToString();

        // Only the z angle of this object's world rotation is applied, so the indicator just
        // rolls.
        AttitudeIndicator.transform.localEulerAngles = new Vector3(0, 0, transform.eulerAngles.z);

        // A literal "0" is appended to the truncated distance, so 12.7 shows as "120".
        DistanceToGroundComponent.text = (int)HelicopterController.OpenDistanceToGround + "0";

        int speed = (int)HelicopterController.OpenSpeed;
        // Zero or negative speeds show as "0"; for example, -3.2 casts to -3 and displays "0".
        if (speed > 0)
        {
            SpeedComponent.text = speed.ToString();
        }
        else
        {
            SpeedComponent.text = "0";
        }
    }
}
