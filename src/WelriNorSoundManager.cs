/*
 * Unity component whose per-frame Update hook has an empty body.
 */
using UnityEngine;

[System.Serializable]
public class WelriNorSoundManager : MonoBehaviour
{
    public void Update()
    {
    }
}
