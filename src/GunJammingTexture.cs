/*
 * Shows the gun's jam state on this object's GUITexture each frame, based on
 * GlobalData.gGunAvailable. While the gun is available it shows textureBolt and hides
 * uiGunJamming. While jammed it shows uiGunJamming and alternates between textureGunJamming and
 * textureBolt, flipping cur once per timeOut seconds. uiGunAvailable is enabled only while the gun
 * is available.
 */
using UnityEngine;

[System.Serializable]
public class GunJammingTexture : MonoBehaviour
	{
	public Texture2D textureBolt;
	public Texture2D textureGunJamming;
	public GUITexture uiGunAvailable;
	public GUIText uiGunJamming;
	public bool cur= true;
    public float timeOut=0.2f;
    public GUIStyle fontHelvetica14;
    private float nextFireTime;
		
    private int m_LastFrameShot=-1;

    void Start () {
	    fontHelvetica14.font = (Font)Resources.Load(WelriNorFilePath.FontHelvetica14,typeof(Font));
	    fontHelvetica14.normal.textColor=Color.red;
	    fontHelvetica14.alignment = TextAnchor.MiddleCenter;
    }
	
	void Update () {

    if(GlobalData.gGunAvailable){
	    GetComponent<GUITexture>().texture = textureBolt;
	    uiGunJamming.enabled = false;
    }
    else{
	    BlinkBolt();
	    if(cur)
	        GetComponent<GUITexture>().texture = textureGunJamming;
	    else
	        GetComponent<GUITexture>().texture = textureBolt;
	    uiGunJamming.enabled = true;
    }
	uiGunAvailable.enabled = GlobalData.gGunAvailable;
	}
	
	void BlinkBolt(){
    // If nextFireTime lags more than timeOut behind now, it restarts one frame back, so a long
    // pause gives one toggle rather than a burst of them.
    if(!(Time.time - timeOut <= nextFireTime))
        nextFireTime = Time.time - Time.deltaTime;

    while( nextFireTime < Time.time ){
	    cur = !cur;
        nextFireTime += timeOut;
        }		
	}


	}
