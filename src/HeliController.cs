/*
 * Drives a touch-controlled aircraft through three phases: idle, a take-off run and flight. While
 * start is false, the rotor animation and audio wind down and the body is held still. After a
 * start touch or StartEngine, a slider-driven take-off run moves the body forward until
 * takeOffSpeed passes 6. FlyNow then sets fly, and from then on the slider value becomes
 * currentSpeed. In flight, two on-screen buttons tracked by finger id climb or descend and pitch
 * the body, while tilt or axis input rolls and yaws the rot vector, which is written to
 * localEulerAngles at the end of every Update. Collisions apply damage through DamageManager, and
 * OnGUI draws the buttons.
 */
using UnityEngine;
using UnityEngine.UI;

public class HeliController : MonoBehaviour {


	/// <summary>
	/// Euler angles built up from roll and yaw input; Update writes them to
	/// transform.localEulerAngles at the end of every frame, so other rotation changes on this
	/// transform are overwritten.
	/// </summary>
	Vector3 rot;
	/// <summary>
	/// Static, so other code can read it. It eases toward 20 while climbing, toward -20 or -30
	/// while descending, and toward 6 when no button is held above speed 3.
	/// </summary>
	public static float angle;
	public float speedmax = 30f;
	public float heightSpeedMax = 20f;
	public float reverseSpeedMax = -5f;
	public float heightReverseSpdMax = -10f;
	public float blastSpeed =20f;

	Vector3 input;
	Vector3 fixedPosition;
	Rect RectForward;
	Rect RectForwardN;
	Rect RectForwardP;
	Rect RectBack;
	Rect RectBackN;
	Rect RectBackP;
	Rect RectStart;
	Rect RectWater;
	Rect RectWaterP;
	Rect RectWaterN;

	/// <summary>
	/// Finger id that holds each button, or -1 when the button is free; pressing forward clears the
	/// back id and pressing back clears the forward id, so at most one button acts.
	/// </summary>
	int forwardFID = -1;
	int backFID = -1;
	int waterFID = -1;


	public GameObject halos;

	public Transform myBody;
	public AudioSource heliAudio;
	public Texture throttleBG;
	public Material lightMat;
	AudioClip waterFX;

	public Texture Forward;
	public Texture Back;
	public Texture startT;
	public Texture waterT;
	public Texture tiltBG;
	public Texture Blockage;
	public Texture cockpitView;

	public float UpperY;
	bool Here;
	float valueChange;

	public float LowerY;
	public ParticleEmitter waterP;
	bool bound;
	bool fly;
	bool move;

	[HideInInspector]
	public bool start;
	Vector2 hitPoint;

	FlightOnHit terrainDestroy;
	bool canGoDown;

	public static float currentSpeed;
	float currentHeightSpd;
	float bodyRotationX;
	float haloTime;
	public Slider sliderValues;
	AudioClip collisionFX;

	bool goDown;
	bool oneTime;
	bool buttonPress;

	float takeOffSpeed;
	public static bool takeOffAgain;
	bool takeOff;
	public GameObject particleEffect;

	float audioLerp;
	float landingDistance;

	public GameObject[] wheels;
	bool wheelCollider;

	public static float tiltInfo;
	[HideInInspector]
	bool fixedSlider;

