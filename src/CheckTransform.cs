using UnityEngine;
using UnityEngine.UI;

public class CheckTransform : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
        // Shows the Player-tagged object's height, looking it up every frame.
        gameObject.GetComponent<Text>().text = GameObject.FindGameObjectWithTag("Player").transform.position.y.ToString();
	}
}
