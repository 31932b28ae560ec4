/*
 * Bobs an object along its local y axis between two random bounds around its starting height,
 * starting in a random direction, and in the ending scene plays a falling sound once at start.
 */
using UnityEngine;

[System.Serializable]
public class OurForcesUpDown : MonoBehaviour
{
    public Vector3 startPos;

    public float randomUp;
    public float randomDown;
    public float speed;
    public bool goingUp = false;
    public bool bEndingScene = false;

    public AudioClip soundFalling;

    // Use this for initialization
    public void Start()
    {
        startPos = transform.localPosition;

        // Example: start y 10 gives an upper turn point in 11.5–12.5 and a lower one in 7.5–8.5.
        randomUp = startPos.y + Random.Range(1.5f, 2.5f);
        randomDown = startPos.y - Random.Range(1.5f, 2.5f);

        // The step is applied per frame and not scaled by deltaTime, so bob speed follows frame
        // rate.
        speed = Random.Range(0.001f, 0.002f);

        int ranDir = Random.Range(0, 2);
        if(ranDir == 0)
            goingUp = true;
        else if(ranDir == 1)
            goingUp = false;
        else
            Debug.LogError("ranDir error!");
        if(bEndingScene)
        {
            soundFalling = (AudioClip)Resources.Load(WelriNorFilePath.SoundFxB17CrashDown, typeof(AudioClip));
            if (audio && GlobalData.gOptionSoundFX != 0)
                audio.PlayOneShot(soundFalling);
        }
    }

    // Update is called once per frame
    public void Update()
    {
        // A time scale of zero freezes the bob.
        if (Time.timeScale > 0)
            UpDown();
    }

    public void UpDown()
    {
        if (goingUp)
        {
            float updateY = transform.localPosition.y + speed;
            transform.localPosition = new Vector3(transform.localPosition.x, updateY, transform.localPosition.z);

            // Direction flips only after a bound is crossed, so the object can overshoot it by up
            // to one step.
            if (transform.localPosition.y >= randomUp)
                goingUp = false;

        }
        else
        {
            float updateY = transform.localPosition.y - speed;
            transform.localPosition = new Vector3(transform.localPosition.x, updateY, transform.localPosition.z);

            if (transform.localPosition.y <= randomDown)
                goingUp = true;
        }
    }


}
