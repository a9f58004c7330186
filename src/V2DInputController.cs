/*
 * Turns touches on on-screen GUITexture buttons into torque and tilt commands for a sibling
 * Vehicle2D, and also runs the nitro, fuel, flip, coin and crash logic and the HUD for one run.
 * Update calls Nitro first, then reads throttle touches, sets the engine pitch, and then runs
 * coin, score, flip, level-clear, fuel and crash handling in that order. FixedUpdate applies tilt,
 * tracks the nitro button and pushes the body while a boost is on. Flags on the Playertrigger act
 * as one-shot events that this class reads and mostly clears itself. Best scores and level unlocks
 * persist in PlayerPrefs. OnGUI draws the HUD and the mission, pause and game-over panels, which
 * set isPause_mc so Update hides the controls and music.
 */
using UnityEngine;

public class V2DInputController : MonoBehaviour
{
    /// <summary>
    /// Passed to SetTilt at the start of every FixedUpdate, before any flip-button touch overrides
    /// it for that step.
    /// </summary>
    private float h;
    /// <summary>
    /// Backing cache for the vehicle property, filled on first access.
    /// </summary>
    private Vehicle2D _vehicle;

    /// <summary>
    /// Current nitro charge. It drains at nosUseRate per second while boosting and is reset to
    /// MaxNosPoints on a nitro pickup. The gauge is drawn NosPoints * 15 pixels tall, so 20 gives
    /// 300, the height of its background box.
    /// </summary>
    public float NosPoints = 20;
    private float MaxNosPoints = 20;
    public float nosRefilRate = 4;
    public float nosUseRate = 5;

    /// <summary>
    /// Scales the nitro force, which is the car's velocity * NitroPower * 4. For example, a
    /// velocity of (5, 0, 0) with 20 gives a force of (400, 0, 0).
    /// </summary>
    public float NitroPower = 20;

    private float v = 3;

    /// <summary>
    /// These hold copies of the per-level bests written under PlayerPrefs keys of the same names.
    /// Score compares against PlayerPrefs, not against these fields.
    /// </summary>
    private int level1score;
    private int level2score;
    private int level3score;
    private int level4score;
    private int level5score;
    private int level6score;
    private int level7score;
    private int level8score;
    private int level9score;
    private int level10score;
    private int level11score;
    private int level12score;
    private int level13score;
    private int level14score;
    private int level15score;

    /// <summary>
    /// Sum of the fifteen stored level bests, recomputed on every Score call.
    /// </summary>
    private int totalscore;

    //NOS
    public GameObject lnitro;
    /// <summary>
    /// The lnitro and rnitro renderers are shown only while a boost is active and charge remains.
    /// </summary>
    public GameObject rnitro;
    public bool NitroBoost = false;
    private bool engine = false;
    public AudioClip NitroSound;
    /// <summary>
    /// Set by Nitro in Update and read in FixedUpdate, so the force is applied on physics steps.
    /// </summary>
    private bool applyForce = false;

    /// <summary>
    /// Only this object's velocity is read; the nitro force itself goes onto the Rigidbody of the
    /// object this script sits on.
    /// </summary>
    public GameObject Car;

    // Buttons and Controls.

    public GUITexture BtnAcc;
    /// <summary>
    /// Each of these is hit-tested against raw touch positions in Update, FixedUpdate and Fuel.
    /// </summary>
    public GUITexture BtnBreak;

    /// <summary>
    /// While a stationary touch is on one of these, the vehicle's tilt is forced to +1 or -1, and
    /// fuel burns as well.
    /// </summary>
    public GUITexture frontFlip;
    public GUITexture backFlip;

    public GUITexture NOSApply;


    /// <summary>
    /// Completed rolls since the run began; each is worth 20 points in Score.
    /// </summary>
    private int flips_count;
    /// <summary>
    /// True while the vehicle is upside down. Flip uses it as a two-state switch so that a roll
    /// counts only on its return upright.
    /// </summary>
    private bool facing;

    //Fuel Declaration
    public float MinFuelPoints;
    /// <summary>
    /// Kept in 0..100 by the clamps in Fuel. The HUD bar is FuelPoints * 3.5 pixels wide, so 100
    /// fills the 350-pixel box.
    /// </summary>
    public float FuelPoints = 100;
    public float MaxFuelPoints = 100;
    /// <summary>
    /// Amount added by a small fuel pickup.
    /// </summary>
    private float FuelRefilRate = 20;

    //HUD Items
    public static int score;
    /// <summary>
    /// Highest total ever seen, mirrored into the "bestScore" key.
    /// </summary>
    private int bestScore;

    //Window Objects Declaration
    public GameObject fuelLess;

    /// <summary>
    /// Set by the pause button in OnGUI. While it is true, the pause panel shows and the score HUD
    /// is hidden.
    /// </summary>
    public bool isPause = false;
    public GUISkin guiSkin;
    public AudioClip buttonClick;

