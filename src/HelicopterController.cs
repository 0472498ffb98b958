/*
 * Flies the helicopter on each physics step. Fuel drains in proportion to engine force, and the
 * static turn and roll flags set heading and bank. A force then pushes the body toward a target
 * velocity, and the readings are published in static fields for the cockpit and the engine sound.
 * Touching the ground with an empty tank, after having climbed above half a unit, counts as a
 * crash: health drops to zero and the mission fails.
 */
using UnityEngine;

public class HelicopterController : MonoBehaviour
{
    public static float EngineForceValue;//обороты, 0-100
    public static bool RightTurn, LeftTurn, ForwardRoll, BackRoll;
    public static float OpenEngineForce, OpenLocalFuel, OpenDistanceToGround, OpenSpeed;
    public static GameObject OpenHelicopterModel;

    public float TakeOffForce = 10f;//выше этих оборотов вертолет набирает высоту
    public float FuelPerForce = 0.01f;//расход топлива в секунду на 1% оборотов
    public float ClimbSpeed = 0.5f, FlySpeed = 20f, TurnSpeed = 30f, BankAngle = 15f;

    private Rigidbody body;
    private bool isFlying, isCrashed;

    void Awake()
    {
        OpenHelicopterModel = gameObject;
        body = GetComponent<Rigidbody>();
        OpenLocalFuel = DB.Fuel;
        EngineForceValue = 0;
        RightTurn = LeftTurn = ForwardRoll = BackRoll = false;
    }

    void FixedUpdate()
    {
        // Drain is force times rate times time; for example, force 20 at 0.01 per percent for one
        // second burns 20 * 0.01 * 1 = 0.2. Max keeps the tank from going below zero.
        OpenLocalFuel = System.Math.Max(0f, OpenLocalFuel - EngineForceValue * FuelPerForce * Time.deltaTime);
        if (OpenLocalFuel <= 0)//нет топлива - двигатель глохнет
        {
            EngineForceValue = 0;
        }
        OpenEngineForce = EngineForceValue;
        AudioManager.KA50EnginePitchValue = OpenEngineForce / 50f;

        float turn = RightTurn ? 1 : LeftTurn ? -1 : 0;
        float heading = (transform.eulerAngles.y + turn * TurnSpeed * Time.deltaTime + 360) % 360;
        transform.eulerAngles = new Vector3(0, heading, -turn * BankAngle);

        if (OpenEngineForce > 0)//подъемная сила и тяга: к нужной скорости, в обход силы тяжести
        {
            float climb = GameMenuUIComponents.Display.IsHover ? 0 : (OpenEngineForce - TakeOffForce) * ClimbSpeed;
            float speed = ForwardRoll ? FlySpeed : BackRoll ? -FlySpeed / 2 : 0;
            Vector3 targetVelocity = transform.forward * speed + Vector3.up * climb;
            // The 9.81 up term cancels gravity, and multiplying by mass turns the wanted
            // acceleration into a force. At force 20 the target climb is (20 - 10) * 0.5 = 5 up.
            // At force 10 or in hover it is 0, so the body holds its height.
            body.AddForce(((targetVelocity - body.velocity) * 2f + Vector3.up * 9.81f) * body.mass);
        }

        OpenDistanceToGround = transform.position.y;
        OpenSpeed = body.velocity.magnitude;

        if (OpenDistanceToGround > 0.5f)
        {
            isFlying = true;
        }
        if (isFlying && !isCrashed && OpenDistanceToGround <= 0 && OpenLocalFuel <= 0)//упал без топлива
        {
            isCrashed = true;
            AudioManager.isCrash = true;
            DB.Health = 0;
            MissionsManager.MissionFail();
        }
    }
}
