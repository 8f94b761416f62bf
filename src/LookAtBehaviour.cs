using UnityEngine;

/// <summary>
/// Also updates in the editor. A null Target leaves the rotation unchanged.
/// </summary>
[ExecuteInEditMode]
public class LookAtBehaviour : MonoBehaviour
{
    public Transform Target;
    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
        if (Target != null)
        {
            transform.LookAt(Target);
        }
    }
}