    //     Crash Animation start.
    public GameObject truck;
    /// <summary>
    /// Prefabs and spawn points for the crash: one explosion, one body piece and four corner
    /// pieces, each placed at its own Transform.
    /// </summary>
    public GameObject ExplosionPrefab;
    public Transform ExplosionPoint;
    public Transform ExplosionFLPoint;
    public Transform ExplosionFRPoint;
    public Transform ExplosionRLPoint;
    public Transform ExplosionRRPoint;
    public GameObject truckPrefab;
    public GameObject truckFLPrefab;
    public GameObject truckFRPrefab;
    public GameObject truckRLPrefab;
    public GameObject truckRRPrefab;
    /// <summary>
    /// Set by a crash or an empty tank, and it opens the game-over panel. Nothing in this class
    /// clears it; only a scene load resets it.
    /// </summary>
    public bool gameover;
    /// <summary>
    /// True while a stationary touch holds the NOS button with charge left. It is cleared when any
    /// touch ends or by the delayed delay_for_Nos call.
    /// </summary>
    private bool nos_add;
    /// <summary>
    /// Once true, it makes Destroy clear destroy_bool right after acting on it, so the wreck spawns
    /// once per time the flag is raised.
    /// </summary>
    private bool after_explosion;
    private float timer;

    /// <summary>
    /// Coins collected this run; each is worth 10 points.
    /// </summary>
    private int coin_counter;

    // Crash Animation End;
    public Playertrigger trigger;

    /// <summary>
    /// True while any full-screen panel is up. Update hides the music object and the five control
    /// buttons while it is set.
    /// </summary>
    public bool isPause_mc;

    /// <summary>
    /// These are toggled together with musicOb on every Update according to isPause_mc.
    /// </summary>
    public GameObject accButton;
    public GameObject breakButton;
    public GameObject leftButton;
    public GameObject rightButton;
    public GameObject Nosbutton;

    /// <summary>
    /// A 0..100 engine-sound value rather than measured speed. It moves by 1 per frame toward 100
    /// while a pedal is held and toward 0 otherwise.
    /// </summary>
    public float currentSpeed;
    public GameObject musicOb;

    public AudioClip enginSound;
    /// <summary>
    /// Set while a stationary touch is on a pedal, and cleared when any touch ends.
    /// </summary>
    public bool current_vol = false;
    /// <summary>
    /// Gear thresholds for the engine pitch, searched in order for the first entry above
    /// currentSpeed. The lookup needs some entry greater than the highest currentSpeed, which is
    /// 100.
    /// </summary>
    public int[] gearRatio;

    public int max_speed = 110;
    public float delaytime = 5;

    /// <summary>
    /// Puts the run back to its starting state: a fresh Playertrigger, normal time scale, zero
    /// flips and score, stored Pause and GameOver flags at 0, and no explosion handled yet.
    /// </summary>
    void start()
    {
        trigger = new Playertrigger();
        Time.timeScale = 1;
        flips_count = 0;
        isPause = false;
        score = 0;

        PlayerPrefs.SetInt("Pause", 0);
        PlayerPrefs.SetInt("GameOver", 0);
        after_explosion = false;
    }

    void Update()
    {
        // Nitro runs before any other step, so a nos_add set in the previous FixedUpdate takes
        // effect this frame.
        Nitro();

        // Only Stationary touches drive the pedals, so a finger that has just landed or is sliding
        // applies nothing. An Ended touch anywhere sets torque to 0, even if another finger still
        // holds a pedal. Later touches in the array override earlier ones.
        foreach (Touch t in Input.touches)
        {
            // Forward Button
            if (t.phase == TouchPhase.Stationary && BtnAcc.HitTest(t.position))
            {
                current_vol = true;
                vehicle.SetTorque(1500);
                // break Button
            }
            else if (t.phase == TouchPhase.Stationary && BtnBreak.HitTest(t.position))
            {
                current_vol = true;
                vehicle.SetTorque(-300);

            }
            else if (t.phase == TouchPhase.Ended)
            {
                current_vol = false;
                vehicle.SetTorque(0);
            }
        }
        EngineSound();

        coin();
        Score();
        Flip();
        Levelclear();
        Fuel();
        // Calls this class's parameterless crash handler defined below, not
        // UnityEngine.Object.Destroy.
        Destroy();

        // OnGUI sets isPause_mc, and it is applied here on the next Update, so the controls
        // disappear one frame after a panel first shows.
        if (isPause_mc)
        {
            musicOb.SetActive(false);
            accButton.SetActive(false);
            breakButton.SetActive(false);
            leftButton.SetActive(false);
            rightButton.SetActive(false);
            Nosbutton.SetActive(false);

        }
        else
        {
            musicOb.SetActive(true);
            accButton.SetActive(true);
            breakButton.SetActive(true);
            leftButton.SetActive(true);
            rightButton.SetActive(true);
            Nosbutton.SetActive(true);
        }
    }

