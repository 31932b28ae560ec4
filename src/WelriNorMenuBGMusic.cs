/*
 * Plays looping menu music and one-shot result clips through one AudioSource, gated by
 * GlobalData.gOptionSoundBM. Start loads the four clips and adds an AudioSource if none exists.
 * PlaySound picks a clip by type code. Update stops playback whenever the option is 0, and
 * OnApplicationPause keeps the playback position across a pause.
 */
using UnityEngine;

[System.Serializable]
public class WelriNorMenuBGMusic : MonoBehaviour
{
    static public int TypeSoundIntro = 101;
    static public int TypeSoundLobby = 102;
    static public int TypeSoundSuccess = 201;
    static public int TypeSoundFailed = 202;

    public AudioClip soundIntro;
    public AudioClip soundLobby;
    public AudioClip soundSuccess;
    public AudioClip soundFailed;

    float currentSoundTime;
    bool wasPlaying;

    void Start()
    {
        SetAudioClip();

        // With no AudioSource attached, one is added and set not to loop, with a 0 to 1 distance
        // range.
        if (!audio)
        {
            gameObject.AddComponent<AudioSource>();

            audio.loop = false;
            audio.minDistance = 0;
            audio.maxDistance = 1;

            Debug.LogWarning("no audio source");
        }
    }

    void PlayLobby()
    {
        // Starts only when nothing is playing, so repeated calls don't restart the looping track.
        if (!audio.isPlaying)
        {
            audio.loop = true;
            audio.clip = soundLobby;
            audio.Play();
        }
    }

    void PlaySuccess()
    {
        // PlayOneShot layers the clip over whatever plays and leaves audio.clip unchanged.
        audio.PlayOneShot(soundSuccess);
    }

    void PlayFailed()
    {
        audio.PlayOneShot(soundFailed);
    }

    public void StopPlay()
    {
        // Resumes audio.clip when the music option is non-zero; it stops playback only when the
        // option is 0.
        if (GlobalData.gOptionSoundBM != 0)
            audio.Play();
        else
            audio.Stop();
    }

    public void PlaySound(int type)
    {
        if (GlobalData.gOptionSoundBM == 0)
            return;

        // The intro code clears the clip and logs an error instead of playing soundIntro. Unknown
        // codes, such as 150, take the same path.
        if (type == TypeSoundIntro)
        {
            audio.clip = null;
            Debug.LogError("type error! intro.");
        }
        else if (type == TypeSoundLobby)
            PlayLobby();
        else if (type == TypeSoundSuccess)
            PlaySuccess();
        else if (type == TypeSoundFailed)
            PlayFailed();
        else
        {
            audio.clip = null;
            Debug.LogError("type error!, type: " + type);
        }
    }

    void SetAudioClip()
    {
        soundIntro = Resources.Load(WelriNorFilePath.Sound_Intro, typeof(AudioClip)) as AudioClip;
        soundLobby = Resources.Load(WelriNorFilePath.Sound_Lobby, typeof(AudioClip)) as AudioClip;
        soundSuccess = Resources.Load(WelriNorFilePath.Sound_Mission_Success, typeof(AudioClip)) as AudioClip;
        soundFailed = Resources.Load(WelriNorFilePath.Sound_Mission_Failed, typeof(AudioClip)) as AudioClip;
    }

    void Update()
    {
        if (GlobalData.gOptionSoundBM == 0 && audio.isPlaying)
            audio.Stop();
    }

    void OnApplicationPause(bool pauseStatus)
    {
        if (pauseStatus)
        {
            // On pause the position and playing state are saved. On resume, playback restarts only
            // if it was playing and music is still on, and the saved time is restored either way.
            currentSoundTime = audio.time;
            wasPlaying = audio.isPlaying;
        }
        else
        {
            if (wasPlaying && GlobalData.gOptionSoundBM != 0)
                audio.Play();

            audio.time = currentSoundTime;
        }
    }

    /////////////////////////////////////////////
    //main
    /////////////////////////////////////////////
    void Main()
    {
    }
}
