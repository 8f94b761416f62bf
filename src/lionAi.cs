/*
 * Moves a NavMeshAgent animal along the points patrol route, idling at each waypoint, and while
 * moveInside is set sends it at speed 30 to the dot flee points once the player is within 70
 * units. LateUpdate refreshes distance and the destination after Update, so Update's animation,
 * speed, sound and catch logic see last frame's distance. At a flee point the animal becomes
 * catchable; the catch control within 10 units raises both counters, hides the minimap marker,
 * activates stars and sets isDestroyed for instantiate to respawn. catchbtn reads distance and
 * canCatch for its own catch.
 */
using UnityEngine;

public class lionAi : MonoBehaviour {
	
	public GameObject[] outsidePoints;
	public GameObject[] insidePoints;
	/// <summary>
	/// Patrol route; GotoNextPoint steps through it and LateUpdate aims at points[destPoint] while
	/// the player is far.
	/// </summary>
	public Transform[] points;
	/// <summary>
	/// Flee points; indexed directly in LateUpdate, so at least one entry is required.
	/// </summary>
	public Transform[] dot;
	public Transform[] position;

	[SerializeField]
	public bool canCatch;
	public GameObject stars;
	/// <summary>
	/// Raised on catch; instantiate spawns a replacement and clears it.
	/// </summary>
	public bool isDestroyed;
	public GameObject lionref;
	public GameObject lionscript;
	public RCCUIController catchUI;
	public RCCCarControllerV2 car;
	public bl_MiniMapItem mapPoint;

	catchbtn cc;
	private int destPoint = 0;   
	public int random2; 
	private int RundestPoint = 0; 
	private UnityEngine.NavMeshAgent navMesh;
	public GameObject target;
	private int counterInsidePoints;
	private int  counterOutsidePoints;
	public bool startWalk;
	/// <summary>
	/// Set in LateUpdate, so Update and catchbtn see the most recent LateUpdate value.
	/// </summary>
	public float distance;
	public GameObject player;
	bool oneTime;
	bool afterAttack;

	/// <summary>
	/// Seconds to idle at a stop, 50 for the first and 7 after each reset; patrol and flee pauses
	/// draw on the same value.
	/// </summary>
	public float timeLeft = 50.0f; 


	bool outsidePointBool;
	public bool oneTime2;
	public bool moveInside;
	private float runningRange = 50f;
	/// <summary>
	/// Integer 0 to 999 from Start; over 450 slows the walk near the player, under 450 keeps
	/// startWalk on.
	/// </summary>
	public float woofCon;
	[HideInInspector]
	int numberOfSheeps;
	int counter;
	 public GameObject runSheep; 

   Animation anim; 


   private float timecount = 2;

   public bool dropSheep;

   [HideInInspector]
   bool runSheepbool;
 
  int counter2;
  public counter aCount;
  public counter2 aCount2;


  public float delay = 3f;
  /// <summary>
  /// Hides the catch image only while between -0.1 and 0, which a frame longer than 0.1 s can skip.
  /// </summary>
  public float microdelay = .2f;

	/// <summary>
	/// Scene objects named Count and Count2 must carry these components; catchbtn also increments
	/// them through this object.
	/// </summary>
	void Awake(){
		aCount = GameObject.Find("Count").GetComponent<counter>();
		aCount2 = GameObject.Find("Count2").GetComponent<counter2>();
	}

    void Start(){
    	anim = GetComponent<Animation>();
    	startWalk = true;
		navMesh = this.GetComponent<UnityEngine.NavMeshAgent> ();
    	startWalk = true;
    	int randomWalk = Random.Range(5,10);
    	oneTime = true;
    	afterAttack =  false;
    	counter2 = 0;
    	counter = 0;
    	oneTime2 = false;
    	dropSheep = true;
    	numberOfSheeps = GameObject.FindGameObjectsWithTag("Sheep").Length;
    	moveInside = true;
    	outsidePointBool = false;
    	woofCon = Random.Range(0,1000);
    	// Starts at points[0] and moves destPoint to 1.
    	GotoNextPoint ();	
    	delay = 1f;

		// Settup mobile car controller.
		if (car.autoFindButtons && car.mobileController) {
			// catchUI comes from the mobile catch button when the car auto-finds its buttons;
			// otherwise it must be set in the Inspector for Update's input check.
			RCCMobileButtons buttons = GameObject.FindObjectOfType<RCCMobileButtons>();
			if (car._mobileControllerType != RCCCarControllerV2.MobileGUIType.NGUIController) {
				catchUI = buttons.catchButton.GetComponent<RCCUIController>();
			}
		}
    }

