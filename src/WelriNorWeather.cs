/*
 * Sets the scene skybox once at start from the shared index GlobalData.gGameSkyBox, and picks a
 * random skybox when that index matches none of the listed cases.
 */
using UnityEngine;

[System.Serializable]
public class WelriNorWeather : MonoBehaviour
{
    public Material[] skybox = new Material[3];

    public void Start()
    {
        int currentSkyboxIndex = GlobalData.gGameSkyBox;
        
        if (currentSkyboxIndex == 0)
            RenderSettings.skybox = skybox[0];
        else if (currentSkyboxIndex == 1)
            RenderSettings.skybox = skybox[1];
        else if (currentSkyboxIndex == 2)
            RenderSettings.skybox = skybox[2];
        else if (currentSkyboxIndex == 3)
            RenderSettings.skybox = skybox[3];
        else if (currentSkyboxIndex == 4)
            RenderSettings.skybox = skybox[4];
        else
        {
            // Random skybox
            GlobalData.gGameSkyBox = Random.Range(0, 3);
            // With integer arguments Random.Range leaves out the upper bound, so this gives 0, 1
            // or 2. Storing the result back means later readers of the global see the same choice.
            RenderSettings.skybox = skybox[GlobalData.gGameSkyBox];
        }
    }
}
