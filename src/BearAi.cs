using UnityEngine;

/// <summary>
/// Catchable bear, with the lion's patrol, flee and catch logic.
/// </summary>
public class BearAi : lionAi
{
}
