/*
 * Loads the lobby clip from Resources and loops it on this object's AudioSource if the music
 * option is nonzero. Pausing saves the playback time and playing state, and resuming uses them to
 * restart and seek.
 */
using UnityEngine;

[System.Serializable]
public class RankingSound : MonoBehaviour
{
       
    public AudioClip soundLobby;

    private float currentSoundTime;
    private bool wasPlaying;

    public void Start()
    {
        soundLobby = (AudioClip)Resources.Load( WelriNorFilePath.Sound_Lobby, typeof(AudioClip) );
        if (audio)
        {
            audio.clip = soundLobby;
            audio.loop = true;
            if (GlobalData.gOptionSoundBM != 0)
                audio.Play();
        }
    }

    public void OnApplicationPause( bool pauseStatus )
    {
        if( pauseStatus )
        {
            currentSoundTime = audio.time;
            wasPlaying = audio.isPlaying;
        }
        else
        {
            if( wasPlaying && GlobalData.gOptionSoundBM != 0 )
                audio.Play();

            // The saved position is restored even when music stays stopped.
            audio.time = currentSoundTime;
        }
    }
}
