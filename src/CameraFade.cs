using UnityEngine;

/// <summary>
/// The ending scenes' camera fade: fadeOut darkens the screen over fadeTime seconds, then loads
/// level 0, where MenuManager opens the page in GlobalData.gMenuNum (the results).
/// </summary>
public class CameraFade : MonoBehaviour
{
	public float fadeTime = 1.5f;
	public Texture2D textureBlack;
	private float alpha;
	private bool fading;

	void Start()
	{
		textureBlack = (Texture2D)Resources.Load(WelriNorFilePath.TextureBlack, typeof(Texture2D));
	}

	// Sent by EndingScene and HaunebuInEndingScene when their scene is over.
	void fadeOut()
	{
		fading = true;
	}

	void Update()
	{
		if (!fading)
			return;
		alpha += Time.deltaTime / fadeTime;
		if (alpha >= 1)
		{
			fading = false;
			Application.LoadLevel(0);
		}
	}

	void OnGUI()
	{
		if (alpha <= 0)
			return;
		Color color = GUI.color;
		color.a = alpha;
		GUI.color = color;
		GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), textureBlack);
	}
}
