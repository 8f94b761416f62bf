/*
 * Moves a sheep with a NavMeshAgent between the patrol waypoints in points. While moveInside is
 * set and the player is within 20 units, it flees along the dot waypoints instead, and after
 * reaching a dot it can be caught with H. Update handles patrol pauses, animations and speeds,
 * while LateUpdate recomputes distance to the player, so Update always reads the previous frame's
 * distance, which is 0 on the first frame. SheepOunt changes startWalk, moveInside, oneTime2 and
 * dropSheep from outside, and its RunOutSide call switches the sheep into running mode.
 */
using UnityEngine.SceneManagement;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Unity adds a NavMeshAgent along with this component, so the GetComponent call in Start finds
/// one.
/// </summary>
[RequireComponent(typeof(NavMeshAgent))]
public class SheepAInew : MonoBehaviour
{
    public GameObject[] outsidePoints;
    public GameObject[] insidePoints;
    public Transform[] points;
    public Transform[] dot;
    public Transform[] position;
    [SerializeField]
    private bool canCatch;
    public bool isDestroyed;
    private int destPoint;
    public int random2;
    private int RundestPoint;
    private UnityEngine.NavMeshAgent navMesh;
    public GameObject target;
    private int counterInsidePoints;
    private int counterOutsidePoints;
    public bool startWalk;
    private float distance;
    public GameObject player;
    private bool oneTime;
    private bool afterAttack;
    private bool outsidePointBool;
    public bool oneTime2;
    public bool moveInside;
    public float woofCon;
    [HideInInspector]
    private int numberOfSheeps;
    private int counter;
    public GameObject runSheep;
    private Animation anim;
    public bool dropSheep;
    [HideInInspector]
    private bool runSheepbool;
    private int counter2;
    /// <summary>
    /// Seconds to rest at a reached waypoint. It is shared by the patrol pause in Update and the
    /// flee pause in LateUpdate, and both reset it to 5.
    /// </summary>
    public float timeLeft = 5.0f;
    private float runningRange = 50f;

    void Start()
    {
        anim = GetComponent<Animation>();
        startWalk = true;
        navMesh = GetComponent<UnityEngine.NavMeshAgent>();
        startWalk = true;
        int randomWalk = Random.Range(5, 10);
        oneTime = true;
        afterAttack = false;
        counter2 = 0;
        counter = 0;
        oneTime2 = false;
        dropSheep = true;
        
        numberOfSheeps = GameObject.FindGameObjectsWithTag("Sheep").Length;
        moveInside = true;
        outsidePointBool = false;
        // Targets points[0] and leaves destPoint at 1.
        GotoNextPoint();
        // With int arguments Random.Range excludes the upper bound, so woofCon is a whole number
        // from 0 to 999. The 450 threshold used below splits sheep into two behaviours.
        woofCon = Random.Range(0, 1000);
    }

    void RuntoNextPoint()
    {
        // With no dots the destination stays as it was.
        if (dot.Length == 0)
        {
            return;
        }
        navMesh.destination = dot[RundestPoint].position;
        // The index wraps, so with 3 dots the sheep visits 0, 1, 2 and then 0 again.
        RundestPoint = (RundestPoint + 1) % dot.Length;
    }

    void GotoNextPoint()
    {
        if (points.Length == 0)
        {
            return;
        }
        navMesh.destination = points[destPoint].position;
        // The index advances after the destination is set, so destPoint names the waypoint after
        // the current one. LateUpdate targets points[destPoint] whenever the player is beyond 20
        // units.
        destPoint = (destPoint + 1) % points.Length;
    }

    public void RunOutSide()
    {
        
        // counterOutsidePoints is 0 until RandomPoints picks a value from 0 to 3, so outsidePoints
        // needs four entries.
        int randomOut = Random.Range(1, 4);
        outsidePoints[counterOutsidePoints].transform.position = runSheep.transform.position;
        runSheepbool = true;
        navMesh.speed = 2;
    }

