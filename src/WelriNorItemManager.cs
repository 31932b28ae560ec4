/*
 * Shows the player's item state on screen. Start loads textures and a sound from Resources, then
 * sets the bullet, pin-up, amulet, oil and HP bar images from GlobalData and PlayerData. Update
 * refreshes the bullet count, the oil indicator and the fading random-item pop-up every frame.
 * Fighters are collected by PushFighter and copied into the fighters array by EndPushFighters.
 * Only after that, and only when cross fire is owned, OnGUI draws a salvo button; pressing it
 * plays a sound and, one second later, sends BlowupFighters to each fighter still present.
 */
using System;
using UnityEngine;

[Serializable]
public class WelriNorItemManager : MonoBehaviour
{
	public Texture2D amuletEasy;

	public Texture2D amuletNormal;

	public Texture2D amuletHard;

	public Texture2D amuletExtreme;

	public Texture2D[] pinupTexture = new Texture2D[4];

	public Texture2D salvoFireTexture;

	public AudioClip salvoFireSound;

	public GUIText bulletLeftText;

	public int basicBullets;

	public int API99;

	public int API108;

	public GUITexture bulletTypeGUITexture;

	public Texture2D basicBulletTexture;

	public Texture2D bulletAPI99Texture;

	public Texture2D bulletAPI108Texture;

	public GUITexture pinupGirlTexture;

	public GUITexture pinupGirlUpgradeTexture;

	public GUITexture hpBarTexture;

	public GUIText pinupGirlText;

	public GUITexture amuletTexture;

	public GUITexture itemOilGUITexture;

	public GUIText itemOilGUIText;

	public Texture2D textureOilSmall;

	public Texture2D textureOilLarge;

	public GUITexture getItems;

	public Texture2D itemCoffee;

	public Texture2D itemSoup;

	public Texture2D itemChocolate;

	public Texture2D itemBullets;

	public GameObject[] fighters;

	public bool isEndPushFighters;

	public bool isCrossFire;

	public UnityScript.Lang.Array arrayFighters = new UnityScript.Lang.Array();

	public float screenX;

	public float screenY;

	public GUIStyle buttonSalvoFire;

	public virtual void Start()
	{
		screenX = 480f;
		screenY = 320f;
		textureOilSmall = (Texture2D)Resources.Load(WelriNorFilePath.TextureSceneItemOilSmall, typeof(Texture2D));
		textureOilLarge = (Texture2D)Resources.Load(WelriNorFilePath.TextureSceneItemOilBig, typeof(Texture2D));
		SetBulletImage();
		Debug.LogError("item oil texture");
		// Small oil is checked before large or cash oil. If none of the three flags is set, the
		// oil icon keeps the texture assigned in the Inspector.
		if (GlobalData.gItemOilSmall)
		{
			itemOilGUITexture.texture = textureOilSmall;
		}
		else
		{
			if (GlobalData.gItemOilLarge || GlobalData.gItemOilCash)
			{
				itemOilGUITexture.texture = textureOilLarge;
			}
		}
		SetBulletImage();
		SetPinupGirlImage();
		SetAmuletImage();
		salvoFireTexture = (Texture2D)Resources.Load(WelriNorFilePath.TextureSceneItemSalvoFire, typeof(Texture2D));
		buttonSalvoFire.normal.background = salvoFireTexture;
		if (!audio)
		{
			gameObject.AddComponent("AudioSource");
		}
		// This second check comes after the possible AddComponent, so the clip is loaded when a
		// source already existed or was just added.
		if (audio)
		{
			salvoFireSound = (AudioClip)Resources.Load(WelriNorFilePath.Sound_SalvoFire, typeof(AudioClip));
			Debug.Log("Sound: " + salvoFireSound);
		}
		if (PlayerData.GetUpgradeArmorStatus())
		{
			hpBarTexture.texture = (Texture2D)Resources.Load(WelriNorFilePath.TextureGameIDHPBarUpgrade, typeof(Texture2D));
		}
		else
		{
			hpBarTexture.texture = (Texture2D)Resources.Load(WelriNorFilePath.TextureGameIDHPBar, typeof(Texture2D));
		}
		if (PlayerData.GetItemCrossFire())
		{
			isCrossFire = true;
		}
		else
		{
			isCrossFire = false;
		}
	}

	public virtual void Update()
	{
		bulletLeftText.text = GlobalData.GetBulletsLeft().ToString();
		ItemOil();
		HideRandomItem();
	}

	public virtual void SetBulletImage()
	{
		if (GlobalData.gBulletAPI108)
		{
			bulletTypeGUITexture.texture = bulletAPI108Texture;
		}
		else if (GlobalData.gBulletAPI99)
		{
			bulletTypeGUITexture.texture = bulletAPI99Texture;
		}
		else
		{
			bulletTypeGUITexture.texture = basicBulletTexture;
		}
	}

	public virtual void SetPinupGirlImage()
	{
		int curPinupGirl = GlobalData.gCurPinupGirl;
		// Only the four listed pin-up ids change the texture, so pinupTexture needs four entries.
		// Any other id leaves the current texture unchanged.
		if (curPinupGirl == StoreManager.ListItemPinupGirlVivian)
		{
			pinupGirlTexture.texture = pinupTexture[0];
		}
		else if (curPinupGirl == StoreManager.ListItemPinupGirlJosephine)
		{
			pinupGirlTexture.texture = pinupTexture[1];
		}
		else if (curPinupGirl == StoreManager.ListItemPinupGirlViolet)
		{
			pinupGirlTexture.texture = pinupTexture[2];
		}
		else if (curPinupGirl == StoreManager.ListItemPinupGirlRose)
		{
			pinupGirlTexture.texture = pinupTexture[3];
		}
		// With no pin-up items, the percentage text and the upgrade badge keep their previous
		// state.
		if (GlobalData.gItemPinupgirl <= 0)
		{
			return;
		}
		// Each item counts as ten percent, so a gItemPinupgirl of 3 shows "30 %".
		pinupGirlText.text = (GlobalData.gItemPinupgirl * 10) + " %";
		if (PlayerData.GetUpgradePinupStatus())
		{
			pinupGirlUpgradeTexture.texture = (Texture2D)Resources.Load(WelriNorFilePath.TextureSceneItemUpgrade, typeof(Texture2D));
		}
		else
		{
			pinupGirlUpgradeTexture.texture = null;
		}
	}

