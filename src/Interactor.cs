using UnityEngine;

/// <summary>
/// Uses the pointed object once each Fire1 press: toggles it and counts it as adjusted.
/// </summary>
public class Interactor : MonoBehaviour
{
    private Raycaster raycaster;

    public bool IsInteracting { get; private set; }

    private void Start()
    {
        raycaster = GetComponentInChildren<Raycaster>();
    }

    private void Update()
    {
        if (!Input.GetButton("Fire1"))
        {
            IsInteracting = false;
            return;
        }

        var pointedObject = raycaster.PointedObject;
        if (IsInteracting || pointedObject == null) return;

        IsInteracting = true;
        var toggle = pointedObject.GetComponent<ToggleInteractable>();
        if (toggle != null) toggle.Toggle();
        var adjustable = pointedObject.GetComponent<Adjustable>();
        if (adjustable != null) adjustable.IsAdjusted = true;
    }
}