    /// <summary>
    /// Sets the AudioSource pitch from currentSpeed within the current gear. With gearRatio {20,
    /// 50, 100} and currentSpeed 35, the loop stops at i = 1 because 50 &gt; 35. The minimum is 20
    /// and the maximum is 50, so the pitch is (35 - 20) / 30 + 1 = 1.5. Within each gear the pitch
    /// rises from 1 toward 2 and drops back to 1 when the next gear starts. At exactly 50 the next
    /// gear is chosen, giving a pitch of 1.
    /// </summary>
    void EngineSound()
    {
        // The step is per frame, not per second; at 60 fps, going from 0 to 100 takes about 1.7
        // seconds.
        if (current_vol)
        {
            if (currentSpeed < 100)
            {
                currentSpeed = currentSpeed + 1;
            }
        }
        else
        {
            if (currentSpeed > 0)
            {
                currentSpeed = currentSpeed - 1;
            }
        }

        int i = 0;

        for (i = 0; i < gearRatio.Length; i++)
        {
            if (gearRatio[i] > currentSpeed)
            {
                break; // break enhance the program performance. it directly get out of the for loop
            }
        }
        float currentGearMAxPitch = 0;
        float currentGearMinPitch = 0;

        // The first gear measures from zero, since there is no lower threshold.
        if (i == 0)
        {
            currentGearMinPitch = 0;
        }
        else
        {
            currentGearMinPitch = gearRatio[i - 1];
        }

        currentGearMAxPitch = gearRatio[i];

        float enginePitch = (Mathf.Abs(currentSpeed) - currentGearMinPitch) / (currentGearMAxPitch - currentGearMinPitch) + 1;
        GetComponent<AudioSource>().pitch = enginePitch;
    }

    /// <summary>
    /// Applies the base tilt first, then lets the flip buttons override it. backFlip is checked
    /// after frontFlip, so holding both leaves -1. The NOS press is only accepted while NosPoints
    /// is above 0, and the Ended branch pairs with the NOS check alone, so lifting any finger
    /// cancels the boost request.
    /// </summary>
    void FixedUpdate()
    {
        vehicle.SetTilt(h);

        foreach (Touch t in Input.touches)
        {
            if (t.phase == TouchPhase.Stationary && frontFlip.HitTest(t.position))
            {
                vehicle.SetTilt(1f);
            }
            if (t.phase == TouchPhase.Stationary && backFlip.HitTest(t.position))
            {
                vehicle.SetTilt(-1f);
            }
            //          Nos Activate.
            if (t.phase == TouchPhase.Stationary && NOSApply.HitTest(t.position) && NosPoints > 0)
            {
                nos_add = true;
            }

            else if (t.phase == TouchPhase.Ended)
            {
                nos_add = false;
            }
        }

        // The push follows the car's current velocity, so a stationary car gets no push and a
        // faster one gets a larger one.
        if (applyForce)
        {
            GetComponent<Rigidbody>().AddForce(Car.GetComponent<Rigidbody>().velocity * NitroPower * 4);
        }
    }

    /// <summary>
    /// Looks up the Vehicle2D on this GameObject once and then returns the cached reference. If
    /// there is none, the lookup repeats on every access.
    /// </summary>
    public Vehicle2D vehicle
    {
        get
        {
            if (_vehicle == null)
            {
                _vehicle = GetComponent<Vehicle2D>();

            }

            return _vehicle;

        }
    }

    /// <summary>
    /// When destroy_bool is raised, it spawns the explosion (removed after 3.5 seconds), the body
    /// piece and the four corner pieces at their points. It then removes the truck and sets
    /// gameover.
    /// </summary>
    void Destroy()
    {
        if (trigger.destroy_bool == true)
        {
            var explosion = (GameObject)Instantiate(ExplosionPrefab, ExplosionPoint.transform.position, ExplosionPoint.transform.rotation);
            Destroy(explosion, 3.5f);

            Instantiate(truckPrefab, ExplosionPoint.transform.position, ExplosionPoint.transform.rotation);
            Instantiate(truckFLPrefab, ExplosionFLPoint.transform.position, ExplosionFLPoint.transform.rotation);
            Instantiate(truckFRPrefab, ExplosionFRPoint.transform.position, ExplosionFRPoint.transform.rotation);
            Instantiate(truckRLPrefab, ExplosionRLPoint.transform.position, ExplosionRLPoint.transform.rotation);
            Instantiate(truckRRPrefab, ExplosionRRPoint.transform.position, ExplosionRRPoint.transform.rotation);

            gameover = true;
            Destroy(truck);
            after_explosion = true;
        }

        // This runs after the spawn check in the same call, so the flag that caused the explosion
        // is cleared before the next frame.
        if (after_explosion == true)
        {
            trigger.destroy_bool = false;
        }
        if (gameover)
        {
        }


    }

    /// <summary>
    /// Scheduled by Levelclear with Invoke, which runs on scaled time. It therefore waits while a
    /// panel holds Time.timeScale at 0. It clears the gravity, nitro, finish and mission flags.
    /// </summary>
    void delay()
    {/// for results !
        trigger.gravity_bool = false;
        trigger.nitro_bool = false;
        trigger.finish_bool = false;
        trigger.mission_bool = false;

    }

