using UnityEngine;

public class RotateBehaviour : MonoBehaviour
{
    public Vector3 RotationAmount;
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        // RotationAmount is in degrees per second per axis. For example, (0, 90, 0) gives a
        // quarter turn every second.
        transform.Rotate(RotationAmount*Time.deltaTime);
    }
}
