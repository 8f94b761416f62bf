using UnityEngine;

/// <summary>
/// Sets the saved "lvl" progress to 3 when anything enters this trigger.
/// </summary>
public class levelunloker3 : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnTriggerEnter(){
		// Any collider triggers this, and it overwrites a higher saved value.
		PlayerPrefs.SetInt ("lvl", 3);
		Debug.Log("LEVEL 2 UNLOCK");
	}
}
