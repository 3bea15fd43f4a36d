/*
 * Tests the sounds, the music, the lamp and the pull toward the switch through the stubs' static
 * Input and RuntimeManager state. Each test starts from released input and builds its scenes at
 * new x positions.
 */
using System;
using System.Linq;
using FMODUnity;
using UnityEngine;
using Xunit;

// One class: the stand-ins' state is shared. Scenes stand 100 m apart.
public class GameTests
{
    /// <summary>
    /// Objects are kept globally, so each Scene is placed 100 m past the last, out of reach of
    /// earlier scenes' colliders.
    /// </summary>
    private static float x;

    public GameTests()
    {
        // Input is static, so one test's axes and buttons would otherwise leak into the next.
        Input.axes.Clear();
        Input.buttons.Clear();
    }

    [Fact]
    public void PlayStartsTheEventAndItsActionStopsThatInstance()
    {
        var stop = SoundFacade.PlayLightOff();
        var sound = RuntimeManager.instances.Last();
        Assert.Equal(("event:/oggetti/ligthOff", true), (sound.path, sound.isPlaying));
        stop();
        Assert.False(sound.isPlaying);
    }

    [Fact]
    public void DistanceSoundsSetDistanceToOneOverDistancePlusOne()
    {
        // The points are 3 m apart, so the expected value is 1 / (3 + 1) = 0.25.
        SoundFacade.PlayHumming(new Vector3(0, 0, 0), new Vector3(0, 3, 0));
        Assert.Equal(0.25f, RuntimeManager.instances.Last().parameters["Distance"]);
    }

    [Fact]
    public void StopMusicStopsOnlyTheLastPlayMusic()
    {
        var music = new GameObject().AddComponent<MusicContext>();
        music.StopMusic();
        music.PlayMusic();
        music.PlayMusic();
        music.StopMusic();
        // The first StopMusic comes before any PlayMusic. TakeLast(2) yields the first and second
        // instances, so only the second is expected stopped.
        Assert.Equal(new[] { true, false }, RuntimeManager.instances.TakeLast(2).Select(sound => sound.isPlaying));
    }

    [Fact]
    public void LampFollowsEachToggleOfItsSwitch()
    {
        var scene = new Scene(x += 100);
        var lightSwitch = scene.lightSwitch.GetComponent<ToggleInteractable>();
        lightSwitch.Toggle();
        Assert.False(scene.lamp.GetComponent<Light>().enabled);
        lightSwitch.Toggle();
        Assert.True(scene.lamp.GetComponent<Light>().enabled);
    }

    [Fact]
    public void FocusTurnsOntoTheSwitchInTenStepsAndHoldsTheViewUntilFire1AdjustsIt()
    {
        var scene = new Scene(x += 100);
        Input.axes["Vertical"] = 1;
        scene.Frames(12);
        var pulledAt = scene.player.transform.position;
        scene.Frames(9);
        Assert.Equal((pulledAt, 0), (scene.player.transform.position, MathF.Round(scene.AngleOff)));
        Input.buttons.Add("Fire1");
        Input.axes["Mouse X"] = 45;
        scene.Frames(2);
        Assert.Equal((false, true), (scene.lamp.GetComponent<Light>().enabled, scene.lightSwitch.GetComponent<Adjustable>().IsAdjusted));
        Assert.NotEqual(pulledAt, scene.player.transform.position);
        // Mouse X 45 × turnSpeed 2 is 90° for each frame the controller moves, so about 90° means
        // one of the two frames turned.
        Assert.Equal(90, scene.AngleOff, 2.0);
    }

    [Fact]
    public void NothingPullsWhenInvisibleOutOfDistanceAdjustedDisabledOrWhileInteracting()
    {
        Input.axes["Vertical"] = 1;
        foreach (var setUp in new Action<Scene>[]
        {
            scene => scene.lightSwitch.GetComponent<Renderer>().isVisible = false,
            scene => scene.player.GetComponent<OCDFocus>().distance = 1,
            scene => scene.lightSwitch.GetComponent<Adjustable>().IsAdjusted = true,
            scene => scene.lightSwitch.GetComponent<Adjustable>().enabled = false,
            scene =>
            {
                // This moves the lamp, putting its Collider 1 m ahead, within reach. With Fire1
                // held, IsInteracting never resets during the 20 frames.
                scene.lamp.AddComponent<Collider>().transform.position = scene.player.transform.position + new Vector3(0, 0, 1);
                Input.buttons.Add("Fire1");
            },
        })
        {
            var scene = new Scene(x += 100);
            setUp(scene);
            scene.Frames(20);
            // Twenty frames at walkSpeed 0.1 with Vertical 1 bring a straight walk from z = 0 to z
            // = 2.
            Assert.Equal(2, scene.player.transform.position.z, 0.01);
        }
    }
}
