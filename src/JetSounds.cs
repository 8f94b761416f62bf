/*
 * Plays engine audio on this object's AudioSource. BeforeTakeOff starts the jet clip only once
 * despite repeated calls, replays it every 3.9 s, and sets fly so Update ramps pitch up until it
 * reaches 0.7. CheckPoints plays the cleared clip.
 */
using UnityEngine;

public class JetSounds : MonoBehaviour {
	public AudioClip[] jetSounds;
	bool oneTime;
	bool oneTime2;
	bool oneTime3;
	bool fly;
	bool fly2;
	float lerpStartEngine;
	float lerpFlying;
	public AudioClip clearedSound;
	// Use this for initialization
	void Start () {
		oneTime = true;
		oneTime2 = true;
		lerpStartEngine = 0;
		lerpFlying = 0.4f;
		oneTime3 = true;
		fly2 = false;

	}
	
	// Update is called once per frame
	void Update () {
		if (fly == true) {
			
			if (lerpStartEngine < 0.7f) {
				// At 60 fps each step closes about 0.67% of the gap to 1, so 0.7 is reached after
				// roughly 180 frames, about 3 s.
				lerpStartEngine = Mathf.Lerp (lerpStartEngine, 1, Time.smoothDeltaTime *0.4f);
				GetComponent<AudioSource> ().pitch = lerpStartEngine;
			} else {
				fly = false;
			}
		}
	}
	void RepeatSound()
	{
		GetComponent<AudioSource>().PlayOneShot(jetSounds[0],1f);

	}

	public void CheckPoints()
	{
		GetComponent<AudioSource>().PlayOneShot(clearedSound,1f);

	}
	public void BeforeTakeOff()
	{
		if (oneTime) {
			fly = true;
			GetComponent<AudioSource> ().PlayOneShot (jetSounds[0], 1f);

			InvokeRepeating("RepeatSound",3.9f,3.9f);
			oneTime = false;
		}
	}
	void Repeat()
	{

		oneTime2 = true;
		AfterTakeOff ();
	}
	public void AfterTakeOff()
	{
	}
}
