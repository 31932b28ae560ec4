/*
 * Animates a GUI texture that drops 45 reference pixels below a given rest rectangle and rises
 * back, keeping a touch pad disabled until it arrives. Start maps the inset to screen pixels,
 * SetInit starts each drop, and Update moves the texture and hides it once it is back at rest.
 */
using System;
using UnityEngine;

[Serializable]
public class MovingBoltGUI : MonoBehaviour
{

	public GUITexture touchPad;
	
	public float moveSpeed;
	
	public AudioClip soundBolt;
	
	private GUITexture gui;
	
	private Rect defaultRect = new Rect();
	private Rect moveRect = new Rect();

	// Use this for initialization
	public void Start()
	{
		soundBolt = Resources.Load(WelriNorFilePath.Sound_Fx_Bolt_Action, typeof(AudioClip)) as AudioClip;
		
		gui = (GUITexture) GetComponent(typeof(GUITexture));
		
		defaultRect = gui.pixelInset;
		
		// The transform's x and y act as fractions of a 480 by 320 reference layout, so they are
		// folded into the inset and then zeroed below, so the offset is not applied twice.
		defaultRect.x += transform.position.x * 480f;
		defaultRect.y += transform.position.y * 320f;
		
		defaultRect = ScreenResolution.RectX(defaultRect);
		
		Vector3 position = transform.position;
		position.x = 0;
		position.y = 0;
		transform.position = position;
		
		gui.pixelInset = defaultRect;
		// With moveRect starting at the rest height, Update sees the texture as already settled,
		// hides it and enables the touch pad.
		moveRect.y = gui.pixelInset.y;
	}
	
	public void SetInit(Rect initRect)
	{
		if (GlobalData.gShowingGameGoal || GlobalData.gGamePause)
			return;
		
		if (GlobalData.gOptionSoundFX != 0 && soundBolt)
			audio.PlayOneShot(soundBolt);		// sound
		
		this.defaultRect = initRect;
		
		moveRect = defaultRect;
		
		// On a 640-pixel-high screen Height(45) gives 90, so the texture starts 90 pixels below
		// rest.
		moveRect.y = defaultRect.y - ScreenResolution.Height(45f);
		Rect inset = gui.pixelInset;
		inset.y = moveRect.y;
		gui.pixelInset = inset;
		
		Color color = gui.color;
		color.a = 0.5f;
		gui.color = color;
	}

	// Update is called once per frame
	public void Update()
	{
		if (moveRect.y >= defaultRect.y)	// x 좌표는 거의 비슷하기 때문에 y 좌표 만으로 판단하자 
		{
			Color color = gui.color;
			color.a = 0;
			gui.color = color;
			
			touchPad.enabled = true;			
		}
		else
		{
			touchPad.enabled = false;
			
			// Rises moveSpeed pixels per second, scaled by frame time.
			moveRect.y += Time.deltaTime * moveSpeed;
			
			Rect inset = gui.pixelInset;
			inset.y = moveRect.y;
			gui.pixelInset = inset;
		}
	}
}
