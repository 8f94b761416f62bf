using UnityEngine;

public class AccelerometerCalibrator : MonoBehaviour {

    static Vector3 FirstInput;
    public static Vector3 CalliberatedInput;

    // Use this for initialization
    void Start () {
        FirstInput = Vector3.zero;
    }
	
	// Update is called once per frame
	void Update () {
        // Reading relative to the one captured by Calliberate. Until that is called, the offset is
        // zero.
        CalliberatedInput = Input.acceleration - FirstInput;
    }
    public static void Calliberate()
    {
        FirstInput = Input.acceleration;
    }
}
