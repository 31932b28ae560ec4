using UnityEngine;

[System.Serializable]
public class FollowTransform : MonoBehaviour {
	public Transform	targetTransform;
	public bool			faceForward = false;	// Face same direction as target transform?
	
	private Transform	thisTransform;
	
	public void Start() {
		thisTransform = transform; // Cache transform because it is accessed every frame
	}
	
	public void Update() {
		// targetTransform must be assigned before the first Update.
		thisTransform.position = targetTransform.position;
		if ( faceForward )
			thisTransform.forward = targetTransform.forward;
	}
}
