/*
 * Loads the scene named level-5 when a collider tagged Car Collider enters this trigger.
 */
using UnityEngine;


public class loadlevel5 : MonoBehaviour 
{
	void Start () 
	{
	}
	

	void Update () 
	{
	
	}

	void OnTriggerEnter (Collider other)
	{
		Debug.Log ("Inside OnTrigger");
		if(other.gameObject.tag == "Car Collider")
		{	
			Debug.Log ("Inside if statement");
			Application.LoadLevel ("level-5");	
		}

	}
}
