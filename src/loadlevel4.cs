/*
 * Loads level-4 once both a sheep and the player have entered this trigger.
 */
using UnityEngine;

public class loadlevel4 : MonoBehaviour {
	bool isSheepPresent;
	bool isDogPresent;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	   if(isSheepPresent && isDogPresent)
	   Application.LoadLevel("level-4");
	}

	void OnTriggerEnter(Collider other){
		Debug.Log("Inside OnTrigger");
		if(other.gameObject.tag == "Player"){
		Debug.Log("dog detected");
		isDogPresent = true;
		}else if(other.gameObject.tag == "Sheep"){
			Debug.Log("sheep detected");
			isSheepPresent = true;
			// A sheep entering clears isDogPresent, so the player must enter after the sheep;
			// neither flag is cleared on exit.
			isDogPresent = false;
		}
	}
}
