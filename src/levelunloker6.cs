using UnityEngine;

/// <summary>
/// Final unlock: it sets both "lvl" and "final" to 6.
/// </summary>
public class levelunloker6 : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnTriggerEnter(){
		PlayerPrefs.SetInt ("lvl", 6);
		// Stored separately from "lvl", so later writes to "lvl" leave "final" untouched.
		PlayerPrefs.SetInt ("final", 6);
	}
}
