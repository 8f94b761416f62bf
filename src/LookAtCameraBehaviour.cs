using UnityEngine;

[ExecuteInEditMode]
public class LookAtCameraBehaviour : MonoBehaviour
{
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        // Camera.current can be null when no camera is rendering. In that case the rotation is
        // kept.
        if (Camera.current == null)
        {
            return;
        }
        
        // Using its own height for y makes the object turn only around the vertical axis.
        transform.LookAt(new Vector3(Camera.current.transform.position.x, transform.position.y, Camera.current.transform.position.z));
    }
}
