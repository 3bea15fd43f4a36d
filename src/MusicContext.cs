/*
 * Starts game music and keeps the returned stop callback; StopMusic invokes it, if set.
 */
using System;
using UnityEngine;

public class MusicContext : MonoBehaviour
{
    private Action stopMusic;
    public void PlayMusic() {
        stopMusic = SoundFacade.PlayGameMusic();
    }
    public void StopMusic() {
        if (stopMusic != null) {
            stopMusic();
        }
    }
}
