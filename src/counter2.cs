using UnityEngine;

public class counter2 : MonoBehaviour {

	public int animalCount2;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		GetComponent<UnityEngine.UI.Text>().text = animalCount2.ToString();
	}

}
