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
        // Camera.current is set only while a camera renders, as in the editor; in play mode the
        // main camera is faced. With neither, the rotation is kept.
        Camera cam = Camera.current != null ? Camera.current : Camera.main;
        if (cam == null)
        {
            return;
        }
        
        // Using its own height for y makes the object turn only around the vertical axis.
        transform.LookAt(new Vector3(cam.transform.position.x, transform.position.y, cam.transform.position.z));
    }
}