    /// <summary>
    /// Wraps RundestPoint modulo dot.Length: with two flee points it alternates 0, 1, 0.
    /// </summary>
    void RuntoNextPoint () 
	{
		// Returns if no points have been set up
		if (dot.Length == 0)
			return;

		// Set the agent to go to the currently selected destination.
		navMesh.destination = dot[RundestPoint].position;

		// Choose the next point in the array as the destination,
		// cycling to the start if necessary.
		RundestPoint = (RundestPoint + 1) % dot.Length;
	}

	void GotoNextPoint () 
	{
		// Returns if no points have been set up
		if (points.Length == 0)
			return;

		// Set the agent to go to the currently selected destination.
		navMesh.destination = points[destPoint].position;

		// Choose the next point in the array as the destination,
		// cycling to the start if necessary.
		destPoint = (destPoint + 1) % points.Length;
	}

 public void RunOutSide() 
	 {
	 	int randomOut = Random.Range(1,4);
	 	// counterOutsidePoints ranges 0 to 3 from RandomPoints, so outsidePoints needs four
	 	// entries.
	 	outsidePoints[counterOutsidePoints].transform.position = runSheep.transform.position;
	 	runSheepbool = true;
	 	navMesh.speed = 2f;
	 }

	/// <summary>
	/// Destroys the whole GameObject, unlike the catch path, which removes only this script.
	/// </summary>
	void DestroySheep(){
	Destroy(gameObject);
	}

	/// <summary>
	/// Turns the catch prompt off when the car collider leaves.
	/// </summary>
	void OnTriggerExit(Collider other){
		if (other.gameObject.tag == "Car Collider") {
			GameObject.Find ("catch").GetComponent<UnityEngine.UI.Image> ().enabled = false;
		}
	}
    // Update is called once per frame
    void Update()
    {


    microdelay -= Time.deltaTime;
    if(microdelay <= 0f && microdelay > -0.1)
    GameObject.Find ("catch").GetComponent<UnityEngine.UI.Image>().enabled = false;

    // Within 70 the sound plays every 5 s, the first about 1 s in because Start sets delay to 1.
    if(distance<70){
    	delay -= Time.deltaTime;
    	if(delay < 0f ){
    		GetComponent<AudioSource>().Play();
    		delay = 5f;
    	}
    }

    	if(distance <= 10 && canCatch){
 			GameObject.Find ("catch").GetComponent<UnityEngine.UI.Image> ().enabled = true;

			if(catchUI.input > .1f){
				isDestroyed = true;
				// The GameObject must carry a bl_MiniMapItem for this call.
				gameObject.GetComponent<bl_MiniMapItem>().HideItem();
				GetComponent<AudioSource>().Play();
 				GameObject.Find ("catch").GetComponent<UnityEngine.UI.Image> ().enabled = false;


				aCount.animalCount++;
				aCount2.animalCount2++;



				// Only this script is removed, at frame end; the stars line below still runs.
				Destroy(this);
				Destroy(lionref);
				stars.GetComponent<ActiveDeactiveScript>().activate();
 			}
      	}

    		// Integer Random.Range excludes 4, giving 1, 2 or 3.
    		random2 = Random.Range(1,4);
    

    if(!runSheepbool){
    	if(startWalk){
    		afterAttack = false;
    	// Waits timeLeft seconds at each waypoint: 50 s at first, 7 s after each reset. While
    	// it flees, LateUpdate times the rest at the flee point.
    	if (navMesh.remainingDistance < 1f && (!moveInside || distance >= 70)) {
			navMesh.autoBraking = true;
        	gameObject.GetComponent<Animation>().Play("idle");
        	navMesh.speed = 0f;
			timeLeft -= Time.deltaTime; 
			if (timeLeft <= 0.0f){
				navMesh.autoBraking = false;
				timeLeft = 7f;
				GotoNextPoint ();
			}
    	}else{
    		gameObject.GetComponent<Animation>().Play("walk");
    	}
    	}else {
    		outsidePointBool = true;
    	}

    	// When the player is within 70 and moveInside is set, LateUpdate later in the frame
    	// replaces this speed with 30.
    	if (navMesh.remainingDistance > 1f) {
    		if(distance>5f){

    			 gameObject.GetComponent<Animation>().Play("walk");
				navMesh.speed = 3f;

			}else if(woofCon>450f){
				 gameObject.GetComponent<Animation>().Play("walk");
				 navMesh.speed = 1f;

			}
			oneTime = true;
		}else {
			 gameObject.GetComponent<Animation>().Play("idle");
			if(outsidePointBool){
    			outsidePointBool = false;
			}
			
    		afterAttack = true;
			// Schedules RandomPoints once per arrival; oneTime is re-armed when the agent is again
			// over 1 unit away.
			if(oneTime){
			Invoke("RandomPoints",3f);
    		oneTime = false;
    		}
			
		}
    }else if(runSheepbool){
    	// Run state plays at 1.3 times normal speed.
    	Animation animationState = gameObject.GetComponent<Animation>();
         gameObject.GetComponent<Animation>().Play("run");
         	foreach (AnimationState state in animationState) {
          if (state.name == "run") {
            state.speed = 1.3f;
          }
        }
    }
	}

