/*
 * Turns two players' key presses into lane choices and projectile launches. Each frame Update runs
 * all six lane-select methods, then all six spawn methods. These share per-player state: three
 * lane flags, the lane and choice-point objects looked up by scene path, and a shot counter.
 * Picking a lane resets that player's counter to 0 and switches which indicator object is shown.
 * Each spawn key raises the counter, places a spawn transform in the chosen lane and clones a
 * tagged projectile, so a player gets at most two shots per lane pick. The theme music starts only
 * after Playing is called.
 */
using UnityEngine;

public class GamePlayController : MonoBehaviour {

    /// <summary>
    /// Lane indicators: lane 1 shows the a object, lane 2 the b object and lane 3 the c object,
    /// with the other two hidden.
    /// </summary>
    public GameObject P1a, P2a, P1b, P2b, P1c, P2c;

    public float speed;
    
    public bool Lane01, Lane02, Lane03;

    /// <summary>
    /// Gates the theme music in Update; only Playing sets it, and nothing here clears it.
    /// </summary>
    bool Play = false;

    // P1 Choices
    private int P1ChoiceNum;
    /// <summary>
    /// At most one of these is true after a lane key. All start false, which blocks every P1 spawn
    /// until Q, W or E is pressed.
    /// </summary>
    public bool P1Lane01 = false;
    public bool P1Lane02 = false;
    public bool P1Lane03 = false;

    // P2 Choices
    private int P2ChoiceNum;
    public bool P2Lane01 = false;
    public bool P2Lane02 = false;
    public bool P2Lane03 = false;

    // Audio 
    public AudioSource MainTheme;

    // P1 Links
    public GameObject LaneP1;
    /// <summary>
    /// Choice points are found again on each lane change; their z positions decide where the first
    /// and second shot start.
    /// </summary>
    public GameObject P1Choice01;
    public GameObject P1Choice02;

    // P2 Links
    public GameObject LaneP2;
    public GameObject P2Choice01;
    public GameObject P2Choice02;

    // ProjectileSpawn
    public Rigidbody CubeRig, CubeRig2, SphereRig, SphereRig2, PyramidRig, PyramidRig2;

    // Cube Projectile Translations
    public Transform CubeTrans, CubeTransOpp;

    // Sphere Projectile Translations
    public Transform SphereTrans, SphereTransOpp;

    // Pyramid Projectile Translations
    public Transform PyramidTrans, PyramidTransOpp;
    
    /// <summary>
    /// Once this is set, Update restarts the theme whenever it stops playing.
    /// </summary>
    public void Playing()
    {
        Play = true;
    }

    // Use this for initialization
    void Start () {

        // Replaces whatever value was set in the inspector.
        speed = 1000;

        // The theme must be an AudioSource on this same object; any inspector value is replaced.
        MainTheme = GetComponent<AudioSource>();

        // The middle-lane indicators start visible even though no lane flag is set yet.
        P1a.SetActive(false);
        P1b.SetActive(true);
        P1c.SetActive(false);

        P2a.SetActive(false);
        P2b.SetActive(true);
        P2c.SetActive(false);

    }
	
	// Update is called once per frame
	void Update () {

        if (Play && !MainTheme.isPlaying)
        {
            MainTheme.Play();
        }

        //Lane Select Keys
        ChangeToLane1();
        ChangeToLane2();
        ChangeToLane3();

        // P2's lane keys are keypad 4, 5 and 6. All lane methods run before any spawn method, so a
        // lane key and a spawn key pressed in the same frame fire into the new lane with the
        // counter already reset.
        P2ChangeToLane1();
        P2ChangeToLane2();
        P2ChangeToLane3();

        //Projectile Spawning Keys for P1
        SpawnP1Cube();
        SpawnP1Sphere();
        SpawnP1Pyramid();

        //Projectile Spawning Keys for P2
        SpawnP2Cube();
        SpawnP2Sphere();
        SpawnP2Pyramid();

    }

