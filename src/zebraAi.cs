using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Networking;
/// <summary>
/// Same flow as sheepAi, with a flee and sound range of 70, flee speed 20, 7 s waits and a galop
/// clip.
/// </summary>
public class zebraAi : MonoBehaviour
{

    //These points are outside the fence
    public GameObject[] outsidePoints;

    //These points are inside the fence
    public GameObject[] insidePoints;

    //actual point transform objects inside the fence
    public Transform[] points;

    //actual point transform objects outside the fence
    public Transform[] dot;

    //used only to render points that are seen in scene with parent called "points
    public Transform[] position;

    [SerializeField]
    //determines if it is possible to catch it
    public bool canCatch = false;

    public GameObject stars;

    //determines if sheep was catched
    public bool isDestroyed = false;

    //refers to GameObject lionname which has the component lion that "eats" the lionkilled stars prefab
    public GameObject lionref;

    //refers to GameObject lionname which has the component lion that "eats" the lionkilled stars prefab
    public GameObject lionscript;

    //This variable is responsible for determining if the player wants to catch sheep
    public RCCUIController catchUI;

    //The RCCCarController that controls the player vehicle
    public RCCCarControllerV2 car;

    //Script that allows the sheep to be rendered on MiniMap
    public bl_MiniMapItem mapPoint;

    //Script can tell if catching happens
    private catchbtn cc;

    //Used for the inside of the fence points
    private int destPoint;

    //For random scripts like the amounts of time the sheep will stay idle
    public int random2;

    //Used for outside points
    private int RundestPoint;

    // This refers to the agent's nav mesh
    private NavMeshAgent navMesh;

    //You are restricted to using one target so this variabel is meant to contain the value that allows you to choose between the 3  different raptors
    public GameObject target;

    //Counter for inside points
    private int counterInsidePoints;

    //Counter for outside points
    private int counterOutsidePoints;

    //The sheep starts walking
    public bool startWalk;

    //distance between zebra and player
    public float distance;

    //refers to player prefab
    public GameObject player;

    //For determining if you are far from player
    private bool oneTime;

    //For determining if you are going back inside the fence
    private bool afterAttack;

    //if the sheep has to go back inside fence
    private bool outsidePointBool;

    //for determining if you are far from player opposite of oneTime
    public bool oneTime2;

    //Checks if the sheep has to move inside the fence
    public bool moveInside;

    //Distance that the sheep has to be to attack
    public float woofCon;

    //Number of sheeps inside the fence
    [HideInInspector]
    private int numberOfSheeps = 0;

    //Counter 1
    private int counter = 0;

    //The sheep runs outside the fence, This variable is part of GameObject prefab sheeprun which is the target that the sheep runs to
    public GameObject runSheep;

    //Reference for segment following sheep
    private Animation anim;

    //Lets CheckDistance stop the zebra walking
    public bool dropSheep;

    //Checks if sheep is running
    [HideInInspector]
    private bool runSheepbool = false;

    //Counter 2
    private int counter2 = 0;

    //Refers to sheep animal counter
    public counter aCount;

    //Refers to total animal counter
    public counter2 aCount2;

    // Determines how long the sheep idles before initiating walk animation
    public float timeLeft = 50.00f;

    //Determines the distance between the player and the sheep
    float runningRange = 50.0f;

    //Not in use
    float timecount = 2.0f;

    //delay before making sheep sound
    public float delay = 3.00f;

    //Determines when the catching trigger has initiated
    public float microdelay = 0.2f;



    void Awake()
    {
        // Objects named "Count" and "Count2" must exist in the scene, or a catch throws on the
        // null counters.
        aCount = GameObject.Find("Count").GetComponent("counter") as counter;
        aCount2 = GameObject.Find("Count2").GetComponent("counter2") as counter2;
    }

