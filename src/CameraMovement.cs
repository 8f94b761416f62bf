using UnityEngine;

public class CameraMovement : MonoBehaviour {
    NavMeshAgent navMesh;
    /// <summary>
    /// Static, so shared by every instance. counter must stay within points.
    /// </summary>
    public static bool cameraZoom;
    public static int counter;
    public GameObject[] points;
	// Use this for initialization
	void Start () {
        navMesh = GetComponent<NavMeshAgent>();
        cameraZoom = false;
        
	}
	
	// Update is called once per frame
	void Update () {
        if (cameraZoom)
        {
            // The destination is refreshed every frame while cameraZoom is set.
            navMesh.SetDestination(points[counter].transform.position);
        }
	}
}
