using UnityEngine;

/// <summary>
/// Catchable elephant, with the lion's patrol, flee and catch logic.
/// </summary>
public class ElephantAi : lionAi
{
}