	public virtual void SetAmuletImage()
	{
		int curAmulet = GlobalData.gCurAmulet;
		// Amulet ids 1 to 4 map to easy through extreme. Any other value, including 0, only logs
		// an error and leaves the texture as it was.
		if (curAmulet == 1)
		{
			amuletTexture.texture = amuletEasy;
		}
		else if (curAmulet == 2)
		{
			amuletTexture.texture = amuletNormal;
		}
		else if (curAmulet == 3)
		{
			amuletTexture.texture = amuletHard;
		}
		else if (curAmulet == 4)
		{
			amuletTexture.texture = amuletExtreme;
		}
		else
		{
			Debug.LogError("amulet error!!");
		}
	}

	public virtual void ItemOil()
	{
		// A count of zero or below hides both the oil icon and its number.
		if (GlobalData.gItemOil <= 0)
		{
			itemOilGUITexture.enabled = false;
			itemOilGUIText.enabled = false;
			return;
		}
		itemOilGUITexture.enabled = true;
		itemOilGUIText.enabled = true;
		itemOilGUIText.text = GlobalData.gItemOil.ToString();
		// A pending oil use drops the icon's alpha to 0 and clears the flag. Later frames then add
		// 0.05 per frame, so the icon fades back in over about 20 frames.
		if (GlobalData.gItemOilUsed)
		{
			Color color = itemOilGUITexture.color;
			color.a = 0f;
			itemOilGUITexture.color = color;
			GlobalData.gItemOilUsed = false;
		}
		else if (!(itemOilGUITexture.color.a >= 1f))
		{
			Color color = itemOilGUITexture.color;
			color.a += 0.05f;
			itemOilGUITexture.color = color;
		}
	}

	public virtual void GetRandomItem()
	{
		// The pop-up starts at full alpha. HideRandomItem lowers it by 0.02 per frame, about 50
		// frames, and disables the pop-up once alpha is no longer above 0.
		getItems.enabled = true;
		Color color = getItems.color;
		color.a = 1f;
		getItems.color = color;
		// Range with int bounds excludes the maximum, so itemIndex is 1 to 6. Values 4, 5 and 6 all
		// show bullets, so bullets come up half the time.
		int itemIndex = UnityEngine.Random.Range(1, 7);
		// GlobalData receives the index before the picture is chosen, so the item's effect and the
		// image shown come from the same roll.
		GlobalData.UseRandomlySelectedItem(itemIndex);
		if (itemIndex == 1)
		{
			getItems.texture = itemCoffee;
		}
		else if (itemIndex == 2)
		{
			getItems.texture = itemSoup;
		}
		else if (itemIndex == 3)
		{
			getItems.texture = itemChocolate;
		}
		else if (itemIndex == 4 || itemIndex == 5 || itemIndex == 6)
		{
			getItems.texture = itemBullets;
		}
		else
		{
			Debug.LogError("Item index error! " + itemIndex);
		}
	}

	public virtual void HideRandomItem()
	{
		if (getItems.color.a > 0)
		{
			Color color = getItems.color;
			color.a -= 0.02f;
			getItems.color = color;
		}
		else
		{
			getItems.enabled = false;
		}
	}

	public virtual void PushFighter(GameObject fighters)
	{
		// Pushed fighters are only held in arrayFighters. CallItemBomb cannot reach them until
		// EndPushFighters copies them into the fighters array.
		arrayFighters.Push(fighters);
	}

	public virtual void CallItemBomb()
	{
		int count = fighters.Length;
		int i = 0;
		while (i < count)
		{
			// A destroyed GameObject tests false here, so fighters already removed are skipped.
			if (fighters[i])
			{
				fighters[i].SendMessage("BlowupFighters");
			}
			i++;
		}
	}

	public virtual void EndPushFighters()
	{
		// Pop takes from the end, so fighters holds the pushed objects in reverse order and
		// arrayFighters is left empty. A second call with no new pushes yields an empty array.
		isEndPushFighters = true;
		int count = arrayFighters.length;
		fighters = new GameObject[count];
		int i = 0;
		while (i < count)
		{
			fighters[i] = (GameObject)arrayFighters.Pop();
			i++;
		}
	}

	public virtual void OnGUI()
	{
		// The && short-circuits, so the button is neither drawn nor tested unless both flags are
		// true.
		if (isCrossFire && isEndPushFighters && 
			GUI.Button(ScreenResolution.RectX(new Rect(15f, 88f, 46f, 50f)), string.Empty, buttonSalvoFire))
		{
			// The sound is skipped when the sound-effects option is 0. Invoke finds CallItemBomb
			// by its name string, so renaming that method breaks the delayed call.
			if (GlobalData.gOptionSoundFX != 0)
			{
				audio.PlayOneShot(salvoFireSound);
			}
			Invoke("CallItemBomb", 1f);
			// Clearing the flag hides the button until isEndPushFighters is set again, as
			// EndPushFighters does.
			isEndPushFighters = false;
		}
	}
}
