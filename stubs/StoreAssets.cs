// Replacements for two store assets the animal scripts read: the realistic car controller's
// pieces (RCCCarControllerV2, RCCMobileButtons, RCCUIController) and the minimap's item
// (bl_MiniMapItem). Only the members the scripts use.
using UnityEngine;

public class RCCCarControllerV2 : MonoBehaviour
{
    public enum MobileGUIType { UIController, NGUIController }

    public bool autoFindButtons = true;
    public bool mobileController;
    public MobileGUIType _mobileControllerType;
}

public class RCCMobileButtons : MonoBehaviour
{
    public GameObject catchButton;
}

/// <summary>An on-screen button: input is 1 while it is held, else 0.</summary>
public class RCCUIController : MonoBehaviour
{
    public bool pressing;

    public float input { get { return pressing ? 1 : 0; } }
}

/// <summary>An icon on the minimap; visible tells whether it is shown there.</summary>
public class bl_MiniMapItem : MonoBehaviour
{
    public bool visible = true;

    public void HideItem() { visible = false; }
    public void ShowItem() { visible = true; }
}
