using UnityEngine;

/// <summary>
/// Plays this object's AudioSource at random intervals.
/// </summary>
public class audio5 : MonoBehaviour {
	public float delay ;
	// Use this for initialization

	void Start () {
		// The int overload gives a whole number of seconds from 6 to 11.
		delay = Random.Range(6,12);
	}
	
	// Update is called once per frame
	void Update () {
       	delay -= Time.deltaTime;
       if(delay < 0f){
       		GetComponent<AudioSource>().Play();
       		delay = Random.Range(6,12);
		}
	}
}