	void Start () {
		angle = 0;
		fixedSlider = true;
		takeOffAgain = true;
		oneTime = true;
		goDown = false;
		particleEffect.SetActive (false);
		buttonPress = false;
		canGoDown = false;
		sliderValues.enabled = false;
		takeOff = false;
		currentSpeed = 0;
		audioLerp = 0.7f;
		wheelCollider = false;
		tiltInfo = 0f;
		halos.SetActive (false);
		start = false;
		fly = false;
		move = false;
		currentHeightSpd = 0f;
		bodyRotationX = 0;
		haloTime = 0;
		takeOffSpeed = 0;

		rot = transform.localEulerAngles;

		// N rects are the resting buttons and P rects slightly larger, shifted ones shown while
		// pressed; width and height both use Screen.height so buttons stay square, e.g. on
		// 1920x1080 RectForwardN is (1651.2, 507.6, 194.4, 194.4).
		RectForwardN = new Rect (Screen.width*0.86f,Screen.height*0.47f,Screen.height*0.18f,Screen.height*0.18f);
		RectForwardP = new Rect (Screen.width*0.85f,Screen.height*0.46f,Screen.height*0.205f,Screen.height*0.205f);
		RectForward = RectForwardN;

		RectBackN = new Rect (Screen.width*0.86f,Screen.height*0.66f,Screen.height*0.18f,Screen.height*0.18f);
		RectBackP = new Rect (Screen.width*0.85f,Screen.height*0.65f,Screen.height*0.205f,Screen.height*0.205f);
		RectBack = RectBackN;

		RectStart = new Rect (Screen.width*0.88f,Screen.height*0.85f,Screen.height*0.12f,Screen.height*0.12f);


		RectWaterP = new Rect (Screen.width * 0.80f, Screen.height * 0.738f, Screen.height * 0.225f, Screen.height * 0.225f);
		RectWaterN = new Rect (Screen.width * 0.812f, Screen.height * 0.75f, Screen.height * 0.2f, Screen.height * 0.2f);
		RectWater = RectWaterN;

		GetComponent<AudioSource> ().clip = waterFX;


		// Replaces the inspector value; speedmax scales the body pitch targets, e.g. 17.5 * 6 =
		// 105 degrees when climbing on a moving finger.
		speedmax = 17.5f;


	}

	/// <summary>
	/// Freezes the current clip by zeroing its speed before stopping it, and silences the rotor
	/// audio.
	/// </summary>
	public void StopAnimation()
	{
		GetComponent<Animation>()[GetComponent<Animation>().clip.name].speed = 0;
		GetComponent<Animation>().Stop();
		heliAudio.Stop ();
	}

	/// <summary>
	/// Scheduled by Update through Invoke one second after takeOffSpeed passes 6; Update schedules
	/// it again every frame until fly is true, and each call repeats the same assignments.
	/// </summary>
	void FlyNow()
	{
		LowerY = 2f;
		GameObject.Find ("Main Camera").GetComponent<JetSounds>().AfterTakeOff ();
		// Target is -takeOffSpeed * 8 / speedmax, e.g. -6.2 * 8 / 17.5 ≈ -2.83 degrees of nose
		// pitch.
		bodyRotationX = Mathf.Lerp (bodyRotationX, -takeOffSpeed * 8f / (speedmax), Time.deltaTime * 1.2f);
		sliderValues.GetComponent<Slider> ().minValue = 0;
		sliderValues.GetComponent<Slider> ().maxValue = 18f;
		currentSpeed = sliderValues.GetComponent<Slider> ().value;
		fly = true;
	}

