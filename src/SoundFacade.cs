/*
 * Wraps FMOD Studio event playback. Each Play method builds an event path from a bank folder and a
 * name, starts a new instance and returns an Action that stops it with fade-out. The noise
 * variants first set the event's Distance parameter from the two given positions. Callers keep the
 * returned Action to stop the sound later.
 */
using System;
using FMOD.Studio;
using FMODUnity;
using UnityEngine;

public static class SoundFacade
{
    // Musica
    public static Action PlayEndMusic() => Play(Create("musica", "endMusic"));
    public static Action PlayGameMusic() => Play(Create("musica", "gameMusic"));
    public static Action PlayMainMenuMusic() => Play(Create("musica", "main"));

    // Oggetti
    public static Action PlayGlassDown() => Play(Create("oggetti", "glassDown"));
    public static Action PlayGlassPick() => Play(Create("oggetti", "glassPick"));
    public static Action PlayChair() => Play(Create("oggetti", "chair"));
    public static Action PlayCloseDrawer() => Play(Create("oggetti", "closeDrawer"));
    public static Action PlayCloseWindow() => Play(Create("oggetti", "closeWindow"));
    public static Action PlayCoperte() => Play(Create("oggetti", "coperte"));
    public static Action PlayLightOff() => Play(Create("oggetti", "ligthOff"));
    public static Action PlayMoveBook() => Play(Create("oggetti", "moveBook"));
    public static Action PlayRadioOff() => Play(Create("oggetti", "radioOff"));
    public static Action PlayTvOff() => Play(Create("oggetti", "tvOff"));

    // Personaggio
    public static Action PlayBreathNervous() => Play(Create("pg", "breathNervous"));
    public static Action PlayBreathNervous2() => Play(Create("pg", "breathNervous2"));
    public static Action PlayOhShit() => Play(Create("pg", "ohShit"));
    public static Action PlayPassi() => Play(Create("pg", "passi"));
    public static Action PlaySospiroOk() => Play(Create("pg", "sospiroOk"));

    // Rumore ambiente
    public static Action PlayHumming(Vector3 characterPosition, Vector3 sourcePosition) => 
        PlayBasedOnDistance("ambientali", "humming", characterPosition, sourcePosition);

    public static Action PlayTvNoise(Vector3 characterPosition, Vector3 sourcePosition) =>
        PlayBasedOnDistance("oggetti", "tvNoise", characterPosition, sourcePosition);

    public static Action PlayRadioNoise(Vector3 characterPosition, Vector3 sourcePosition) =>
        PlayBasedOnDistance("oggetti", "radioNoise", characterPosition, sourcePosition);

    /// <summary>
    /// Builds paths such as event:/musica/gameMusic; each call creates a fresh instance, so
    /// repeated calls start separate instances.
    /// </summary>
    private static EventInstance Create(string bank, string name) => RuntimeManager.CreateInstance($"event:/{bank}/{name}");

    private static Action Play(EventInstance sound)
    {
        sound.start();

        // The closure captures this instance, so calling the Action stops only the sound it
        // started, and ALLOWFADEOUT lets the event's fade-out play.
        return () => sound.stop(STOP_MODE.ALLOWFADEOUT);
    }

    private static Action PlayBasedOnDistance(string bank, string name, Vector3 characterPosition, Vector3 sourcePosition)
    {
        var sound = Create(bank, name);
        // The parameter is looked up by name, and its value is set before start() so it applies
        // from the beginning of playback.
        sound.getParameter("Distance", out var distanceParameter);
        distanceParameter.setValue(DistanceBetween(characterPosition, sourcePosition));
        sound.start();

        return () => sound.stop(STOP_MODE.ALLOWFADEOUT);
    }

    /// <summary>
    /// Maps distance to a value in (0, 1]. At 0 metres it gives 1, at 1 metre 0.5 and at 3 metres
    /// 0.25, and it falls toward 0 as the distance grows.
    /// </summary>
    private static float DistanceBetween(Vector3 from, Vector3 to) => 1/((to - from).magnitude + 1);
}
