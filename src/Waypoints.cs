using UnityEngine;

[System.Serializable]
public class Waypoints : MonoBehaviour
{
	public float speed = 15f;


	public void Start ()
	{
		// Our player have alway default speed
		speed = GlobalData.gOurForceSpeed;

	}
	
	// Update is called once per frame
	public void  Update ()
	{
	
		if(Time.timeScale > 0){
			// Moves along world +Z whatever the rotation; skipped while timeScale is zero.
			transform.Translate(Vector3.forward * speed * Time.deltaTime,Space.World);
		}

	}
}
