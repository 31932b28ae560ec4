/*
 * Loads three effect clips from Resources in Start and plays them as one-shots on the attached
 * AudioSource. Each Play method does nothing while GlobalData.gOptionSoundFX is 0.
 */
using UnityEngine;

[System.Serializable]
public class MoGUISound : MonoBehaviour
{
    public AudioClip soundBolt;
    public AudioClip soundJamming;
    public AudioClip soundFire;

    void Start()
    {
        soundBolt = Resources.Load(WelriNorFilePath.Sound_Fx_Bolt_Action, typeof(AudioClip)) as AudioClip;
        soundJamming = Resources.Load(WelriNorFilePath.Sound_Fx_Gun_Jamming, typeof(AudioClip)) as AudioClip;
        soundFire = Resources.Load(WelriNorFilePath.Sound_Fx_Cal50_Single_Fire_2D, typeof(AudioClip)) as AudioClip;
    }

    public void PlayBolt()
    {
        if (GlobalData.gOptionSoundFX != 0)
        {
            // Volume is set on the shared source before each one-shot, so jamming plays at 0.8
            // while bolt and fire play at 0.5.
            audio.volume = .5f;
            audio.PlayOneShot(soundBolt);
        }
    }

    public void PlayJamming()
    {
        if (GlobalData.gOptionSoundFX != 0)
        {
            audio.volume = .8f;
            audio.PlayOneShot(soundJamming);
        }
    }

    public void PlayFire()
    {
        if (GlobalData.gOptionSoundFX != 0)
        {
            audio.volume = .5f;
            audio.PlayOneShot(soundFire);
        }
    }

    /////////////////////////////////////////////
    //main
    /////////////////////////////////////////////
    void Main()
    {
    }
}