    /// <summary>
    /// Each time coin_bool is seen set, it adds one coin and clears the flag, so at most one coin
    /// counts per frame.
    /// </summary>
    void coin()
    {
        if (trigger.coin_bool)
        {
            coin_counter = coin_counter + 1;
            trigger.coin_bool = false;
        }
    }

    void Score()
    {
        // Recomputed from scratch every frame. For example, 3 flips and 4 coins give 60 + 40 =
        // 100, and finish_bool adds 100 more while it stays set. Only the stored best keeps the
        // highest value seen.
        score = flips_count * 20 + coin_counter * 10;

        if (trigger.finish_bool)
        {
            score += 100;
        }
        //Level Score Vise Starts!
        if (Application.loadedLevelName == "Level 1")
        {
            if (score > PlayerPrefs.GetInt("level1score"))
            {
                level1score = score;
                PlayerPrefs.SetInt("level1score", level1score);
                PlayerPrefs.Save();
            }
            else
            {
            }
        }
        else if (Application.loadedLevelName == "Level 2")
        {
            if (score > PlayerPrefs.GetInt("level2score"))
            {
                level2score = score;
                PlayerPrefs.SetInt("level2score", level2score);
                PlayerPrefs.Save();
            }
            else
            {
            }
        }
        else if (Application.loadedLevelName == "Level 3")
        {
            if (score > PlayerPrefs.GetInt("level3score"))
            {
                level3score = score;
                PlayerPrefs.SetInt("level3score", level3score);
                PlayerPrefs.Save();
            }
            else
            {
            }
        }
        else if (Application.loadedLevelName == "Level 4")
        {
            if (score > PlayerPrefs.GetInt("level4score"))
            {
                level4score = score;
                PlayerPrefs.SetInt("level4score", level4score);
                PlayerPrefs.Save();
            }
            else
            {
            }
        }
        else if (Application.loadedLevelName == "Level 5")
        {
            if (score > PlayerPrefs.GetInt("level5score"))
            {
                level5score = score;
                PlayerPrefs.SetInt("level5score", level5score);
                PlayerPrefs.Save();
            }
            else
            {
            }
        }
        else if (Application.loadedLevelName == "Level 6")
        {
            if (score > PlayerPrefs.GetInt("level6score"))
            {
                level6score = score;
                PlayerPrefs.SetInt("level6score", level6score);
                PlayerPrefs.Save();
            }
            else
            {
            }
        }
        else if (Application.loadedLevelName == "Level 7")
        {
            if (score > PlayerPrefs.GetInt("level7score"))
            {
                level7score = score;
                PlayerPrefs.SetInt("level7score", level7score);
                PlayerPrefs.Save();
            }
            else
            {
            }
        }
        else if (Application.loadedLevelName == "Level 8")
        {
            if (score > PlayerPrefs.GetInt("level8score"))
            {
                level8score = score;
                PlayerPrefs.SetInt("level8score", level8score);
                PlayerPrefs.Save();
            }
            else
            {
            }
        }
        else if (Application.loadedLevelName == "Level 9")
        {
            if (score > PlayerPrefs.GetInt("level9score"))
            {
                level9score = score;
                PlayerPrefs.SetInt("level9score", level9score);
                PlayerPrefs.Save();
            }
            else
            {
            }
        }
        else if (Application.loadedLevelName == "Level 10")
        {
            if (score > PlayerPrefs.GetInt("level10score"))
            {
                level10score = score;
                PlayerPrefs.SetInt("level10score", level10score);
                PlayerPrefs.Save();
            }
            else
            {
            }
        }
        else if (Application.loadedLevelName == "Level 11")
        {
            if (score > PlayerPrefs.GetInt("level11score"))
            {
                level11score = score;
                PlayerPrefs.SetInt("level11score", level11score);
                PlayerPrefs.Save();
            }
            else
            {
            }
        }
        else if (Application.loadedLevelName == "Level 12")
        {
            if (score > PlayerPrefs.GetInt("level12score"))
            {
                level12score = score;
                PlayerPrefs.SetInt("level12score", level12score);
                PlayerPrefs.Save();
            }
            else
            {
            }
        }
        else if (Application.loadedLevelName == "Level 13")
        {
            if (score > PlayerPrefs.GetInt("level13score"))
            {
                level13score = score;
                PlayerPrefs.SetInt("level13score", level13score);
                PlayerPrefs.Save();
            }
            else
            {
            }
        }
        else if (Application.loadedLevelName == "Level 14")
        {
            if (score > PlayerPrefs.GetInt("level14score"))
            {
                level14score = score;
                PlayerPrefs.SetInt("level14score", level14score);
                PlayerPrefs.Save();
            }
            else
            {
            }
        }
        else if (Application.loadedLevelName == "Level 15")
        {
            if (score > PlayerPrefs.GetInt("level15score"))
            {
                level15score = score;
                PlayerPrefs.SetInt("level15score", level15score);
                PlayerPrefs.Save();
            }
            else
            {
            }
        }
        else
        {
        }
        // Adds the fifteen stored level bests. The "bestScore" key keeps the highest such total,
        // and the HUD shows that value as the best.
        totalscore = PlayerPrefs.GetInt("level1score") + PlayerPrefs.GetInt("level2score") + PlayerPrefs.GetInt("level3score") + PlayerPrefs.GetInt("level4score") + PlayerPrefs.GetInt("level5score") + PlayerPrefs.GetInt("level6score") + PlayerPrefs.GetInt("level7score") + PlayerPrefs.GetInt("level8score") + PlayerPrefs.GetInt("level9score") + PlayerPrefs.GetInt("level10score") + PlayerPrefs.GetInt("level11score") + PlayerPrefs.GetInt("level12score") + PlayerPrefs.GetInt("level13score") + PlayerPrefs.GetInt("level14score") + PlayerPrefs.GetInt("level15score");
        if (totalscore > PlayerPrefs.GetInt("bestScore"))
        {
            bestScore = totalscore;
            PlayerPrefs.SetInt("bestScore", bestScore);
            PlayerPrefs.Save();
        }


        //Level Score Vise Ends !
    }

