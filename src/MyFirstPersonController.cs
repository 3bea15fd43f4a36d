using UnityEngine;

/// <summary>
/// The player's own walking and turning: "Mouse X" turns, "Vertical" walks forward.
/// </summary>
public class MyFirstPersonController : MonoBehaviour
{
    public float walkSpeed = 0.1f;
    public float turnSpeed = 2f;
    private bool isMoveViewEnabled = true;

    public void SetMoveViewEnabled(bool isEnabled)
    {
        isMoveViewEnabled = isEnabled;
    }

    private void Update()
    {
        if (!isMoveViewEnabled) return;
        transform.Rotate(new Vector3(0, Input.GetAxis("Mouse X") * turnSpeed, 0));
        transform.position += transform.forward * (Input.GetAxis("Vertical") * walkSpeed);
    }
}