    //Lane Select Methods for P1
    void ChangeToLane1()
    {

        // Pressing the key of the lane already chosen does nothing, so it cannot reset the counter
        // to grant more shots.
        if (P1Lane01 != true)

        {
            if (Input.GetKeyDown(KeyCode.Q))
            {

                // GameObject.Find returns null when the path doesn't match the hierarchy, so these
                // names must match the scene.
                LaneP1 = GameObject.Find("PlayingField/Lane01");
                P1Choice01 = GameObject.Find("PlayerSides/P1_side/L1Choice1");
                P1Choice02 = GameObject.Find("PlayerSides/P1_side/L1Choice2");
                // Picking a new lane grants two fresh shots.
                P1ChoiceNum = 0;
                P1Lane01 = true;

                P1Lane02 = false;
                P1Lane03 = false;

                P1a.SetActive(true);
                P1b.SetActive(false);
                P1c.SetActive(false);

            }
        }

    }

    void ChangeToLane2()

    {

        // Same as lane 1, but for lane 2 on key W, showing the b indicator.
        if (P1Lane02 != true)

        {
            if (Input.GetKeyDown(KeyCode.W))
            {

                LaneP1 = GameObject.Find("PlayingField/Lane02");
                P1Choice01 = GameObject.Find("PlayerSides/P1_side/L2Choice1");
                P1Choice02 = GameObject.Find("PlayerSides/P1_side/L2Choice2");
                P1ChoiceNum = 0;
                P1Lane01 = false;
                P1Lane02 = true;
                P1Lane03 = false;

                P1a.SetActive(false);
                P1b.SetActive(true);
                P1c.SetActive(false);

            }
        }

    }

    void ChangeToLane3()

    {

        // Lane 3 on key E, showing the c indicator.
        if (P1Lane03 != true)

        {

            if (Input.GetKeyDown(KeyCode.E))
            {
                LaneP1 = GameObject.Find("PlayingField/Lane03");
                P1Choice01 = GameObject.Find("PlayerSides/P1_side/L3Choice1");
                P1Choice02 = GameObject.Find("PlayerSides/P1_side/L3Choice2");
                P1ChoiceNum = 0;
                P1Lane01 = false;
                P1Lane02 = false;
                P1Lane03 = true;

                P1a.SetActive(false);
                P1b.SetActive(false);
                P1c.SetActive(true);
            }

        }


    }

    // Lane Selection for P2

    void P2ChangeToLane1()
    {

        // P2 mirrors P1 with keypad 4, 5 and 6 and its own flags, counter and choice points.
        if (P2Lane01 != true)

        {
            if (Input.GetKeyDown(KeyCode.Keypad4))
            {

                LaneP2 = GameObject.Find("PlayingField/Lane01");
                // P2's choice points sit under P2_side and carry the _P2 suffix.
                P2Choice01 = GameObject.Find("PlayerSides/P2_side/L1Choice1_P2");
                P2Choice02 = GameObject.Find("PlayerSides/P2_side/L1Choice2_P2");
                P2ChoiceNum = 0;
                P2Lane01 = true;
                P2Lane02 = false;
                P2Lane03 = false;

                P2a.SetActive(true);
                P2b.SetActive(false);
                P2c.SetActive(false);



            }
        }

    }

    void P2ChangeToLane2()

    {

        if (P2Lane02 != true)

        {
            if (Input.GetKeyDown(KeyCode.Keypad5))
            {

                LaneP2 = GameObject.Find("PlayingField/Lane02");
                P2Choice01 = GameObject.Find("PlayerSides/P2_side/L2Choice1_P2");
                P2Choice02 = GameObject.Find("PlayerSides/P2_side/L2Choice2_P2");
                P2ChoiceNum = 0;
                P2Lane01 = false;
                P2Lane02 = true;
                P2Lane03 = false;

                P2a.SetActive(false);
                P2b.SetActive(true);
                P2c.SetActive(false);

            }
        }

    }

    void P2ChangeToLane3()