    //LevelClear Starts Here !

    void Levelclear()
    {
        // Each time LevelSelection is loaded, levels 1, 6 and 11 are unlocked, which start three
        // chains. Each chain unlocks the next level on completion and stops at level 5, 10 or 15,
        // which unlock nothing.
        if (Application.loadedLevelName == "LevelSelection")
        {
            PlayerPrefs.SetInt("level1", 1);
            PlayerPrefs.Save();
            PlayerPrefs.SetInt("level6", 1);
            PlayerPrefs.Save();
            PlayerPrefs.SetInt("level11", 1);
            PlayerPrefs.Save();
        }
        // While mission_bool is set, the next level's key is written and saved on every frame, and
        // another delay call is scheduled each time. Repeating the write leaves the stored value
        // unchanged.
        if (Application.loadedLevelName == "Level 1")
        {
            if (trigger.mission_bool)
            {
                PlayerPrefs.SetInt("level2", 1);
                PlayerPrefs.Save();
                Invoke("delay", 1f);
            }

        }
        if (Application.loadedLevelName == "Level 2")
        {
            if (trigger.mission_bool)
            {
                PlayerPrefs.SetInt("level3", 1);
                PlayerPrefs.Save();
                Invoke("delay", 1f);
            }

        }
        if (Application.loadedLevelName == "Level 3")
        {
            if (trigger.mission_bool)
            {
                PlayerPrefs.SetInt("level4", 1);
                PlayerPrefs.Save();
                Invoke("delay", 1f);
            }

        }
        if (Application.loadedLevelName == "Level 4")
        {
            if (trigger.mission_bool)
            {

                PlayerPrefs.SetInt("level5", 1);
                PlayerPrefs.Save();
                Invoke("delay", 1f);
            }

        }
        if (Application.loadedLevelName == "Level 6")
        {
            if (trigger.mission_bool)
            {
                PlayerPrefs.SetInt("level7", 1);
                PlayerPrefs.Save();
                Invoke("delay", 1f);
            }
        }
        if (Application.loadedLevelName == "Level 7")
        {
            if (trigger.mission_bool)
            {
                PlayerPrefs.SetInt("level8", 1);
                PlayerPrefs.Save();
                Invoke("delay", 1f);
            }

        }
        if (Application.loadedLevelName == "Level 8")
        {
            if (trigger.mission_bool)
            {
                PlayerPrefs.SetInt("level9", 1);
                PlayerPrefs.Save();
                Invoke("delay", 1f);
            }

        }
        if (Application.loadedLevelName == "Level 9")
        {
            if (trigger.mission_bool)
            {
                PlayerPrefs.SetInt("level10", 1);
                PlayerPrefs.Save();
                Invoke("delay", 1f);
            }

        }
        if (Application.loadedLevelName == "Level 11")
        {
            if (trigger.mission_bool)
            {
                PlayerPrefs.SetInt("level12", 1);
                PlayerPrefs.Save();
                Invoke("delay", 1f);
            }
        }

        if (Application.loadedLevelName == "Level 12")
        {
            if (trigger.mission_bool)
            {
                PlayerPrefs.SetInt("level13", 1);
                PlayerPrefs.Save();
                Invoke("delay", 1f);
            }

        }
        if (Application.loadedLevelName == "Level 13")
        {
            if (trigger.mission_bool)
            {
                PlayerPrefs.SetInt("level14", 1);
                PlayerPrefs.Save();
                Invoke("delay", 1f);
            }

        }
        if (Application.loadedLevelName == "Level 14")
        {
            if (trigger.mission_bool)
            {
                PlayerPrefs.SetInt("level15", 1);
                PlayerPrefs.Save();
                Invoke("delay", 1f);
            }

        }
    }


