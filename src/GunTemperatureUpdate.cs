/*
 * Blinks a faint heat warning GUITexture based on GlobalData.gGunTemperature. At 100 or more it
 * toggles every 2 s, at 150 every 0.5 s and at 200 every 0.1 s; below 100 it stays hidden.
 * Toggling uses ShowJamming's catch-up timer, and alpha is forced to 0.15 each frame.
 */
using UnityEngine;

[System.Serializable]
public class GunTemperatureUpdate : MonoBehaviour
	{
    public float temp;
    public bool bShow=false;
    public bool cur=false;
    public float timeOut=1.0f;
    private float nextFireTime;
    private int m_LastFrameShot=-1;

	void Update () {
	temp = GlobalData.gGunTemperature;
	if(GlobalData.gGunTemperature>=200){
		bShow=true;
		timeOut=0.1f;
		}
	else if(GlobalData.gGunTemperature>=150){
		bShow=true;
		timeOut=0.5f;
		}
	else if(GlobalData.gGunTemperature>=100){
		bShow=true;
		timeOut=2.0f;
		}
	else
		{
		bShow=false;
		cur=false;
		}
	
	if(bShow)
	    ShowJamming();


	float a =0.15f;
	Color c = GetComponent<GUITexture>().color;
	c.a = a;
	GetComponent<GUITexture>().color = c;

	GetComponent<GUITexture>().enabled = cur;
	}

	public virtual void ShowJamming (){
    if(!(Time.time - timeOut <= nextFireTime))
        nextFireTime = Time.time - Time.deltaTime;

    while( nextFireTime < Time.time ){
	    cur = !cur;
        nextFireTime += timeOut;
        }		
	}
	
	
	}
