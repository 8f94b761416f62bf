using UnityEngine;

/// <summary>
/// Sits on the Dog and gives the view back to the dog's own camera.
/// </summary>
public class SearchCoint : MonoBehaviour
{
    public GameObject dogCamera;

    public void RestoreCamera()
    {
        dogCamera.SetActive(true);
    }
}
