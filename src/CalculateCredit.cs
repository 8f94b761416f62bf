using UnityEngine;
using UnityEngine.UI; 

public class CalculateCredit : MonoBehaviour {
	// Use this for initialization
	void Start () {

	}

	// Update is called once per frame
	void Update () {
        // Read every frame, so changes show at once. A missing key shows 0.
        this.gameObject.GetComponent<Text>().text = "CREDITS: "+PlayerPrefs.GetInt("Credits");
	}
}
