/*
 * Plays the game's sounds by polling static flags that other scripts set, so any code can request
 * a sound without holding a reference to this component. Start adds one AudioSource per clip to
 * this object, and each LateUpdate plays or pauses those sources and clears a request flag once
 * its sound starts. Outside the "MainMenu" scene it also applies the engine pitch and handles
 * flight and hit sounds.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class AudioManager : MonoBehaviour
{
    private Transform target;
    public static bool isKA50Engine = true;

    public AudioClip KA50EngineAC, EnemyRocketHitAC, EnemyBulletHitAC,
        EnemyBulletHitAC_03, EnemyBulletHitAC_04, BuyAC, ErrorAC, CopterpanicAC, CrashAC, HitWithObjectAC;


    private AudioSource KA50EngineAS, EnemyRocketHitAS, EnemyBulletHitAS,
        EnemyBulletHitAS_03, EnemyBulletHitAS_04, BuyAS, ErrorAS, CopterpanicAS, CrashAS, HitWithObjectAS;

    public static bool isEnemyBulletHit, isEnemyRocketHit, isBuy,
        isError, isCopterpanic, isCopterpanicStop, isCrash, isHitWithObject;
    
    public static float KA50EnginePitchValue;


    void Awake()
    {
        // Static fields keep their values across scene loads, so the engine flag is reset to on
        // for each new instance.
        isKA50Engine = true;
    }

    void Start()
    {       
       
        // The engine loops at pitch 0 until LateUpdate copies KA50EnginePitchValue into it, which
        // happens only outside the "MainMenu" scene.
        KA50EngineAS = AddAudio(KA50EngineAC, true, false, 1f, 0f);
        EnemyBulletHitAS = AddAudio(EnemyBulletHitAC, false, false, 0.6f, 1f);
        EnemyRocketHitAS = AddAudio(EnemyRocketHitAC, false, false, 0.6f, 1f);
        EnemyBulletHitAS_03 = AddAudio(EnemyBulletHitAC_03, false, false, 0.6f, 1f);
        EnemyBulletHitAS_04 = AddAudio(EnemyBulletHitAC_04, false, false, 0.6f, 1f);
        BuyAS = AddAudio(BuyAC, false, false, 0.6f, 1f);
        ErrorAS = AddAudio(ErrorAC, false, false, 0.4f, 1f);
        CopterpanicAS = AddAudio(CopterpanicAC, true, false, 0.4f, 1f);
        CrashAS = AddAudio(CrashAC, false, false, 0.4f, 1f);
        HitWithObjectAS = AddAudio(HitWithObjectAC, false, false, 0.5f, 0.8f);

        if (isKA50Engine == true) KA50EngineAS.Play();
    }

    void OnEnable()
    {

    }

    void LateUpdate()
    {
        // Pause rather than Stop, so the engine loop resumes from where it left off.
        if (isKA50Engine == false) KA50EngineAS.Pause();
        else
        {
            if (isKA50Engine == true && KA50EngineAS.isPlaying == false) KA50EngineAS.Play();
        }
        //звук покупки
        if (isBuy == true)
        {
            // The flag is cleared after playing, so several requests made in one frame produce a
            // single sound.
            BuyAS.Play();
            isBuy = false;
        }
        //звук ошибки
        if (isError == true)
        {
            ErrorAS.Play();
            isError = false;
        }
        //если на сцене вертолет
        if (SceneManager.GetActiveScene().name.Equals("MainMenu") == false)
        {
            //Звук двигателей КА 50
            KA50EngineAS.pitch = KA50EnginePitchValue;
            //Звук панели поддержки полета
            if (isCopterpanic == true && CopterpanicAS.isPlaying == false)
            {
                // While the loop is already playing, the flag stays set, so the request waits
                // until the sound is no longer playing.
                CopterpanicAS.Play();
                isCopterpanic = false;
            }
            //стоп звук панели
            if (isCopterpanicStop == true)
            {
                CopterpanicAS.Pause();
                isCopterpanicStop = false;
            }
            if (isCrash == true)
            {
                CrashAS.Play();
                isCrash = false;
            }
            //Звук удара с объектом
            if (isHitWithObject == true)
            {
                HitWithObjectAS.Play();
                isHitWithObject = false;
            }
            // Random.Range with int arguments excludes the upper bound, giving 0 to 3. Values 1, 2
            // and 3 each pick one bullet-hit source, while 0 plays nothing and leaves
            // isEnemyBulletHit set, so the request is retried next frame.
            int rdm = Random.Range(0, 4);
            //звук ракетного попадания по врагу
            if (isEnemyRocketHit == true && EnemyRocketHitAS.isPlaying == false)
            {
                EnemyRocketHitAS.Play();
                isEnemyRocketHit = false;
            }
            if (isEnemyBulletHit == true && EnemyBulletHitAS.isPlaying == false && rdm == 1)
            {
                EnemyBulletHitAS.Play();
                isEnemyBulletHit = false;
            }
            if (isEnemyBulletHit == true && EnemyBulletHitAS_03.isPlaying == false && rdm == 2)
            {
                EnemyBulletHitAS_03.Play();
                isEnemyBulletHit = false;
            }
            if (isEnemyBulletHit == true && EnemyBulletHitAS_04.isPlaying == false && rdm == 3)
            {
                EnemyBulletHitAS_04.Play();
                isEnemyBulletHit = false;
            }
        }

        gameObject.transform.position = App.TargetObjectAnchorTransform.position;
    }

    /// <summary>
    /// Each call adds a new AudioSource to this object, so Start must run only once per instance.
    /// </summary>
    private AudioSource AddAudio(AudioClip clip, bool loop, bool playAwake, float vol, float pitch)
    {
        AudioSource newAudioSource = gameObject.AddComponent<AudioSource>();
        newAudioSource.clip = clip;
        newAudioSource.loop = loop;
        newAudioSource.playOnAwake = playAwake;
        newAudioSource.volume = vol;
        newAudioSource.pitch = pitch;
        newAudioSource.minDistance = 10f;
       

        return newAudioSource;
    }
}
