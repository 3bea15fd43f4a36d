/*
 * Each frame, finds the first visible, enabled, unadjusted Adjustable within distance while no
 * interaction runs, freezes player move and view, and turns toward it over rotationSteps frames.
 * The view is then locked and follows the object with LookAt. When nothing qualifies, control
 * returns to the player and the turn state resets.
 */
using UnityEngine;

public class OCDFocus : MonoBehaviour
{
    private MyFirstPersonController fpsController;
    private Camera camera;
    private Interactor interactor;
    private bool isCameraLocked;
    /// <summary>
    /// Null until the per-frame turn for the current target is computed, and again after a turn
    /// completes or focus drops.
    /// </summary>
    private float? angleStep;
    private Raycaster raycaster;
    private GameObject oldPointedObject;

    private int rotationSteps = 10;
    private int rotationCount;

    private Adjustable[] adjustables;
    private Vector3 normal;

    [Tooltip("In metri")]
    [Range(0, 5)]
    public float distance = 3f;

    private void Start()
    {
        fpsController = GetComponent<MyFirstPersonController>();
        camera = GetComponentInChildren<Camera>();
        interactor = GetComponentInChildren<Interactor>();
        raycaster = GetComponentInChildren<Raycaster>();
        adjustables = FindObjectsOfType<Adjustable>();
    }

    private void Update()
    {
        foreach (var adjustable in adjustables)
        {
            if (
                adjustable != null &&
                adjustable.GetComponent<Renderer>().isVisible &&
                Vector3.Distance(adjustable.transform.position, transform.position) < distance &&
                !adjustable.IsAdjusted &&
                adjustable.enabled &&
                !interactor.IsInteracting
            )
            {
                if (!isCameraLocked)
                {
                    FocusOnObject(adjustable.gameObject);
                }
                else
                {
                    transform.LookAt(adjustable.gameObject.transform);
                }
                // Only the first qualifying object, in FindObjectsOfType order, is handled per
                // frame.
                return;
            }
        }

        // Runs every frame without a target; only the first call after a focus does the final
        // LookAt.
        FocusOnObject(null);
    }

    private void FocusOnObject(GameObject obj)
    {
        if (obj == null)
        {
            isCameraLocked = false;
            fpsController.SetMoveViewEnabled(true);
            if (oldPointedObject != null) {
                transform.LookAt(oldPointedObject.transform);
                oldPointedObject = null;
            }
            rotationCount = 0;
            angleStep = null;
            return;
        }

        oldPointedObject = obj;
        fpsController.SetMoveViewEnabled(false);

        if (angleStep == null)
        {
            // Splits the total angle evenly: a 30 degree offset with 10 steps turns 3 degrees per
            // frame.
            angleStep = Vector3.Angle(transform.forward, obj.transform.position - transform.position) / rotationSteps;
            // With the target dead ahead the cross product is zero, so nothing turns, but the
            // steps still count toward the lock.
            normal = Vector3.Cross(transform.forward, obj.transform.position - transform.position);
            normal.Normalize();
        }

        transform.Rotate(angleStep.Value * normal);
        // The lock engages on the frame of the last of rotationSteps turns.
        if (++rotationCount == rotationSteps)
        {
            isCameraLocked = true;
            angleStep = null;
            rotationCount = 0;
        }
    }
}