	void ChangingCondition()
	{
		takeOffAgain = true;
	}
	/// <summary>
	/// Runs before Start, so waterFX is already loaded when Start assigns it as the AudioSource
	/// clip.
	/// </summary>
	void Awake()
	{
		terrainDestroy = gameObject.GetComponent<FlightOnHit> ();
		waterT = Resources.Load("WATER PUMP@",typeof(Texture2D)) as Texture2D;
		collisionFX = Resources.Load ("CarCrash", typeof(AudioClip)) as AudioClip;
		waterFX = Resources.Load ("water sound pipe", typeof(AudioClip)) as AudioClip;
	}
	// Update is called once per frame
	void Update () {

		// Below 88 each constraints assignment replaces the one before it, so the rigidbody ends
		// up with only Z rotation frozen; at 88 or above all constraints are cleared.
		if (fly) {
			if (transform.position.y < 88f) {
				GetComponent<Rigidbody> ().constraints = RigidbodyConstraints.FreezeAll;
				GetComponent<Rigidbody> ().constraints = RigidbodyConstraints.FreezeRotationX;
				GetComponent<Rigidbody> ().constraints = RigidbodyConstraints.FreezeRotationY;
				GetComponent<Rigidbody> ().constraints = RigidbodyConstraints.FreezeRotationZ;
			} else {
				gameObject.GetComponent<Rigidbody> ().constraints = RigidbodyConstraints.None;
			}
		}



		// Once flight has begun, a speed under 1 while higher than 92 triggers the automatic
		// descent handled in the flight branch; any speed of 1 or more cancels it.
		if (canGoDown) {
			if (currentSpeed < 1f) {
				if (transform.position.y > 92f) {
					goDown = true;
				}
			} else {
				goDown = false;
			}
		}

	
		// Pitch goes on the child body only, keeping its other angles, while rot turns the whole
		// object.
		myBody.localEulerAngles = new Vector3 (bodyRotationX, myBody.localEulerAngles.y, myBody.localEulerAngles.z);



		// Terrain-destroying hits are on from speed 15 upward and off below; each write happens
		// only when the flag changes.
		if (currentSpeed >= 15f) {
			if (terrainDestroy.terrainHitDestroy == false) {

				terrainDestroy.terrainHitDestroy = true;
			}
		} else {
			if (terrainDestroy.terrainHitDestroy == true) {
				terrainDestroy.terrainHitDestroy = false;
			}
		}
		if (start == true) {

			if (fly == false) {
				if (takeOff == false) {
					// Take-off slider spans 0 to 12; once it is dragged above 2, fixedSlider
					// latches false and the slider is pinned at 12 for the rest of the run.
					sliderValues.enabled = true;
					sliderValues.GetComponent<Slider> ().minValue = 0;
					sliderValues.GetComponent<Slider> ().maxValue = 12;
					if (sliderValues.GetComponent<Slider> ().value > 2) {
						if (fixedSlider == true) {
							fixedSlider = false;
						}
					}
					if (fixedSlider == false) {
						sliderValues.GetComponent<Slider> ().value = 12;
					}
					if (sliderValues.GetComponent<Slider> ().value > 2) {
						GameObject.Find ("Main Camera").GetComponent<JetSounds>().BeforeTakeOff ();
						particleEffect.SetActive (true);
						// Eases toward 12 at 0.3 * smoothDeltaTime per frame, about 0.5% of the
						// gap at 60 fps, so reaching 6 takes roughly 139 frames, about 2.3 s.
						takeOffSpeed = Mathf.Lerp (takeOffSpeed, 12f, Time.smoothDeltaTime * 0.3f);

						transform.Translate (Vector3.forward * Time.smoothDeltaTime * takeOffSpeed * 4f);
					}
				}

				// Clamping to 6.2 keeps this condition true every frame, and takeOff now skips the
				// lerp above, until FlyNow sets fly.
				if (takeOffSpeed > 6) {
					takeOff = true;
					takeOffSpeed = 6.2f;
					if (takeOff == true) {
						transform.Translate (Vector3.forward * Time.smoothDeltaTime * 12f);		
						Invoke ("FlyNow", 1f);

					}
				}
			}



			// Above 10 the flight state is committed and oneTime turns false, which ends the slow
			// forward creep below for good.
			if (currentSpeed > 10) {
				canGoDown = true;
				fly = true;
				oneTime = false;
			} else {
				if (oneTime) {
					transform.Translate (Vector3.forward * currentSpeed * Time.smoothDeltaTime * 1f);
				}
			}



			// Halo blink cycle: on at 3.0 s, off at 3.25 s, on at 3.5 s, off and reset at 3.75 s,
			// giving two quarter-second flashes per cycle.
			haloTime += Time.deltaTime;

			if (haloTime >= 3f && haloTime < 3.25f) {
				if (halos.activeInHierarchy == false) {
					halos.SetActive (true);
				}
			} 
			if (haloTime >= 3.25f && haloTime < 3.5f) {
				if (halos.activeInHierarchy == true) {
					halos.SetActive (false);
				}
			} 
			if (haloTime >= 3.5f && haloTime < 3.75f) {
				if (halos.activeInHierarchy == false) {
					halos.SetActive (true);
				}
			} 
			if (haloTime >= 3.75f) {
				if (halos.activeInHierarchy == true) {
					halos.SetActive (false);
					haloTime = 0;
				}
			}


		}
		else {

			// Engine off: the slider is reset, the body is stopped and its position frozen, and
			// the rotor spin winds down.
			GameObject.Find ("Slider2D").GetComponent<Slider> ().value = 0;
			if (halos.activeInHierarchy == true) {
				halos.SetActive (false);
			}

			GetComponent<Rigidbody> ().velocity = new Vector3 (0, 0, 0);
			if (GetComponent<Rigidbody> ().constraints == RigidbodyConstraints.None) {
				GetComponent<Rigidbody> ().constraints = RigidbodyConstraints.FreezePosition;
			}

			// Easing toward -0.2 rather than 0 lets the speed actually cross zero; the clamp below
			// then pins it at exactly 0.
			if (GetComponent<Animation>()[GetComponent<Animation>().clip.name].speed != 0) {
				GetComponent<Animation>()[GetComponent<Animation>().clip.name].speed = Mathf.Lerp (GetComponent<Animation>()[GetComponent<Animation>().clip.name].speed, -0.2f,Time.deltaTime*0.5f);
			} 

			// Rotor pitch tracks animation speed, e.g. speed 1 gives 1.0 and speed 0 gives 0.2;
			// audio stops once the speed reaches 0.
			heliAudio.pitch = (0.2f + (GetComponent<Animation>()[GetComponent<Animation>().clip.name].speed)*0.8f);
			if (GetComponent<Animation>()[GetComponent<Animation>().clip.name].speed <= 0) {
				GetComponent<Animation>()[GetComponent<Animation>().clip.name].speed = 0;
			}
			if (GetComponent<Animation>()[GetComponent<Animation>().clip.name].speed == 0) {
				if (heliAudio.isPlaying == true) {
					heliAudio.Stop ();
				}
			} else {
				if (heliAudio.isPlaying == false) {
					heliAudio.Play ();
				}
			}
		}


	


		// Keeps height 0.1 inside the LowerY..UpperY band, e.g. with LowerY 2 a height of 1.9
		// becomes 2.1.
		if (transform.position.y <= LowerY) {
			transform.position = new Vector3 (transform.position.x, LowerY+0.1f, transform.position.z);
		} else if (transform.position.y >= UpperY) {
			transform.position = new Vector3 (transform.position.x, UpperY-0.1f, transform.position.z);
		} 
		foreach(Touch touch in Input.touches)
		{
			// Touch y counts from the bottom and GUI rects from the top, so y is flipped before
			// the Contains tests.
			Vector2 pos = new Vector2 (touch.position.x, Screen.height - touch.position.y);
			if (touch.phase == TouchPhase.Began) {
				// Forward can be claimed at any time; back only while flying, and a back press
				// above 62 also moves the body down at once.
				if (RectForward.Contains (pos) && forwardFID == -1) {
					forwardFID = touch.fingerId;
					RectForward = RectForwardP;
					backFID = -1;
					RectBack = RectBackN;
				} else if (RectBack.Contains (pos) && backFID == -1 && fly == true) {
					backFID = touch.fingerId;

					if (transform.position.y > 62) {
						transform.Translate (-Vector3.up * Time.deltaTime * 1.2f*currentSpeed);
						angle = Mathf.Lerp (angle, -30f, Time.deltaTime * 2f);
					}
					RectBack = RectBackP;

					forwardFID = -1;
					RectForward = RectForwardN;
				}

				// A touch in RectStart starts the engine and plays the rotor animation once; later
				// touches there change nothing.
				if (RectStart.Contains (pos)) {
					if (start == false) {
						start = true;
						GetComponent<Animation>().Play();
					}
				}

			} if (touch.phase == TouchPhase.Stationary) {
				// Holding forward still climbs at currentSpeed units per second; above speed 3 the
				// nose pitches toward speedmax * 3 = 52.5.
				if (RectForward.Contains (pos) && forwardFID == touch.fingerId) {
					if (currentSpeed > 3f) {
						goDown = false;
						bodyRotationX = Mathf.Lerp (bodyRotationX, (speedmax) * 3f, Time.deltaTime * 0.1f);
					}
					currentHeightSpd = Mathf.Lerp (currentHeightSpd, heightSpeedMax, Time.deltaTime * 3f);
					if (transform.position.y > 96) {
						angle = Mathf.Lerp (angle, 20f, Time.deltaTime * 2f);
					}
					transform.Translate (Vector3.up * Time.deltaTime * currentSpeed);
				} else if (forwardFID == touch.fingerId) {
					forwardFID = -1;
					RectForward = RectForwardN;
				}
				// Holding back descends at half currentSpeed while above 63, pitching toward -105
				// above 64 at speeds over 3; at 62 or lower the pitch eases back toward 0.
				if (RectBack.Contains (pos) && backFID == touch.fingerId) {
					if (transform.position.y > 63) {
						angle = Mathf.Lerp (angle, -20f, Time.deltaTime * 2f);
					}

					if (transform.position.y <= 62) {
						bodyRotationX = Mathf.Lerp (bodyRotationX, 0f,Time.deltaTime * 0.1f);
					}

					if (transform.position.y > 62) {
						if (currentSpeed > 3f) {


							goDown = false;
							if (transform.position.y > 64) {
								bodyRotationX = Mathf.Lerp (bodyRotationX, -((speedmax) * 6f), Time.deltaTime * 0.1f);
							} else if (transform.position.y < 64) {
								bodyRotationX = Mathf.Lerp (bodyRotationX, 0f, Time.deltaTime * 0.1f);
							}
						}
						currentHeightSpd = Mathf.Lerp (currentHeightSpd, heightReverseSpdMax, Time.deltaTime);

						if (transform.position.y > 63) {
							transform.Translate (-Vector3.up * Time.deltaTime * 0.5f * currentSpeed);
						}
					}
				} else if (backFID == touch.fingerId) {
					backFID = -1;
					RectBack = RectBackN;
				}

			} if (touch.phase == TouchPhase.Moved) {
				// Moving on forward climbs at half speed but pitches toward speedmax * 6, and the
				// angle threshold is 63 instead of 96.
				if (RectForward.Contains (pos) && forwardFID == touch.fingerId) {

					if (transform.position.y > 63) {
						angle = Mathf.Lerp (angle, 20f, Time.deltaTime * 2f);
					}

					if (currentSpeed > 3f) {
						goDown = false;
						bodyRotationX = Mathf.Lerp (bodyRotationX, (speedmax) * 6f, Time.deltaTime * 0.1f);
					}



					currentHeightSpd = Mathf.Lerp (currentHeightSpd, heightSpeedMax, Time.deltaTime * 3f);
					transform.Translate (Vector3.up * Time.deltaTime * currentSpeed * 0.5f);
				} else if (forwardFID == touch.fingerId) {
					forwardFID = -1;
					RectForward = RectForwardN;
				}
				if (RectBack.Contains (pos) && backFID == touch.fingerId) {
					if (transform.position.y <= 62) {
						bodyRotationX = Mathf.Lerp (bodyRotationX, 0f,Time.deltaTime * 0.1f);
					}

					if (transform.position.y > 62) {
						if (transform.position.y > 63) {
							angle = Mathf.Lerp (angle, -20f, Time.deltaTime * 2f);
						}
						if (currentSpeed > 3f) {


							goDown = false;
							if (transform.position.y > 64) {
								bodyRotationX = Mathf.Lerp (bodyRotationX, -((speedmax) * 6f), Time.deltaTime * 0.1f);
							} else if (transform.position.y < 64) {
								bodyRotationX = Mathf.Lerp (bodyRotationX, 0f, Time.deltaTime * 0.1f);
							}
						}
						currentHeightSpd = Mathf.Lerp (currentHeightSpd, heightReverseSpdMax, Time.deltaTime);
						if (transform.position.y > 63) {
							transform.Translate (-Vector3.up * Time.deltaTime * 0.5f * currentSpeed);
						}
					}
				} else if (backFID == touch.fingerId) {
					backFID = -1;
					RectBack = RectBackN;
				}

			} if (touch.phase == TouchPhase.Canceled) {
				// On cancel or end, a button is released only when the touch finishes inside its
				// rect and holds that button's id.
				if (RectForward.Contains (pos)) {
					if (forwardFID == touch.fingerId) {
						forwardFID = -1;
						RectForward = RectForwardN;
					}
				}
				if (RectBack.Contains (pos)) {
					if (backFID == touch.fingerId) {
						backFID = -1;
						RectBack = RectBackN;
					}
				}


			} if (touch.phase == TouchPhase.Ended) {
				if (RectForward.Contains (pos)) {
					if (forwardFID == touch.fingerId) {
						forwardFID = -1;
						RectForward = RectForwardN;
					}
				}
				if (RectBack.Contains (pos)) {
					if (backFID == touch.fingerId) {
						backFID = -1;
						RectBack = RectBackN;
					}
				}
			}
		}
		// With no button held, the body levels out above speed 3 and vertical speed decays; the
		// ±0.1 snap to exactly 0 keeps the lerp from running on forever.
		if (forwardFID == -1 && backFID == -1) {



			if (currentSpeed > 3f) {
				
		
				bodyRotationX = Mathf.Lerp (bodyRotationX, (speedmax) *  0f, Time.deltaTime * 1f);
				angle = Mathf.Lerp (angle, 6f, Time.deltaTime*2f);
			}

			bool lerpHere = true;
			if (currentHeightSpd >= -0.1f && currentHeightSpd <= 0.1f) {
				currentHeightSpd = 0;
				lerpHere = false;

			}
			if (lerpHere == true) {
				currentHeightSpd = Mathf.Lerp (currentHeightSpd, 0, Time.deltaTime);
			}
			transform.Translate (Vector3.up * Time.deltaTime * currentHeightSpd);
		}


		// Ray of length 2.5 down against layer 12 only; a speed between -1 and 1 there counts as
		// grounded, which zeroes speed and stops flight movement.
		int layerMask = 1 << 12;
		move = true;
		if (Physics.Raycast(transform.position,-Vector3.up, 2.5f, layerMask)) {
			if (currentSpeed < 1f && currentSpeed > -1f) {
				move = false;
				currentSpeed = 0;
			}
		}
		// Android reads calibrated accelerometer input, while other platforms read the Horizontal
		// and Vertical axes.
		input = (Application.platform == RuntimePlatform.Android) ? AccelerometerCalibrator.CalliberatedInput : new Vector3 (Input.GetAxis ("Horizontal"),Input.GetAxis("Vertical"),0f);
		if (fly == true) {
			if (move == true) {
				// While flying and not grounded, the slider value is the speed source each frame.
				currentSpeed = sliderValues.GetComponent<Slider> ().value;
				if (transform.position.y > 63) {
					// Rolls toward -35 degrees per unit of sideways input, only above 63.
					rot.z = Mathf.LerpAngle (rot.z, input.x * -35f, Time.deltaTime * 1f);
				}
					if (Application.isMobilePlatform) {


						float inputValue = Mathf.Abs (input.y);
						valueChange = inputValue;

						// Engine pitch bands: above 14 eases to 1, 7–14 to 0.7, 3–7 to 0.45, below
						// 3 to 0; a speed of exactly 3 matches none and leaves pitch unchanged.
						if (currentSpeed > 14) {
							audioLerp = Mathf.Lerp (audioLerp, 1f, Time.deltaTime * 0.4f);
							GameObject.Find ("Main Camera").GetComponent<AudioSource> ().pitch = audioLerp;
						} else if (currentSpeed > 7f && currentSpeed <= 14f) {
							audioLerp = Mathf.Lerp (audioLerp, 0.7f, Time.deltaTime * 0.4f);
							GameObject.Find ("Main Camera").GetComponent<AudioSource> ().pitch = audioLerp;

						} else if (currentSpeed > 3f && currentSpeed <= 7f) {
							audioLerp = Mathf.Lerp (audioLerp, 0.45f, Time.deltaTime * 0.4f);
							GameObject.Find ("Main Camera").GetComponent<AudioSource> ().pitch = audioLerp;
						} else if (currentSpeed < 3f) {
							audioLerp = Mathf.Lerp (audioLerp, 0f, Time.deltaTime * 0.4f);
							GameObject.Find ("Main Camera").GetComponent<AudioSource> ().pitch = audioLerp;
						}

						if (inputValue < 0f) {
							Here = false;
							currentSpeed = Mathf.Lerp (currentSpeed, reverseSpeedMax * inputValue, Time.deltaTime);
						} else if (goDown) {
							if (transform.position.y > 0) {
								currentSpeed = Mathf.Lerp (currentSpeed, 0f, Time.deltaTime * 0.1f);
								bodyRotationX = Mathf.Lerp (bodyRotationX, -(speedmax) * 3f, Time.deltaTime * 0.1f);
								GetComponent<Rigidbody> ().velocity = new Vector3 (0, -0.6f, 0f);
								transform.Translate ((Vector3.forward + new Vector3 (0, -0.6f, 0)) * Time.deltaTime * 15f);
							}
						} else {
							Here = true;
							// Cruise moves forward at twice currentSpeed, e.g. slider 18 gives 36
							// units per second.
							transform.Translate (Vector3.forward * Time.deltaTime * 2f * currentSpeed);

						}
					} else {
						// Vertical axis is negated, so a positive input.y takes the reverse branch
						// with target reverseSpeedMax * inputValue, e.g. -5 * -1 = 5.
						float inputValue = -input.y;
						if (currentSpeed > 14) {
							audioLerp = Mathf.Lerp (audioLerp, 1f, Time.deltaTime * 0.4f);
							GameObject.Find ("Main Camera").GetComponent<AudioSource> ().pitch = audioLerp;
						} else if (currentSpeed > 7f && currentSpeed <= 14f) {
							audioLerp = Mathf.Lerp (audioLerp, 0.7f, Time.deltaTime * 0.4f);
							GameObject.Find ("Main Camera").GetComponent<AudioSource> ().pitch = audioLerp;

						} else if (currentSpeed > 3f && currentSpeed <= 7f) {
							audioLerp = Mathf.Lerp (audioLerp, 0.45f, Time.deltaTime * 0.4f);
							GameObject.Find ("Main Camera").GetComponent<AudioSource> ().pitch = audioLerp;
						} else if (currentSpeed < 3f) {
							audioLerp = Mathf.Lerp (audioLerp, 0f, Time.deltaTime * 0.4f);
							GameObject.Find ("Main Camera").GetComponent<AudioSource> ().pitch = audioLerp;
						}

						if (inputValue < 0f) {
							Debug.Log ("Im Here");
							currentSpeed = Mathf.Lerp (currentSpeed, reverseSpeedMax * inputValue, Time.deltaTime);
						} else if (goDown) {
							if (transform.position.y > 0) {
								currentSpeed = Mathf.Lerp (currentSpeed, 0f, Time.deltaTime * 0.1f);
								bodyRotationX = Mathf.Lerp (bodyRotationX, -(speedmax) * 3f, Time.deltaTime * 0.1f);
								GetComponent<Rigidbody> ().velocity = new Vector3 (0, -0.6f, 0f);
								transform.Translate ((Vector3.forward + new Vector3 (0, -0.6f, 0)) * Time.deltaTime * 15f);
							}
						} else {

							transform.Translate (Vector3.forward * Time.deltaTime * 2f * currentSpeed);

						}

					}
						

			
			tiltInfo = input.x;
			float inputTwo;
			// Yaw rate depends on height: the target is rot.y + input.x * inputTwo at rate 2 * dt,
			// about 40 degrees per second at full tilt below 64 and 20 above, and only when the
			// slider is above 3.
			if (transform.position.y < 64f) {
				inputTwo = 20;
			} else {
				inputTwo = 10;
			}
			if (input.x != 0 && sliderValues.value > 3f) {
				rot.y = Mathf.LerpAngle (rot.y, input.x * inputTwo + rot.y, Time.deltaTime * 2);
			}


		}

	
		}
		
		transform.localEulerAngles = rot;


	}

