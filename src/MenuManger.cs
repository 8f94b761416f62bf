using UnityEngine;

/// <summary>
/// The menu's level loader. async1 is the running load, which FillThisImage shows as a bar.
/// </summary>
public class MenuManger : MonoBehaviour
{
    public static AsyncOperation async1;

    public void LoadLevel(int level)
    {
        async1 = Application.LoadLevelAsync(level);
    }
}
