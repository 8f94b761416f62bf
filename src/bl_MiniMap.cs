/// <summary>
/// Where The miniMap camera is located in the hierarchy
/// </summary>
public enum Alignment
{
    /// <summary>
    /// Unity saves enum fields by number, so renumbering changes saved inspector choices.
    /// </summary>
    None = 0,
    LeftTop = 1,
    RightTop = 2,
    LeftBot = 3,
    RightBot = 4,
    MiddleTop = 5,
    MiddleBot = 6,
}

/// <summary>
/// Effect applied to a map item icon
/// </summary>
public enum ItemEffect
{
    Pulsing = 0,
    Fade = 1,
    None = 2,
}