	void LateUpdate () {

		// Within 5 units woofCon becomes 1 and stays below 450, so startWalk is kept true from
		// then on.
		if(woofCon>450f&&distance<5f){
			woofCon = 1;
		}

	   // player must be assigned; distance is only updated here.
	   distance = Vector3.Distance(gameObject.transform.position, player.transform.position);

    if(moveInside){
    	if(distance < 70){
    		runSheepbool = true;
       		navMesh.speed = 30f;
    		canCatch = false;
    		// RundestPoint starts at 0, so the first flee goes to dot[0].
    		navMesh.destination = dot[RundestPoint].position;

    	// canCatch is cleared on every fleeing frame above and set here, so it holds only within 2
    	// units of the flee point.
    	if (navMesh.remainingDistance < 2f) {
			navMesh.autoBraking = true;
			canCatch = true;
			runSheepbool = false;
			gameObject.GetComponent<Animation>().Stop("run");
        	gameObject.GetComponent<Animation>().Play("idle");
        	navMesh.speed = 0f;
			timeLeft -= Time.deltaTime; 
			if (timeLeft <= 0.0f){

			Debug.Log("count down begains");

				navMesh.autoBraking = false;
				canCatch = false;
				timeLeft = 7f;
				// After this advances the index, the next LateUpdate aims at the next flee point:
				// with two points, dot[0] then dot[1].
				RuntoNextPoint();
			}
    	}

    	}else{
    		runSheepbool = false;
    		// destPoint is one past the waypoint GotoNextPoint last set; after Start this is
    		// points[1].
    		navMesh.destination = points[destPoint].position;
    	}

    	if(woofCon <450f){
    		startWalk = true;
    		afterAttack = true;
    	}else{
    		// oneTime2 starts false and CheckDistance sets it, so each check, once started,
    		// schedules the next 4 s later.
    		if(oneTime2){
			Invoke("CheckDistance",4f);
			oneTime2 = false;
			}

    	}

    }
 
	}

	/// <summary>
	/// With dropSheep set, clears startWalk so Update skips the waypoint pause, and re-arms the
	/// next check.
	/// </summary>
	void CheckDistance(){
		Debug.Log("Checking Distance");
		if(dropSheep){
		startWalk = false;
		oneTime2 = true;
		}
		
	}

	 /// <summary>
	 /// Picks 0 to 3 for RunOutSide's outsidePoints index.
	 /// </summary>
	 void RandomPoints(){
			counterOutsidePoints = Random.Range(0,4);
			counterOutsidePoints = Random.Range(0,4);
	 }
	}
