/*
 * Drives a NavMeshAgent animal that patrols the points waypoints, pausing at each, and sprints to
 * the dot flee points whenever the player is within 30 units while moveInside is set. LateUpdate
 * measures the player distance and picks the flee or patrol destination. Update runs earlier in
 * the frame, so its sounds, walk or idle animation, speed and catch check use the previous frame's
 * distance. Reaching a flee point makes the animal catchable; the catch control within 10 units
 * then raises both scene counters, sets isDestroyed for a spawner to watch, and removes this
 * component and lionref.
 */
using UnityEngine;

public class StagAi : MonoBehaviour {
	
	public GameObject[] outsidePoints;
	public GameObject[] insidePoints;
	/// <summary>
	/// Patrol waypoints, visited in turn by GotoNextPoint and aimed at by LateUpdate when the
	/// player is not near.
	/// </summary>
	public Transform[] points;
	/// <summary>
	/// Flee points; LateUpdate indexes this without an empty-array check, so it needs at least one
	/// entry.
	/// </summary>
	public Transform[] dot;
	public Transform[] position;

	[SerializeField]
	public bool canCatch;
	public GameObject stars;
	/// <summary>
	/// Set true on catch and cleared again by whichever spawner watches it.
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
	/// Written in LateUpdate, so Update reads the value from the previous frame.
	/// </summary>
	public float distance;
	public GameObject player;
	bool oneTime;
	bool afterAttack;

	/// <summary>
	/// Pause length in seconds, shared by waypoint and flee-point pauses: 50 for the first pause,
	/// then reset to 7 each time a pause ends.
	/// </summary>
	public float timeLeft = 50.0f; 


	bool outsidePointBool;
	public bool oneTime2;
	public bool moveInside;
	private float runningRange = 50f;
	/// <summary>
	/// Whole number 0 to 999 from Start; above 450 gives the slow close walk, below 450 keeps
	/// startWalk on, and exactly 450 takes neither branch.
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
  /// Counts down from 0.2 s; Update hides the catch image only while it lies in (-0.1, 0], so a
  /// single frame longer than 0.1 s can step past that window.
  /// </summary>
  public float microdelay = .2f;

	/// <summary>
	/// Runs before Start; scene objects named Count and Count2 must exist and carry these
	/// components.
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
    	// Sends the agent to points[0] and leaves destPoint at 1.
    	GotoNextPoint ();	
    	delay = 1f;