    void DestroySheep()
    {
        Destroy(this.gameObject);
    }
    void Update()
    {

        // canCatch becomes true only while resting at a dot after fleeing, so H catches the sheep
        // only then and only within 10 units.
        if (distance < 10 && canCatch)
        {
            Debug.Log("destroy");
            if (Input.GetKeyDown(KeyCode.H))
            {
                Debug.Log("get destroy");
                isDestroyed = true;
                Destroy(this.gameObject);
            }
        }
        

        random2 = Random.Range(1, 4);

        // runSheepbool is set while fleeing or after RunOutSide, and then only the run animation
        // is driven.
        if (!runSheepbool)
        {
            if (startWalk)
            {
                afterAttack = false;
                // Once the sheep reaches its waypoint, it idles for timeLeft seconds and then
                // heads for the next one. While it flees, LateUpdate times the rest at the dot.
                if (navMesh.remainingDistance < 1 && (!moveInside || distance >= 20))
                {
                    navMesh.autoBraking = true;
                    this.gameObject.GetComponent<Animation>().Play("idle1");
                    // A speed of zero holds the sheep still while timeLeft counts down.
                    navMesh.speed = 0;
                    Debug.Log("should stop");
                    timeLeft -= Time.deltaTime;


                    if (timeLeft <= 0)
                    {
                        Debug.Log("count down starts");
                        navMesh.autoBraking = false;
                        timeLeft = 5.0f;
                        GotoNextPoint();
                    }
                }
                
                else
                {
                    this.gameObject.GetComponent<Animation>().Play("walk");
                }
            }
            else
            {
                // Any frame with startWalk cleared sets outsidePointBool.
                outsidePointBool = true;
            }


            // This runs whether or not startWalk is set. Far from the player the sheep walks at
            // speed 3. Within 5 units, only a sheep with woofCon above 450 slows to 1, and
            // LateUpdate then lowers woofCon to 1 in the same frame, so this slow branch can run
            // at most once.
            if (navMesh.remainingDistance > 1)
            {
                if (distance > 5)
                {
                    this.gameObject.GetComponent<Animation>().Play("walk");
                    navMesh.speed = 3;
                    Debug.Log("is walking");
                }
                else
                {
                    if (woofCon > 450)
                    {
                        this.gameObject.GetComponent<Animation>().Play("walk");
                        navMesh.speed = 1;
                    }
                }
                // Re-arming oneTime while moving means RandomPoints is scheduled once per arrival
                // rather than every idle frame.
                oneTime = true;
            }
            else
            {
                this.gameObject.GetComponent<Animation>().Play("idle1");

                if (outsidePointBool == true)
                {
                    outsidePointBool = false;
                }

                afterAttack = true;
                if (oneTime == true)
                {
                    Invoke("RandomPoints", 3f);
                    oneTime = false;
                }
            }
        }

        else if (runSheepbool)
        {
            // Iterating an Animation yields its AnimationState entries, and the run clip is set to
            // double speed.
            Animation anim = this.gameObject.GetComponent<Animation>();
            this.gameObject.GetComponent<Animation>().Play("run");
            foreach (AnimationState state in anim) 
            {
                 if(state.name == "run")
                 {
                    state.speed = 2.0f;
                 }

            }
        }
    }

    void LateUpdate()
    {
        // This check runs before distance is refreshed, so it uses the previous frame's distance,
        // the same value Update just read.
        if (woofCon > 450 && distance < 5)
        {
            woofCon = 1;
        }

        // player must be assigned, since it is read every frame.
        distance = Vector3.Distance(this.gameObject.transform.position, player.transform.position);


        // moveInside is set in Start and cleared by SheepOunt.Wait. Once it is cleared, this
        // method only updates distance and woofCon.
        if (moveInside)
        {
            if (distance < 20)
            {
                // Within 20 units the flee dot is reassigned every frame, and catching stays off
                // until the sheep arrives.
                runSheepbool = true;
                navMesh.speed = 10;
                canCatch = false;
                Debug.Log("should play run anim");
                navMesh.destination = dot[RundestPoint].position;

                if (navMesh.remainingDistance < 1)
                {
                    navMesh.autoBraking = true;
                    // While resting at the dot the sheep can be caught, and the run animation
                    // gives way to idle.
                    canCatch = true;
                    runSheepbool = false;
                    this.gameObject.GetComponent<Animation>().Stop("run");
                    this.gameObject.GetComponent<Animation>().Play("idle1");
                    navMesh.speed = 0;
                    Debug.Log("stop running");
                    timeLeft -= Time.deltaTime;


                    if (timeLeft <= 0)
                    {
                        Debug.Log("count down begains");
                        navMesh.autoBraking = false;
                        canCatch = false;
                        timeLeft = 5.0f;
                        // After 5 seconds the catch window closes and the sheep moves on to the
                        // next dot.
                        RuntoNextPoint();
                    }
                }
            }

            else
            {
                // Beyond 20 units fleeing ends and the patrol destination is restored every frame.
                runSheepbool = false;
                navMesh.destination = points[destPoint].position;
            }

            

            // A woofCon below 450 keeps startWalk set every frame. Otherwise each time oneTime2 is
            // armed, CheckDistance is scheduled once, 4 seconds later.
            if (woofCon < 450)
            {
                startWalk = true;
                afterAttack = true;
            }
            else if (oneTime2 == true)
            {
                Invoke("CheckDistance", 4f);
                oneTime2 = false;
            }
        }
    }

    void CheckDistance()
    {
        Debug.Log("Checking Distance");
        if (dropSheep)
        {
            // While dropSheep is still set, patrol walking stops and oneTime2 is re-armed.
            // LateUpdate then schedules another check 4 seconds later, repeating until SheepOunt
            // clears dropSheep.
            startWalk = false;
            oneTime2 = true;
        }
    }

    void RandomPoints()
    {
        // The value falls from 0 to 3, since the int upper bound is excluded.
        counterOutsidePoints = Random.Range(0, 4);
        counterOutsidePoints = Random.Range(0, 4);
    }
}
