using UnityEngine;

/// <summary>
/// Finds the object whose Collider the view points at within reach.
/// </summary>
public class Raycaster : MonoBehaviour
{
    [Tooltip("In metri")]
    public float reach = 3f;

    public GameObject PointedObject =>
        Physics.Raycast(transform.position, transform.forward, out var hit, reach) ? hit.collider.gameObject : null;
}
