/*
 * Draws a one-line warning banner over a translucent popup texture whenever labelWarning is
 * non-empty, and clears it later with ResetWarning. Each message method sets the text and
 * schedules a clear only if none is pending, which bHolding tracks. A newer message that arrives
 * while one is held replaces the text but keeps the first timer. The delay is timeOut (5 s) for
 * bullets and gun sight, twice that for training and a quarter of it for damage.
 */
using UnityEngine;
using System;

[System.Serializable]
public class InGameWarningMsg : MonoBehaviour {
	public Texture2D textureWnd;
	public String labelWarning;
	public Rect rectWarningWindow;
	public Rect rectLabelWarning;
	public GUIStyle fontHelveticaRed;
	public bool bHolding = false;
    private float timeOut=5.0f;

    public float screenX;
    public float screenY;
	
	void Start () {
        screenX = 480;
        screenY = 320;
		textureWnd = (Texture2D) Resources.Load(WelriNorFilePath.TexturePopupWindow, typeof(Texture2D));
		// Layout is given for a 480 by 320 screen and passed through ScreenResolution.RectX. With
		// width 240, x is (480-240)/2 = 120, which centres both rects.
		rectLabelWarning = ScreenResolution.RectX(new Rect((screenX-240)/2, 40, 240, 20));
		rectWarningWindow = ScreenResolution.RectX(new Rect((screenX-240)/2, 38, 240, 24));
		fontHelveticaRed.font= (Font)Resources.Load(ScreenResolution.GetFont(),typeof(Font));
        fontHelveticaRed.normal.textColor = Color.red;
        fontHelveticaRed.alignment = TextAnchor.LowerCenter;
		}
	
    void OnGUI()
    {
		if(labelWarning.Length>0){
		Color c = GUI.color;
		c.a = 0.65f;
		GUI.color = c;
		GUI.DrawTexture(rectWarningWindow, textureWnd);
		c = GUI.color;
		c.a = 1.0f;
		GUI.color = c;
		GUI.Label(rectLabelWarning, labelWarning, fontHelveticaRed);
		}
		}

	public virtual void ResetWarning () {
		labelWarning=String.Empty;
		bHolding=false;
		}
	
	public virtual void NoBullets () {
		labelWarning= MessageLoader.GetCommonMessage(50);
		if(!bHolding)		
			Invoke("ResetWarning", timeOut);
		bHolding = true;
		}

	public virtual void NoChangeGunSight () {
		labelWarning= MessageLoader.GetCommonMessage(51);
		if(!bHolding)		
			Invoke("ResetWarning", timeOut);
		bHolding = true;
		}
		
	public virtual void TrainingChangeGunSight (int timeAngle) {
		labelWarning= MessageLoader.GetCommonMessage(52);

		// Only the values 1, 4, 7, 9 and 11 append a message; any other value replaces the whole
		// label with an error text and logs it.
		switch(timeAngle){
			case 1:
				labelWarning += MessageLoader.GetCommonMessage(53);
				break;
			case 4:
			    labelWarning += MessageLoader.GetCommonMessage(54);
				break;
			case 7:
				labelWarning += MessageLoader.GetCommonMessage(55);
				break;
			case 9:
				labelWarning += MessageLoader.GetCommonMessage(56);
				break;
			case 11:
				labelWarning += MessageLoader.GetCommonMessage(57);
				break;
            default:
                labelWarning = "timeAngle error!";
                Debug.LogError("timeAngle error!");
                break;
			}
			
		if(!bHolding)		
			Invoke("ResetWarning", (timeOut*2));
		bHolding = true;
		}
		
	public virtual void PlayerGotDmg (int damage) {
		labelWarning= "HP -"+ damage.ToString();
		if(!bHolding)		
			Invoke("ResetWarning", (timeOut*0.25f));
		bHolding = true;
		}

	}
