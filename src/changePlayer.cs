using UnityEngine;

/// <summary>
/// Keeps the player object in horse control and the car controller off.
/// </summary>
public class changePlayer : MonoBehaviour {
	public GameObject player;
	public GameObject car;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// Re-applied every frame, so anything enabling the car elsewhere is undone on the next
		// frame.
		player.GetComponent<HorseController>().enabled = true;
		car.GetComponent<RCCCarControllerV2>().enabled = false;
	}
}
