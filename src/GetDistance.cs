/*
 * Each frame measures the distance between two assigned transforms, draws a red debug line between
 * them, and logs the result.
 */
using UnityEngine;

[System.Serializable]
public class GetDistance : MonoBehaviour
{
	public Transform oStart;
	public Transform oEnd;
	private float dist;


    public void Update()
    {
        dist = Vector3.Distance(oStart.position, oEnd.position); 
        Debug.DrawLine(oStart.position,oEnd.position, Color.red);
        Debug.Log("dist: " + dist);
    }
}