    {

        if (P2Lane03 != true)

        {
            if (Input.GetKeyDown(KeyCode.Keypad6))
            {
                LaneP2 = GameObject.Find("PlayingField/Lane03");
                P2Choice01 = GameObject.Find("PlayerSides/P2_side/L3Choice1_P2");
                P2Choice02 = GameObject.Find("PlayerSides/P2_side/L3Choice2_P2");
                P2ChoiceNum = 0;
                P2Lane01 = false;
                P2Lane02 = false;
                P2Lane03 = true;

                P2a.SetActive(false);
                P2b.SetActive(false);
                P2c.SetActive(true);
            }
        }

    }

    // Projectile Spawning Methods for P1

    void SpawnP1Cube()

    {

        // No lane picked yet means no shot.
        if (P1Lane01 || P1Lane02 || P1Lane03)
        {
            // Counter values 0 and 1 allow a shot; at 2 the lane is spent until another lane is
            // picked.
            if (P1ChoiceNum < 2)
            {
                if (Input.GetKeyDown(KeyCode.A))
                {

                    // The counter goes up before the branch, so the first shot uses choice point 1
                    // and the second uses choice point 2.
                    P1ChoiceNum++;

                    if (P1ChoiceNum == 1)

                    {


                        // The spawn point takes z from the choice point, x from the lane and a
                        // fixed height of 2: a choice at (4, 0.5, -12) in a lane at x = -6 gives
                        // (-6, 2, -12).
                        CubeTrans.position = P1Choice01.transform.position;
                        CubeTrans.position = new Vector3(LaneP1.transform.position.x, 2f, CubeTrans.position.z);

                    }


                    else if (P1ChoiceNum == 2)

                    {

                        CubeTrans.position = P1Choice02.transform.position;
                        CubeTrans.position = new Vector3(LaneP1.transform.position.x, 2f, CubeTrans.position.z);

                    }

                    Rigidbody clone;
                    // Instantiate on a Rigidbody prefab returns the clone's Rigidbody, placed at
                    // the spawn transform's position and rotation.
                    clone = Instantiate(CubeRig, CubeTrans.position, CubeTrans.rotation);
                    // Other scripts read this tag to tell owner and shape apart, for collisions,
                    // lane pushes and scoring.
                    clone.gameObject.tag = "P1Cube";

                }



            }

        }

    }

    void SpawnP1Sphere()

    {

        if (P1Lane01 || P1Lane02 || P1Lane03)
        {
            if (P1ChoiceNum < 2)
            {
                // Works like the cube on key S and shares P1's counter, so cube and sphere shots
                // together are capped at two.
                if (Input.GetKeyDown(KeyCode.S))
                {

                    P1ChoiceNum++;

                    if (P1ChoiceNum == 1)

                    {


                        SphereTrans.position = P1Choice01.transform.position;
                        SphereTrans.position = new Vector3(LaneP1.transform.position.x, 2f, SphereTrans.position.z);

                    }


                    else if (P1ChoiceNum == 2)

                    {

                        SphereTrans.position = P1Choice02.transform.position;
                        SphereTrans.position = new Vector3(LaneP1.transform.position.x, 2f, SphereTrans.position.z);

                    }

                    Rigidbody clone;
                    clone = Instantiate(SphereRig, SphereTrans.position, SphereTrans.rotation);
                    clone.gameObject.tag = "P1Sphere";

                }



            }

        }

    }

    void SpawnP1Pyramid()

    {

        if (P1Lane01 || P1Lane02 || P1Lane03)
        {
            if (P1ChoiceNum < 2)
            {
                // Key D fires the pyramid, which also draws on P1's shared counter.
                if (Input.GetKeyDown(KeyCode.D))
                {

                    P1ChoiceNum++;

                    if (P1ChoiceNum == 1)

                    {


                        PyramidTrans.position = P1Choice01.transform.position;
                        PyramidTrans.position = new Vector3(LaneP1.transform.position.x, 2f, PyramidTrans.position.z);

                    }


                    else if (P1ChoiceNum == 2)

                    {

                        PyramidTrans.position = P1Choice02.transform.position;
                        PyramidTrans.position = new Vector3(LaneP1.transform.position.x, 2f, PyramidTrans.position.z);

                    }

                    Rigidbody clone;
                    clone = Instantiate(PyramidRig, PyramidTrans.position, PyramidTrans.rotation);
                    clone.gameObject.tag = "P1Pyramid";

                }



            }

        }

    }