		// Settup mobile car controller.
		if (car.autoFindButtons && car.mobileController) {
			// When the car auto-finds mobile buttons, catchUI comes from their catch button;
			// otherwise it must be set in the Inspector, since Update reads catchUI.input.
			RCCMobileButtons buttons = GameObject.FindObjectOfType<RCCMobileButtons>();
			if (car._mobileControllerType != RCCCarControllerV2.MobileGUIType.NGUIController) {
				catchUI = buttons.catchButton.GetComponent<RCCUIController>();
			}
		}
    }

    /// <summary>
    /// Same cycling as GotoNextPoint but over dot: with three flee points RundestPoint goes 0, 1,
    /// 2, 0.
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
	 	// RandomPoints picks an index from 0 to 3, so outsidePoints needs four entries for this
	 	// lookup.
	 	outsidePoints[counterOutsidePoints].transform.position = runSheep.transform.position;
	 	runSheepbool = true;
	 	navMesh.speed = 2f;
	 }

	/// <summary>
	/// Removes the whole GameObject, whereas the catch path removes only this component.
	/// </summary>
	void DestroySheep(){
	Destroy(gameObject);
	}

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

    // Near the player the sound repeats every 5 s; Start sets delay to 1, so the first play comes
    // about 1 s after the player is within 200.
    if(distance<200){
    	delay -= Time.deltaTime;
    	if(delay < 0f ){
    		GetComponent<AudioSource>().Play();
    		delay = 5f;
    	}
    }

    	if(distance <= 10 && canCatch){
 			GameObject.Find ("catch").GetComponent<UnityEngine.UI.Image> ().enabled = true;

			// The catch fires on any frame where the catch input exceeds 0.1.
			if(catchUI.input > .1f){
				isDestroyed = true;
				GetComponent<AudioSource>().Play();
 				GameObject.Find ("catch").GetComponent<UnityEngine.UI.Image> ().enabled = false;


				aCount.animalCount++;
				aCount2.animalCount2++;



				// Destroys only this script, at the end of the frame, so the rest of this Update
				// still runs.
				Destroy(this);
				Destroy(lionref);
 			}
      	}

    		// Integer Random.Range excludes the maximum, so random2 is 1, 2 or 3.
    		random2 = Random.Range(1,4);
    

    if(!runSheepbool){
    	if(startWalk){
    		afterAttack = false;
    	// Waits timeLeft seconds at each waypoint: 50 s the first time, then 7 s after every
    	// reset. While it flees, LateUpdate times the rest at the flee point.
    	if (navMesh.remainingDistance < 1f && (!moveInside || distance >= 30)) {
			navMesh.autoBraking = true;
        	gameObject.GetComponent<Animation>().Play("idle2");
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

    	// When moveInside is set and the player is within 30, LateUpdate runs after this and
    	// overrides the speed with 15.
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
			 gameObject.GetComponent<Animation>().Play("idle2");
			if(outsidePointBool){
    			outsidePointBool = false;
			}
			
    		afterAttack = true;
			// oneTime limits RandomPoints to one call per arrival; it is re-armed once the agent
			// is more than 1 unit from its destination again.
			if(oneTime){
			Invoke("RandomPoints",3f);
    		oneTime = false;
    		}
			
		}
    }else if(runSheepbool){
    	// Plays run, then finds the run state by name to set its playback rate.
    	Animation animationState = gameObject.GetComponent<Animation>();
         gameObject.GetComponent<Animation>().Play("run");
         	foreach (AnimationState state in animationState) {
          if (state.name == "run") {
            state.speed = 1f;
          }
        }
    }
	}

	void LateUpdate () {

		// Once the player comes within 5 units, woofCon drops to 1, so the block below keeps
		// startWalk true from then on.
		if(woofCon>450f&&distance<5f){
			woofCon = 1;
		}

	   // player must be assigned; this is the only place distance is updated.
	   distance = Vector3.Distance(gameObject.transform.position, player.transform.position);

    if(moveInside){
    	if(distance < 30){
    		runSheepbool = true;
       		navMesh.speed = 15f;
    		canCatch = false;
    		// Aims at dot[RundestPoint], the index RuntoNextPoint will use next; it starts at
    		// dot[0].
    		navMesh.destination = dot[RundestPoint].position;

    	// canCatch is cleared above on every fleeing frame and set again here, so it is true only
    	// while within 2 units of the flee point.
    	if (navMesh.remainingDistance < 2f) {
			navMesh.autoBraking = true;
			canCatch = true;
			runSheepbool = false;
			gameObject.GetComponent<Animation>().Stop("run");
        	gameObject.GetComponent<Animation>().Play("idle2");
        	navMesh.speed = 0f;
			timeLeft -= Time.deltaTime; 
			if (timeLeft <= 0.0f){
				navMesh.autoBraking = false;
				canCatch = false;
				timeLeft = 7f;
				// RuntoNextPoint advances the index, so the next LateUpdate aims at the following
				// point: with two flee points the animal waits at dot[0], then runs to dot[1].
				RuntoNextPoint();
			}
    	}

    	}else{
    		runSheepbool = false;
    		// destPoint already points past the waypoint GotoNextPoint last chose; after Start
    		// picked points[0], this aims at points[1].
    		navMesh.destination = points[destPoint].position;
    	}

    	if(woofCon <450f){
    		startWalk = true;
    		afterAttack = true;
    	}else{
    		// Start clears oneTime2 and CheckDistance sets it again, so once started each check
    		// schedules the next one 4 s later.
    		if(oneTime2){
			Invoke("CheckDistance",4f);
			oneTime2 = false;
			}

    	}

    }
 
	}

	/// <summary>
	/// With dropSheep set, clears startWalk so Update skips the waypoint pause and sets
	/// outsidePointBool, and re-arms the next delayed check.
	/// </summary>
	void CheckDistance(){
		Debug.Log("Checking Distance");
		if(dropSheep){
		startWalk = false;
		oneTime2 = true;
		}
		
	}

	 void RandomPoints(){
			counterOutsidePoints = Random.Range(0,4);
			counterOutsidePoints = Random.Range(0,4);
	 }
	}