    // LevelClear Ends Here !
    // Fuel Starts Here !
    void Fueldelay()
    {
        // Called every 0.5 seconds by InvokeRepeating while fuel is low, re-showing the warning
        // object.
        fuelLess.SetActive(true);
    }
    /// <summary>
    /// Each held pedal or flip button burns 2 units per second; for example, holding accelerate and
    /// a flip button together burns 4 per second. A full tank lasts 50 seconds with one button
    /// held. Fuel only burns on Stationary touches, so a moving finger costs nothing.
    /// </summary>
    void Fuel()
    {
        float fuelBurnRate = 2;

        bool fuelPicked = false;
        bool bigFuelPicked = false;

        foreach (Touch t in Input.touches)
        {
            if (t.phase == TouchPhase.Stationary && BtnAcc.HitTest(t.position))
            {
                FuelPoints = Mathf.Clamp(FuelPoints - Time.deltaTime * fuelBurnRate, 0, 100);
            }
            if (t.phase == TouchPhase.Stationary && BtnBreak.HitTest(t.position))
            {
                FuelPoints = Mathf.Clamp(FuelPoints - Time.deltaTime * fuelBurnRate, 0, 100);
            }
            if (t.phase == TouchPhase.Stationary && frontFlip.HitTest(t.position))
            {
                FuelPoints = Mathf.Clamp(FuelPoints - Time.deltaTime * fuelBurnRate, 0, 100);
            }
            if (t.phase == TouchPhase.Stationary && backFlip.HitTest(t.position))
            {
                FuelPoints = Mathf.Clamp(FuelPoints - Time.deltaTime * fuelBurnRate, 0, 100);
            }
        }
        if (trigger.fuel_bool == true)
        {
            // A small pickup adds 20 on top of the current fuel, up to the full 100.
            FuelPoints = Mathf.Clamp(FuelPoints + FuelRefilRate, 0, 100);
            fuelPicked = true;
        }
        else
        {
        }
        // A big pickup fills the tank to 100 whatever the current level is.
        if (trigger.big_fuel_bool == true)
        {
            FuelPoints = 100;
            bigFuelPicked = true;
        }
        else
        {
        }
        // The warning band is above 0 and at most 5. The IsInvoking guard schedules the repeating
        // call only once. Outside the band the call is cancelled and the warning hidden, which
        // also happens at exactly 0.
        if (FuelPoints <= 5 && FuelPoints != 0)
        {
            if (!IsInvoking("Fueldelay"))
            {
                InvokeRepeating("Fueldelay", 0.5f, 0.5f);
            }
        }
        else
        {
            CancelInvoke("Fueldelay");
            fuelLess.SetActive(false);
        }

        // The clamp floors fuel at 0, so an empty tank reaches this exact value and ends the run.
        if (FuelPoints == 0)
        {
            gameover = true;
        }
        else
        {

        }
        // If both pickups arrive in the same frame, only fuel_bool is cleared here. big_fuel_bool
        // stays set, so the next frame fills the tank again and then clears it.
        if (fuelPicked == true)
        {
            trigger.fuel_bool = false;
        }
        else if (bigFuelPicked == true)
        {
            trigger.big_fuel_bool = false;
        }
        else
        {

        }
    }

    //Fuel ends here !
    // FlipSystem starts here !

    void Flip()
    {
        // Compares this object's up axis with world up: a dot product below 0 means upside down,
        // and above 0 means upright. A flip counts on the return upright, in either rolling
        // direction. Exactly sideways (dot 0) changes nothing.
        if (!facing)
        {
            if (Vector3.Dot(Vector3.up, transform.up) < 0)
            {
                facing = true;
            }
        }
        else
        {
            if (Vector3.Dot(Vector3.up, transform.up) > 0)
            {
                facing = false;
                flips_count += 1;
            }
        }
    }

    //FlipSystem ends here !

