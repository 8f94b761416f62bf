using UnityEngine;

public class Credits : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
        // Read every frame; a missing Credits key shows as 0.
        gameObject.GetComponent<UnityEngine.UI.Text>().text = "CREDITS: " + PlayerPrefs.GetInt("Credits").ToString();
    }
}
