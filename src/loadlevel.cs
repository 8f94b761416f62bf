using UnityEngine;

/// <summary>
/// Loads the scene "level-2" when an object tagged "Player" enters the trigger.
/// </summary>
public class loadlevel : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnTriggerEnter(Collider other){
		Debug.Log("Inside OnTrigger");
		if(other.gameObject.tag == "Player"){
		Debug.Log("Inside if statement");
		// The scene must be in the build settings under exactly this name.
		Application.LoadLevel("level-2");
		}
	}
}
