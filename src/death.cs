using UnityEngine;

/// <summary>
/// Stops the SheepAInew component on needObject and plays "death" here when the car touches this
/// trigger.
/// </summary>
public class death : MonoBehaviour {
	public SheepAInew sheep;
	public GameObject needObject;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnTriggerEnter(Collider other){
		Debug.Log("Inside OnTrigger");
		if(other.gameObject.tag == "Car Collider"){
		Debug.Log("inside if statment");
		needObject.GetComponent<SheepAInew>().enabled = false;
		gameObject.GetComponent<Animation>().Play("death");

		}
	}
}
