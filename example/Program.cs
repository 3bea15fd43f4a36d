/*
 * Plays the start of the game once from the console, in a Scene at x = 0. It starts the music and
 * a humming sound given the player's and the switch's positions, then runs Update frames in
 * labelled batches while pressing and releasing Fire1 twice. After each batch it prints the
 * position, the angle off the switch, the lamp and the adjusted flag. At the end it lists every
 * recorded sound instance.
 */
using System;
using FMODUnity;
using UnityEngine;

var scene = new Scene(0);
var music = scene.player.GetComponent<MusicContext>();
music.PlayMusic();
SoundFacade.PlayHumming(scene.player.transform.position, scene.lightSwitch.transform.position);
Step("start", 0);
// Vertical stays at 1 for the whole run, because Step clears only the buttons.
Input.axes["Vertical"] = 1;
Step("walk toward the switch", 10);
Step("pulled", 5);
Step("locked", 10);
Step("press Fire1", 1, true);
Step("release Fire1", 1);
Step("press Fire1 again", 1, true);
Step("release Fire1, walk on", 10);
music.StopMusic();
foreach (var sound in RuntimeManager.instances)
    Console.WriteLine($"{sound.path} playing {sound.isPlaying} {string.Join(", ", sound.parameters)}");

void Step(string what, int frames, bool fire1 = false)
{
    // Step holds Fire1 only for its own frames; any Step without fire1 releases every button.
    if (fire1) Input.buttons.Add("Fire1");
    else Input.buttons.Clear();
    scene.Frames(frames);
    Console.WriteLine($"{what,-22} {scene.player.transform.position} {scene.AngleOff:F1}° off, light " +
        $"{scene.lamp.GetComponent<Light>().enabled}, adjusted {scene.lightSwitch.GetComponent<Adjustable>().IsAdjusted}");
}

// Unity's part: a player and a lamp's switch, Awake, Start, then Update frames.
public class Scene
{
    public readonly GameObject player = new(), lightSwitch = new(), lamp = new();

    public Scene(float x)
    {
        player.transform.position = new Vector3(x, 0, 0);
        player.AddComponent<Camera>();
        player.AddComponent<MyFirstPersonController>();
        player.AddComponent<Raycaster>();
        player.AddComponent<Interactor>();
        player.AddComponent<OCDFocus>();
        player.AddComponent<MusicContext>();
        // The switch sits at (-1, 0, 4) from the player, whose forward starts as (0, 0, 1), so
        // AngleOff starts at acos(4/√17) ≈ 14.0°.
        lightSwitch.transform.position = new Vector3(x - 1, 0, 4);
        lightSwitch.AddComponent<Renderer>();
        lightSwitch.AddComponent<Collider>();
        lightSwitch.AddComponent<ToggleInteractable>();
        lightSwitch.AddComponent<Adjustable>();
        lamp.AddComponent<Light>();
        lamp.AddComponent<ToggleableLight>().lightSwitch = lightSwitch.GetComponent<ToggleInteractable>();
        // Every component is added before Awake is sent, and every Awake runs before any Start, so
        // a Start can look up components on its object.
        Send("Awake");
        Send("Start");
    }

    public float AngleOff => Vector3.Angle(player.transform.forward, lightSwitch.transform.position - player.transform.position);

    public void Frames(int count)
    {
        for (var i = 0; i < count; i++) Send("Update");
    }

    private void Send(string message)
    {
        // The player gets each message first, then the switch, then the lamp.
        foreach (var gameObject in new[] { player, lightSwitch, lamp }) gameObject.SendMessage(message);
    }
}