    void delay_for_Nos()
    {
        // Runs 0.5 seconds after each frame that saw nos_add. FixedUpdate sets it again on each
        // physics step while the button stays held.
        nos_add = false;

    }
    /// <summary>
    /// A nitro pickup refills the charge and clears its flag. The boost state then changes only
    /// when nos_add differs from NitroBoost.
    /// </summary>
    void Nitro()
    {
        #region Nos_Collision
        if (trigger.nitro_bool == true)
        {
            NosPoints = MaxNosPoints;
            trigger.nitro_bool = false;
        }
        else
        {

        }
        #endregion
        #region Nos_functionality
        // One call is scheduled on every frame that nos_add is true, so several can be pending at
        // once.
        if (nos_add)
        {
            Invoke("delay_for_Nos", 0.5f);
        }
        else
        {
        }
        // On the rising edge it plays the nitro clip once and restarts the AudioSource clip. On
        // the falling edge it stops that same AudioSource, whose pitch EngineSound sets.
        if (nos_add && !NitroBoost)
        {
            GetComponent<AudioSource>().PlayOneShot(NitroSound);
            GetComponent<AudioSource>().Play();
            NitroBoost = true;
        }
        else if (!nos_add && NitroBoost)
        {

            NitroBoost = false;
            GetComponent<AudioSource>().Stop();
        }

        // While boosting with charge, the flames show and the force is enabled. The charge drops
        // by nosUseRate per second, so a full 20 at 5 per second lasts 4 seconds.
        if (NitroBoost == false)
        {
            lnitro.GetComponent<Renderer>().enabled = false;
            rnitro.GetComponent<Renderer>().enabled = false;
            applyForce = false;
        }
        else if (NitroBoost == true && NosPoints > 0f)
        {
            lnitro.GetComponent<Renderer>().enabled = true;
            rnitro.GetComponent<Renderer>().enabled = true;

            applyForce = true;
            NosPoints = Mathf.Clamp(NosPoints - nosUseRate * Time.deltaTime, 0, MaxNosPoints);
        }

        #endregion

    }
    /// <summary>
    /// OnGUI can run more than once per frame, once for each GUI event, so every panel check and
    /// Time.timeScale write here repeats on each event. The background boxes are drawn first so
    /// that the bars and panels drawn later appear on top.
    /// </summary>
    void OnGUI()
    {
        //Fixed GUI Element
        GUI.skin = guiSkin;
        GUI.depth = 0;
        GUI.Box(new Rect(Screen.width * 0.04f, Screen.height * 0.04f, 350, 40), string.Empty, guiSkin.customStyles[2]);
        // The fill width is FuelPoints * 3.5 pixels, so 50 fuel draws 175 of the 350-pixel frame.
        GUI.Box(new Rect(Screen.width * 0.04f, Screen.height * 0.045f, FuelPoints * 3.5f, 37), string.Empty, guiSkin.customStyles[3]);
        GUI.Box(new Rect(Screen.width * 0.01f, Screen.height * 0.01f, 70, 70), string.Empty, guiSkin.customStyles[1]);
        //Fixed GUI Element Ends!

        if (trigger.mission_bool)
        {
            // Mission-complete panel: it covers the screen and offers next, retry and home
            // buttons, each of which restores normal time before loading.
            isPause_mc = true;
            GUI.Box(new Rect(Screen.width * 0f, Screen.height * 0f, Screen.width * 1f, Screen.height * 1f), string.Empty, guiSkin.customStyles[4]);
            // No next button is offered on Level 15.
            if (Application.loadedLevelName != "Level 15")
            {
                if (GUI.Button(new Rect(Screen.width * 0.44f, Screen.height * 0.4f, Screen.width * 0.25f, Screen.height * 0.18f), string.Empty, guiSkin.customStyles[5]))
                {

                    Time.timeScale = 1;
                    isPause_mc = false;
                    isPause = false;
                    // The next level is the next scene index in the build order, so the level
                    // scenes must be listed in sequence.
                    Application.LoadLevel(Application.loadedLevel + 1);
                    if (PlayerPrefs.GetString("Sound Status") == "True")
                    {
                        AudioSource.PlayClipAtPoint(buttonClick, musicOb.transform.position);
                    }
                }
            }
            if (GUI.Button(new Rect(Screen.width * 0.3f, Screen.height * 0.62f, Screen.width * 0.25f, Screen.height * 0.18f), string.Empty, guiSkin.customStyles[6]))
            {
                Time.timeScale = 1;
                isPause_mc = false;
                isPause = false;
                Application.LoadLevel(Application.loadedLevel);
                if (PlayerPrefs.GetString("Sound Status") == "True")
                {
                    AudioSource.PlayClipAtPoint(buttonClick, musicOb.transform.position);
                }
            }
            if (GUI.Button(new Rect(Screen.width * 0.6f, Screen.height * 0.62f, Screen.width * 0.25f, Screen.height * 0.18f), string.Empty, guiSkin.customStyles[7]))
            {
                Time.timeScale = 1;
                isPause_mc = false;
                isPause = false;
                // Index 0 is the first scene in the build order.
                Application.LoadLevel(0);
                if (PlayerPrefs.GetString("Sound Status") == "True")
                {
                    AudioSource.PlayClipAtPoint(buttonClick, musicOb.transform.position);
                }
            }
            // Time is frozen again on every GUI event while the panel stays up. Each button clears
            // isPause_mc and sets it back to 1 before loading a scene.
            if (isPause_mc)
            {
                Time.timeScale = 0;
            }
        }

        // The pause button is drawn only while no mission panel is up. Both sides of its square
        // are taken from the screen width.
        if ((!trigger.mission_bool) && (GUI.Button(new Rect(Screen.width * 0.92f, Screen.height * 0.02f, Screen.width * 0.05f, Screen.width * 0.05f), string.Empty, guiSkin.customStyles[8])))
        {
            isPause = true;
            Time.timeScale = 0;
            if (PlayerPrefs.GetString("Sound Status") == "True")
            {
                AudioSource.PlayClipAtPoint(buttonClick, musicOb.transform.position);
            }
        }
        // The text size follows the screen width; for example, a 1280-pixel-wide screen gives size
        // 32.
        guiSkin.customStyles[11].fontSize = Screen.width / 40;
        // Coins, score and the stored best are shown only while not paused, with fuel left, and
        // with no mission panel.
        if ((!isPause) && (FuelPoints > 0) && (!(trigger.mission_bool)))
        {
            GUI.Box(new Rect(Screen.width * 0f, Screen.height * 0.13f, Screen.width * 0.15f, Screen.height * 0.09f), string.Empty, guiSkin.customStyles[9]);
            GUI.Box(new Rect(Screen.width * 0f, Screen.height * 0.23f, Screen.width * 0.15f, Screen.height * 0.09f), string.Empty, guiSkin.customStyles[10]);
            GUI.Box(new Rect(Screen.width * 0f, Screen.height * 0.33f, Screen.width * 0.15f, Screen.height * 0.09f), string.Empty, guiSkin.customStyles[11]);
            GUI.Label(new Rect(Screen.width * 0.09f, Screen.height * 0.16f, Screen.width * 0.8f, Screen.height * 0.8f), string.Empty + coin_counter, guiSkin.customStyles[0]);
            GUI.Label(new Rect(Screen.width * 0.09f, Screen.height * 0.26f, Screen.width * 0.8f, Screen.height * 0.8f), string.Empty + score, guiSkin.customStyles[0]);
            GUI.Label(new Rect(Screen.width * 0.09f, Screen.height * 0.36f, Screen.width * 0.8f, Screen.height * 0.8f), string.Empty + PlayerPrefs.GetInt("bestScore"), guiSkin.customStyles[0]);
        }

        GUI.Box(new Rect(Screen.width * 0.92f, Screen.height * 0.65f, 80, 50), string.Empty, guiSkin.customStyles[12]);
        GUI.Box(new Rect(Screen.width * 0.93f, Screen.height * 0.15f, 50, 300), string.Empty, guiSkin.customStyles[13]);
        // The charge bar grows downward from the top of its 300-pixel frame at 15 pixels per
        // point.
        GUI.Box(new Rect(Screen.width * 0.93f, Screen.height * 0.15f, 50, NosPoints * 15), string.Empty, guiSkin.customStyles[14]);

        // Pause panel: resume only clears the pause and restores time, while retry and home also
        // load a scene.
        if (isPause)
        {
            isPause_mc = true;
            GUI.Box(new Rect(Screen.width * 0f, Screen.height * 0f, Screen.width * 1f, Screen.height * 1f), string.Empty, guiSkin.customStyles[15]);
            if (GUI.Button(new Rect(Screen.width * 0.4f, Screen.height * 0.4f, Screen.width * 0.25f, Screen.height * 0.18f), string.Empty, guiSkin.customStyles[16]))
            {
                isPause_mc = false;
                isPause = false;
                Time.timeScale = 1;
                if (PlayerPrefs.GetString("Sound Status") == "True")
                {
                    AudioSource.PlayClipAtPoint(buttonClick, musicOb.transform.position);
                }
            }

            if (GUI.Button(new Rect(Screen.width * 0.3f, Screen.height * 0.68f, Screen.width * 0.25f, Screen.height * 0.18f), string.Empty, guiSkin.customStyles[17]))
            {
                isPause_mc = false;
                Time.timeScale = 1;
                isPause = false;
                Application.LoadLevel(Application.loadedLevel);
                if (PlayerPrefs.GetString("Sound Status") == "True")
                {
                    AudioSource.PlayClipAtPoint(buttonClick, musicOb.transform.position);
                }
            }
            if (GUI.Button(new Rect(Screen.width * 0.6f, Screen.height * 0.68f, Screen.width * 0.25f, Screen.height * 0.18f), string.Empty, guiSkin.customStyles[18]))
            {
                isPause_mc = false;
                Time.timeScale = 1;
                isPause = false;
                Application.LoadLevel(0);
                if (PlayerPrefs.GetString("Sound Status") == "True")
                {
                    AudioSource.PlayClipAtPoint(buttonClick, musicOb.transform.position);
                }
            }
        }
        // Game-over panel with retry and home. Time is held at 0 on every GUI event until one of
        // them clears isPause_mc.
        if (gameover)
        {
            isPause_mc = true;
            GUI.Box(new Rect(Screen.width * 0f, Screen.height * 0f, Screen.width * 1f, Screen.height * 1f), string.Empty, guiSkin.customStyles[19]);
            if (GUI.Button(new Rect(Screen.width * 0.44f, Screen.height * 0.37f, Screen.width * 0.25f, Screen.height * 0.18f), string.Empty, guiSkin.customStyles[17]))
            {
                Time.timeScale = 1;
                isPause_mc = false;
                isPause = false;
                Application.LoadLevel(Application.loadedLevel);
                if (PlayerPrefs.GetString("Sound Status") == "True")
                {
                    AudioSource.PlayClipAtPoint(buttonClick, musicOb.transform.position);
                }
            }
            if (GUI.Button(new Rect(Screen.width * 0.44f, Screen.height * 0.6f, Screen.width * 0.25f, Screen.height * 0.18f), string.Empty, guiSkin.customStyles[18]))
            {
                Time.timeScale = 1;
                isPause_mc = false;
                isPause = false;
                Application.LoadLevel(0);
                if (PlayerPrefs.GetString("Sound Status") == "True")
                {
                    AudioSource.PlayClipAtPoint(buttonClick, musicOb.transform.position);
                }
            }
            if (isPause_mc)
            {
                Time.timeScale = 0;
            }
        }
    }
}
