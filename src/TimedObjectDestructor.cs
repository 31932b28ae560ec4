/*
 * Destroys its GameObject timeOut seconds after Awake, first unparenting its children when
 * detachChildren is set, so they survive.
 */
using UnityEngine;

public class TimedObjectDestructor : MonoBehaviour
{
	public float timeOut = 1.0f;
	public bool detachChildren = false;
	
	void Awake()
	{
	    Invoke ("DestroyNow", timeOut);
	}
	
	public void DestroyNow()
	{
		if (detachChildren) {
			transform.DetachChildren ();
		}
		DestroyObject (gameObject);
	}
	
}
