/*
 * Follows a target as a chase camera with three modes, switched by the C key or a touch button
 * drawn in OnGUI. Update picks each mode's goal distance and height and eases smoothed copies
 * toward them. LateUpdate then places the camera from the smoothed values after the target has
 * moved.
 */
using UnityEngine;
 
public class SmoothFollowBB : MonoBehaviour {
    public Transform target;
    public static bool show=true;
    public Texture2D camButtonT;
    private Rect camRect;
    private Rect camRectP;
    private Rect camRectN;
    float distance = 30f;
    float height = 1f;
    private float dist;
    private float ht;
    private float angle;
    private float lerpDist;
    private float lerpHeight;
    private float lerpAngle;
    int camPos;
    public Camera cockPitCamera;

    void Awake()
    {
         

    }
        void Start()
        {
        // Button heights also use Screen.width, so the button keeps its shape across aspect
        // ratios; the pressed rect is slightly larger and shifted up-left.
        camRectN = new Rect(Screen.width * 0.07f, Screen.height * 0.01f, Screen.width * 0.07f, Screen.width * 0.06f);
        camRectP = new Rect(Screen.width * 0.065f, Screen.height * 0.005f, Screen.width * 0.0725f, Screen.width * 0.0625f);
        camRect = camRectN;
        dist = HeliController.currentSpeed;
        ht = height;
        camPos = 0;
        angle = 6;

        lerpDist = dist;
        lerpHeight = ht;
        lerpAngle = angle;
    }
 
    void LateUpdate () {
        if (!target)
        {
            Destroy(gameObject);
            return;
        }

            // Puts the camera lerpDist behind the target along its forward axis and lerpHeight
            // above, aims at it, then lowers pitch by lerpAngle and copies the target's yaw.
            transform.position = target.position;
            transform.position -= target.forward * (lerpDist);
        transform.position += Vector3.up * (lerpHeight);
            transform.LookAt (target);
            transform.localEulerAngles = new Vector3(transform.localEulerAngles.x - lerpAngle, target.localEulerAngles.y, transform.localEulerAngles.z);
        

    }

    void Update()
    {


        foreach (Touch t in Input.touches)
        {
            // Touch y counts from the bottom and GUI y from the top, so y is flipped before the
            // hit test.
            Vector2 pos = new Vector2(t.position.x, Screen.height - t.position.y);

            if (camRect.Contains(pos))
            {
                camRect = camRectP;
                
                // The mode advances only when a touch ends inside the button, not while it is
                // held.
                if(t.phase==TouchPhase.Ended)
                {
                    camPos++;
                }
            }
            else
            {
                camRect = camRectN;
            }
        }
            if (Input.touchCount == 0)
            {
                camRect = camRectN;
            }


        if (Input.GetKeyDown(KeyCode.C))
        {
            camPos++;
        }
        if (camPos >= 3)
        {
            camPos = 0;
        }

        // Mode 0 trails at a speed-based distance clamped to 7 to 9. Mode 1 uses a negative
        // distance, which puts the camera 5 units ahead. Mode 2 sits 10 back and 10 up.
        switch (camPos)
        {
            case 0:
                {
                    ht = 1f;

                    this.gameObject.GetComponent<Camera>().enabled = true;
                    dist = Mathf.Clamp(HeliController.currentSpeed, 7, 9);
                    angle = 0;
                    break;
                }
            case 1:
                {
                    ht = 0f;
                    dist = -5;
                    angle = 0f;
                    break;
                }


            case 2:
                {
                    ht = 10f;
                    dist = 10f;

                    this.gameObject.GetComponent<Camera>().enabled = true;
                    angle = 0.5f;
                    break;
                }

        }

        // Each frame closes a deltaTime times 2 share of the gap, about 3% at 60 fps; the angle
        // eases toward HeliController.angle.
        lerpDist = Mathf.Lerp(lerpDist, dist, Time.deltaTime * 2f);
        lerpHeight = Mathf.Lerp(lerpHeight, ht, Time.deltaTime * 2f);
        lerpAngle = Mathf.Lerp(lerpAngle, HeliController.angle, Time.deltaTime * 2f);
    }


    void OnGUI()
    {
        if (show && !GameManager.GameOver  && !GameManager.LevelCleared)
        {
            GUI.DrawTexture(camRect, camButtonT);
        }
    }
}
