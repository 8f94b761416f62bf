using UnityEngine;

/// <summary>
/// The player's controller: the Vertical axis moves it forward and back, the Horizontal axis turns
/// it. It holds still while stoppingPlayer is set.
/// </summary>
public class HorseController : MonoBehaviour
{
    public static bool stoppingPlayer;
    public float speed = 5f;
    public float turnSpeed = 90f;

    // Update is called once per frame
    void Update()
    {
        if (stoppingPlayer)
        {
            return;
        }
        transform.Translate(Vector3.forward * Input.GetAxis("Vertical") * speed * Time.deltaTime);
        transform.Rotate(new Vector3(0, Input.GetAxis("Horizontal") * turnSpeed * Time.deltaTime, 0));
    }
}