    void Start()
    {

        anim = GetComponent<Animation>();
        startWalk = true;

        navMesh = GetComponent<NavMeshAgent>();
        startWalk = true;
        //Lest the sheep start moving
        int randomWalk = UnityEngine.Random.Range(5, 10);
        oneTime = true;
        afterAttack = false;
        counter2 = 0;
        counter = 0;
        oneTime2 = false;
        dropSheep = true;
        numberOfSheeps = GameObject.FindGameObjectsWithTag("Sheep").Length;
        moveInside = true;
        outsidePointBool = false;
        //These variables are used as range values for the sheep so it can behave differently
        //sometimes it will idle like other sheeps
        woofCon = UnityEngine.Random.Range(0, 1000);

        // Sets the first inside destination; with an empty points array the agent gets no
        // destination.
        GotoNextPoint();
        // First sound plays 1 second after the player comes within 70; later sounds every 5
        // seconds.
        delay = 1.00f;




        //Finds that RCCUIController object for catching (Quite messy)

        if ((car.autoFindButtons) && (car.mobileController))
        {
            RCCMobileButtons mobileButtons = FindObjectOfType<RCCMobileButtons>();

            if (car._mobileControllerType != RCCCarControllerV2.MobileGUIType.NGUIController)
                catchUI = mobileButtons.catchButton.GetComponent<RCCUIController>();

        }

    }

    void RuntoNextPoint()
    {
        if (dot.Length == 0)
            return;

        navMesh.destination = dot[RundestPoint].position;
        // Index advances after use, so with 3 dots the targets go 0, 1, 2, 0.
        RundestPoint = (RundestPoint + 1) % dot.Length;
    }


    void GotoNextPoint()
    {
        if (points.Length == 0)
            return;

        navMesh.destination = points[destPoint].position;
        // With 4 points the targets go 0, 1, 2, 3, 0.
        destPoint = (destPoint + 1) % points.Length;


    }

    //This method is called when another sheep called and the sheep should run outside the fence
    public void RunOutSide()
    {
        int randomOut = UnityEngine.Random.Range(1, 4);
        // counterOutsidePoints can be 0 to 3 after RandomPoints, so outsidePoints needs at least
        // four entries.
        outsidePoints[counterOutsidePoints].transform.position = runSheep.transform.position;
        runSheepbool = true;
        navMesh.speed = 2;
    }

    //Depreceted Method, Destroys the sheep
    void DestroySheep()
    {
        Destroy(gameObject);
    }

    void Update()
    {

        // Starts at 0.2, so the icon is hidden on the frame microdelay falls into the range from
        // -0.1 to 0, about 0.2 s in.
        microdelay -= Time.deltaTime;

        //End cathing animation by turining off UI icon
        if (microdelay <= 0 && microdelay > -0.1)
        {
            GameObject.Find("catch").GetComponent<Image>().enabled = false;
        }


        //plays sound
        if (distance < 70)
        {
            // distance is set in LateUpdate, so this uses the previous frame's value.
            delay -= Time.deltaTime;

            if (delay < 0)
            {
                GetComponent<AudioSource>().Play();
                delay = 5.0f;
            }
        }

        //Crates building icon for UI
        if (distance <= 10 && canCatch == true)
        {

            // Flee range is 70 but catch range 10, so the icon shows only after the zebra has
            // stopped at a flee point near the car.
            GameObject.Find("catch").GetComponent<Image>().enabled = true;
            Debug.Log("destroy");

            // catchUI is assigned in Start only for auto-found mobile buttons; otherwise it must
            // be set in the inspector.
            if ((catchUI.input) > 0.1f || (Input.GetKeyDown("h")))
            {
                
                Debug.Log("get destroy");
                isDestroyed = true;

                //Removes mini map point
                gameObject.GetComponent<bl_MiniMapItem>().HideItem();

                GameObject.Find("catch").GetComponent<Image>().enabled = false;

                aCount.animalCount++;
                aCount2.animalCount2++;

                //Destroys sheep script instead of sheep prefab because the sound can still play
                Destroy(this);
                Destroy(lionref);
                // Still runs after Destroy(this) because destruction waits until the end of the
                // frame; stars must hold an ActiveDeactiveScript.
                stars.GetComponent<ActiveDeactiveScript>().activate();
            }
        }


        // Integer range excludes 4, giving 1 to 3, redrawn every frame.
        random2 = UnityEngine.Random.Range(1, 4);

        //If the sheep is not "running" which means normal walking state, when it is running run velocity and animation will be on
        if (runSheepbool == false)
        {
            if (startWalk == true)
            {
                //afterAttack refers to if the sheep should move inside the fence
                afterAttack = false;
                // First wait at a waypoint is 50 s from the field's initial value, later waits 7
                // s; while it flees, LateUpdate times the rest at the flee point instead.
                if (navMesh.remainingDistance < 1.0f && (!moveInside || distance >= 70))
                {

                    navMesh.autoBraking = true;
                    GetComponent<Animation>().Play("idleBreathe");
                    navMesh.speed = 0;
                    timeLeft -= Time.deltaTime;
                    if (timeLeft <= 0)
                    {
                        navMesh.autoBraking = false;
                        timeLeft = 7.0f;

                            GotoNextPoint();

                    }


                }
                else
                {
                    GetComponent<Animation>().Play("walk");
                }

            }
            else
                outsidePointBool = true;


            // Runs after the block above in the same frame, so its animation and speed win: 3 when
            // the player is farther than 5, 1 when close and woofCon is over 450.
            if (navMesh.remainingDistance > 1)
            {

                if (distance > 5)
                {
                    GetComponent<Animation>().Play("walk");
                    navMesh.speed = 3;
                }
                else if (woofCon > 450)
                {
                    GetComponent<Animation>().Play("walk");
                    navMesh.speed = 1;
                }
                else
                {
                }

                oneTime = true;
            }
            else
            {

                GetComponent<Animation>().Play("idleBreathe");
                if (outsidePointBool == true)
                {
                    outsidePointBool = false;
                }

                afterAttack = true;

                if (oneTime == true)
                {

                    // RandomPoints is scheduled once per arrival; oneTime is re-armed only when
                    // the agent is moving again.
                    Invoke("RandomPoints", 3.0f);
                    oneTime = false;
                }
            }
        }
        //If the sheep is running then these are the actions it will take
        else if (runSheepbool == true)
        {

            Animation animationState = GetComponent<Animation>();
            GetComponent<Animation>().Play("galop");


            // Keeps the galop clip at normal playback speed, unlike the sheep's doubled run clip.
            foreach (AnimationState state in animationState)
            {
                if (state.name == "galop")
                {
                    state.speed = 1;

                }
            }


        }
    }

