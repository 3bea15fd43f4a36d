using System;
using UnityEngine;

/// <summary>
/// A switch that holds its state and raises OnToggle with the new state each time it is toggled.
/// </summary>
public class ToggleInteractable : MonoBehaviour
{
    public bool isOn = true;
    public event Action<bool> OnToggle;

    public void Toggle()
    {
        isOn = !isOn;
        OnToggle?.Invoke(isOn);
    }
}
