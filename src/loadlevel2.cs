using UnityEngine;

/// <summary>
/// Loads the scene "level-3" when the car's collider, tagged "Car Collider", enters the trigger.
/// </summary>
public class loadlevel2 : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnTriggerEnter(Collider other){
		Debug.Log("Inside OnTrigger");
		if(other.gameObject.tag == "Car Collider"){
		Debug.Log("Inside if statement");
		// The scene must be in the build settings under exactly this name.
		Application.LoadLevel("level-3");
		}
	}
}
