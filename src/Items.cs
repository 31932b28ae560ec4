/*
 * Serializable data record holding one item's index, type, name, price, detail text and three
 * textures.
 */
using UnityEngine;

[System.Serializable]
public class Items
{
	public int index;
	public int type;
	public string name;
	public float price;
	public string textDetail;
	public Texture2D textureMySlot;
	public Texture2D textureItemList;
	public Texture2D texturePrice;
}