    void LateUpdate()
    {
        //Restrict pig to attacks
        if (woofCon > 450 && distance < 5)
        {
            woofCon = 1;
        }

        // Refreshed after Update, so Update always sees the value from one frame earlier.
        distance = Vector3.Distance(gameObject.transform.position, player.transform.position);


        if (moveInside == true)
        {
            // dot must be non-empty here, since this indexes it without the guard RuntoNextPoint
            // has.
            if (distance < 70)
            {
                runSheepbool = true;
                navMesh.speed = 20;
                canCatch = false;
                Debug.Log("should play run anim");
                navMesh.destination = dot[RundestPoint].position;
                // Within 2 of the flee point it stops and is catchable until timeLeft runs out,
                // then moves to the next outside point.
                if (navMesh.remainingDistance < 2.0f)
                {
                    navMesh.autoBraking = true;
                    canCatch = true;
                    runSheepbool = false;
                    GetComponent<Animation>().Stop("galop");
                    GetComponent<Animation>().Play("idleBreathe");
                    navMesh.speed = 0;
                    Debug.Log("stop running");
                    timeLeft -= Time.deltaTime;
                    if (timeLeft <= 0)
                    {
                        Debug.Log("count down begains");
                        navMesh.autoBraking = false;
                        canCatch = false;
                        timeLeft = 7.0f;

                            RuntoNextPoint();
                    }




                }


            }
            else
            {
                runSheepbool = false;
                // destPoint is already one past the last destination GotoNextPoint set, so this
                // heads to the following inside point.
                navMesh.destination = points[destPoint].position;

            }


            // Integer draw of 0 to 999, so about 45 percent of zebras take this branch every
            // frame.
            if (woofCon < 450)
            {
                startWalk = true;
                afterAttack = true;

            }
            else if (oneTime2 == true)
            {

                Invoke("CheckDistance", 4.0f);
                oneTime2 = false;
            }

        }

    }

    void CheckDistance()
    {
        Debug.Log("Checking Distance");
        if (dropSheep)
        {
            startWalk = false;
            oneTime2 = true;
        }
    }


    //Generates a random number to determine number of animal
    void RandomPoints()
    {
        // Integer range excludes 4, giving 0 to 3.
        counterOutsidePoints = UnityEngine.Random.Range(0, 4);
        counterOutsidePoints = UnityEngine.Random.Range(0, 4);
    }





}
