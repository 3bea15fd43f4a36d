/*
 * Mirrors the assigned switch's toggle events onto this object's Light, enabling it when on.
 */
using UnityEngine;

public class ToggleableLight : MonoBehaviour
{
    public ToggleInteractable lightSwitch;
    private new Light light;

    private void Awake()
    {
        light = GetComponent<Light>();
        lightSwitch.OnToggle += ToggleLight;
    }

    private void ToggleLight(bool on)
    {
        light.enabled = on;
    }
}