	/// <summary>
	/// Any object not tagged Landing deals 1000 damage. A collider tagged neither Landing nor
	/// Barrier deals 300 more and a crash sound when speed is above 8 or below -3. Between -3 and 8
	/// it zeroes vertical speed, and exactly 8 or -3 does neither.
	/// </summary>
	void OnCollisionEnter (Collision col)
	{
		bool playAudio = false;
		if (col.gameObject.tag != "Landing") {
			playAudio = false;
			gameObject.GetComponent<DamageManager> ().ApplyDamage (1000, col.gameObject);
			Debug.Log (col.gameObject.tag);
		}
		Debug.Log (col.gameObject.tag);
		if (col.collider.tag != "Landing" && col.collider.tag != "Barrier") {
			if (currentSpeed < 8f && currentSpeed > -3f) {
				currentHeightSpd = 0;
			}
			if (currentSpeed > 8f || currentSpeed < -3f) {

				Debug.Log ("DamageDone2");
				gameObject.GetComponent<DamageManager> ().ApplyDamage (300, col.gameObject);
				playAudio = true;
			}
		}

		if (playAudio == true) {
			// The crash sound plays only when this object's AudioSource is enabled.
			if (GetComponent<AudioSource> ().enabled == true) {

				GetComponent<AudioSource>().PlayOneShot(collisionFX);
			}
		}
	}

	/// <summary>
	/// Unlike the start touch, this sets start without playing the rotor animation.
	/// </summary>
	public void StartEngine()
	{
		start = true;
	}
	void OnGUI()
	{
		// Buttons are drawn only during play, not when the game is over, paused or cleared; the
		// touch handling in Update checks none of these flags.
		if (GameManager.GameOver == false) {
			if (GameManager.GamePaused == false) {
				if (GameManager.LevelCleared == false) {
					GUI.DrawTexture (RectForward, Forward);
					GUI.DrawTexture (RectBack, Back);
				}
			}
		}

		if (bound == true) {
			// Blockage is drawn horizontally centred, as a square sized from screen width.
			GUI.DrawTexture (new Rect (Screen.width * 0.35f, Screen.height * 0.375f, Screen.width * 0.30f, Screen.width * 0.30f), Blockage);
		}
	}
}
