using UnityEngine;

/// <summary>
/// Kinds of player interaction an object supports.
/// </summary>
public enum Interaction
{
    Toggle,
    Rotate,
    Slide,
    Grab
}

/// <summary>
/// Explicit numeric values, which must stay in step with the project's layer indices.
/// </summary>
public enum Layers
{
    Default = 0,
    Grabbed = 8
}

/// <summary>
/// An object that still needs putting right until IsAdjusted is true.
/// </summary>
public class Adjustable : MonoBehaviour
{
    public bool IsAdjusted { get; set; }
}