    //Projectile Spawning Methods for P2

    void SpawnP2Cube()

    {

        // P2 spawning mirrors P1 with keypad 1, 2 and 3, the Opp spawn transforms and the P2
        // prefabs.
        if (P2Lane01 || P2Lane02 || P2Lane03)
        {
            if (P2ChoiceNum < 2)
            {
                if (Input.GetKeyDown(KeyCode.Keypad1))
                {

                    P2ChoiceNum++;

                    if (P2ChoiceNum == 1)

                    {


                        CubeTransOpp.position = P2Choice01.transform.position;
                        // Uses the same placement rule as P1, with x taken from P2's lane.
                        CubeTransOpp.position = new Vector3(LaneP2.transform.position.x, 2f, CubeTransOpp.position.z);

                    }


                    else if (P2ChoiceNum == 2)

                    {

                        CubeTransOpp.position = P2Choice02.transform.position;
                        CubeTransOpp.position = new Vector3(LaneP2.transform.position.x, 2f, CubeTransOpp.position.z);

                    }

                    Rigidbody clone;
                    clone = Instantiate(CubeRig2, CubeTransOpp.position, CubeTransOpp.rotation);
                    // P2 tags let the goal on P1's side award P2 a point.
                    clone.gameObject.tag = "P2Cube";

                }



            }

        }

    }

    void SpawnP2Sphere()

    {

        if (P2Lane01 || P2Lane02 || P2Lane03)
        {
            if (P2ChoiceNum < 2)
            {
                if (Input.GetKeyDown(KeyCode.Keypad2))
                {

                    P2ChoiceNum++;

                    if (P2ChoiceNum == 1)

                    {


                        SphereTransOpp.position = P2Choice01.transform.position;
                        SphereTransOpp.position = new Vector3(LaneP2.transform.position.x, 2f, SphereTransOpp.position.z);

                    }


                    else if (P2ChoiceNum == 2)

                    {

                        SphereTransOpp.position = P2Choice02.transform.position;
                        SphereTransOpp.position = new Vector3(LaneP2.transform.position.x, 2f, SphereTransOpp.position.z);

                    }

                    Rigidbody clone;
                    clone = Instantiate(SphereRig2, SphereTransOpp.position, SphereTransOpp.rotation);
                    clone.gameObject.tag = "P2Sphere";
                }



            }

        }

    }

    void SpawnP2Pyramid()

    {

        if (P2Lane01 || P2Lane02 || P2Lane03)
        {
            if (P2ChoiceNum < 2)
            {
                // Keypad 3 fires the P2 pyramid, which is also limited by P2's shared counter.
                if (Input.GetKeyDown(KeyCode.Keypad3))
                {

                    P2ChoiceNum++;

                    if (P2ChoiceNum == 1)

                    {


                        PyramidTransOpp.position = P2Choice01.transform.position;
                        PyramidTransOpp.position = new Vector3(LaneP2.transform.position.x, 2f, PyramidTransOpp.position.z);

                    }


                    else if (P2ChoiceNum == 2)

                    {

                        PyramidTransOpp.position = P2Choice02.transform.position;
                        PyramidTransOpp.position = new Vector3(LaneP2.transform.position.x, 2f, PyramidTransOpp.position.z);

                    }

                    Rigidbody clone;
                    clone = Instantiate(PyramidRig2, PyramidTransOpp.position, PyramidTransOpp.rotation);
                    clone.gameObject.tag = "P2Pyramid";
                }



            }

        }

    }
}
