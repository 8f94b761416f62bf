using UnityEngine;

/// <summary>
/// Sets the saved "lvl" progress to 2 when anything enters this trigger.
/// </summary>
public class levelunloker : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnTriggerEnter(){
		// Overwrites the saved value, even if it was higher.
		PlayerPrefs.SetInt ("lvl", 2);
	}
}
