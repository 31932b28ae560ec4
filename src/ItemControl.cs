/*
 * Draws three blank item-slot frames on each GUI pass and maps item ids to textures assigned in
 * the inspector. The slot frames use fixed pixel rects, 40 by 40, at x 15, 77 and 140 on row y
 * 260.
 */
using UnityEngine;
using System;

[Serializable]
public class ItemControl : MonoBehaviour {

	public GUIStyle[] itemSlotStyle = new GUIStyle[3];
	private GlobalData globalData;
	private int temp;
	int emptyIndex;
   
	#region Item ID Resources
	
	public Texture2D emptyTexture;
	public Texture2D Texture100001;
	public Texture2D Texture100002;
	public Texture2D Texture100003;
	public Texture2D Texture100004;
	public Texture2D Texture100005;
	#endregion

    // Use this for initialization
    public void Start () {
		Debug.LogWarning("no need?");
	}
	
	// Update is called once per frame
	public void Update () {
    }

    public void OnGUI() {
        // These rects are raw pixels and do not go through any resolution scaling.
        GUI.DrawTexture(new Rect(15, 260, 40, 40), emptyTexture);
		GUI.DrawTexture(new Rect(77, 260, 40, 40), emptyTexture);
		GUI.DrawTexture(new Rect(140, 260, 40, 40), emptyTexture);
    }

    public void UseItem(int slot)
    {
    }
	/// <summary>
	/// Ids 100001 to 100005 return their matching texture field; any other id returns null, so
	/// callers must handle a null result.
	/// </summary>
	public Texture2D SetItemAttribute (int index) {
	
		Texture2D gTexture2D = null;

		switch (index){
		case 100001:
			gTexture2D = Texture100001;
			break;
		case 100002:
			gTexture2D = Texture100002;
			break;
		case 100003:
			gTexture2D = Texture100003;
			break;
		case 100004:
			gTexture2D = Texture100004;
			break;
		case 100005:
			gTexture2D = Texture100005;
			break;
		default:
			break;
		}
		
		return gTexture2D;
	}

	public void GetEmptySlot() {
	}

    public void SetItemOnSlot(int slot, int itemIndex, int itemCount)
    {
    }

    public void Main () {
	}
}
