/*
 * Shows a promotion congratulations popup. It loads textures, fonts and localized messages, then
 * picks what to show from GlobalData.gCongratsIndex and the arrays returned by
 * PlayerData.GetNormalMedals and the related calls. Start runs InitCongrats, which must call
 * LoadResources before CheckCongratsIndex, because the index check reads the loaded rank,
 * certificate and amulet textures. OnGUI first shows a rank icon or a certificate, then swaps to a
 * second view (amulet or bonus text) after a timeout or a first click. A click once bDone is set
 * sends PlaySoundJamming and LoadMenu up the transform hierarchy to leave the popup.
 */
using UnityEngine;

[System.Serializable]
public class WelriNorCongrats : MonoBehaviour
{
	/// <summary>
	/// Two back-button textures; only element 0's size feeds rectButtonBack.
	/// </summary>
	public Texture2D[]	textureBack = new Texture2D[2];
	public Texture2D	textureFrame;
	public Texture2D	textureCurRank;
	/// <summary>
	/// Thirteen rank icons in the fixed order filled by LoadResources: index 0 first, then four
	/// each for normal, hard and extreme.
	/// </summary>
	public Texture2D[]	textureRanks = new Texture2D[13];
	public Texture2D	texturePromoWindow;
	/// <summary>
	/// The same icons shifted down by one, so entry i holds textureRanks[i + 1]; entry 12 is null,
	/// and congrats index 12 always uses the certificate instead.
	/// </summary>
	public Texture2D[]	texturePromoRanks = new Texture2D[13];
	public Texture2D	textureCertificate;
	public Texture2D	textureCurPromoRanks;
	public Texture2D	textureAmuletClover;
	public Texture2D	textureAmuletLuckyCoin;
	public Texture2D	textureAmuletWarhead;
	public Texture2D	textureAmuletAerialBadge;
	public Texture2D	textureCurCongrats;
	public Texture2D	textureCurCongratsAmulet;
	
	public Rect rectFrame;
	public Rect rectPromoWindow;
	public Rect rectCurPromoRanks;
	public Rect rectPromoAmulet;
	public Rect rectRank;
	public Rect rectLabelTitle;
	public Rect rectLabelStat;
	public Rect rectAmuletName;
	public Rect rectButtonBack;
	
	/// <summary>
	/// True lets the next click close the popup. CheckCongratsIndex clears it when a second view is
	/// pending, and OnGUI sets it again once that view appears. When no switch branch clears it, it
	/// keeps this initial true and a single click leaves.
	/// </summary>
	public bool bDone=true;
	/// <summary>
	/// Set when a second view is pending: an amulet, or for the certificate cases a bonus message
	/// with no amulet texture.
	/// </summary>
	public bool bGotAmulet;
	/// <summary>
	/// Set by any click; it skips the rest of the wait before the second view.
	/// </summary>
	public bool bNext;
	
	/// <summary>
	/// Time.timeSinceLevelLoad when CheckCongratsIndex ran. OnGUI reveals the second view once more
	/// than congratsTimeout seconds (set to 5 there) have passed.
	/// </summary>
	public float startTime;
	public float congratsTimeout;
	/// <summary>
	/// screenX is the layout width that the hard-coded rects are centred against; screenY is not
	/// read here.
	/// </summary>
	public float screenX=480.0f;
	public float screenY=320.0f;
	/// <summary>
	/// Subtracted from every hard-coded y below, which moves the whole layout up 25 units; e.g. the
	/// promo window's 75 becomes 50.
	/// </summary>
	private float rectY=25;

	public GUIStyle buttonBack;
	
	public GUIStyle fontHelvetica18Yellow;
	public GUIStyle fontHelvetica18White;

	public string labelTitle;
	public string labelStat;
	public string labelStatUpgradeDefensePoint;
	public string labelStatAmuletBonus;
	public string labelAmuletName;
	
	public virtual void Start()
	{
		InitCongrats();
	}

	/// <summary>
	/// Loads every texture and font from Resources and builds the rects that depend on texture
	/// sizes, so the textureFrame and textureAmuletClover loads must succeed before their widths
	/// are read. It also sets textureCurRank to textureRanks[gMainMenuScrollIndex - 2], which needs
	/// that index between 2 and 14.
	/// </summary>
	public virtual void LoadResources() {
		textureFrame = Resources.Load(WelriNorFilePath.TextureMissionDetailsFrame, typeof(Texture2D)) as Texture2D;
		rectFrame = new Rect(0,0, ScreenResolution.Width(textureFrame.width),ScreenResolution.Height(textureFrame.height));
		
		// Ranks Icons
		textureRanks[0]  = Resources.Load(WelriNorFilePath.TextureRankPrivate, typeof(Texture2D)) as Texture2D;
		textureRanks[1]  = Resources.Load(WelriNorFilePath.TextureRankNormalPrivate1st, typeof(Texture2D)) as Texture2D;
		textureRanks[2]  = Resources.Load(WelriNorFilePath.TextureRankNormalCorporal, typeof(Texture2D)) as Texture2D;
		textureRanks[3]  = Resources.Load(WelriNorFilePath.TextureRankNormalSergeant, typeof(Texture2D)) as Texture2D;
		textureRanks[4]  = Resources.Load(WelriNorFilePath.TextureRankNormalStaffS, typeof(Texture2D)) as Texture2D;
		textureRanks[5]  = Resources.Load(WelriNorFilePath.TextureRankHardPrivate1st, typeof(Texture2D)) as Texture2D;
		textureRanks[6]  = Resources.Load(WelriNorFilePath.TextureRankHardCorporal, typeof(Texture2D)) as Texture2D;
		textureRanks[7]  = Resources.Load(WelriNorFilePath.TextureRankHardSergeant, typeof(Texture2D)) as Texture2D;
		textureRanks[8]  = Resources.Load(WelriNorFilePath.TextureRankHardStaffS, typeof(Texture2D)) as Texture2D;
		textureRanks[9]  = Resources.Load(WelriNorFilePath.TextureRankExtremePrivate1st, typeof(Texture2D)) as Texture2D;
		textureRanks[10]  = Resources.Load(WelriNorFilePath.TextureRankExtremeCorporal, typeof(Texture2D)) as Texture2D;
		textureRanks[11]  = Resources.Load(WelriNorFilePath.TextureRankExtremeSergeant, typeof(Texture2D)) as Texture2D;
		textureRanks[12]  = Resources.Load(WelriNorFilePath.TextureRankExtremeStaffS, typeof(Texture2D)) as Texture2D;
		
		// Windows Promotion
		texturePromoWindow = Resources.Load(WelriNorFilePath.TexturePromotionWindow, typeof(Texture2D)) as Texture2D;
		// A 384×218 window centred horizontally: x = (480 - 384) / 2 = 48, y = 75 - 25 = 50.
		rectPromoWindow = ScreenResolution.RectX(new Rect((screenX-384)/2, 75-rectY, 384,218));

		texturePromoRanks[0] = textureRanks[1];
		texturePromoRanks[1] = textureRanks[2];
		texturePromoRanks[2] = textureRanks[3];
		texturePromoRanks[3] = textureRanks[4];
		texturePromoRanks[4] = textureRanks[5];
		texturePromoRanks[5] = textureRanks[6];
		texturePromoRanks[6] = textureRanks[7];
		texturePromoRanks[7] = textureRanks[8];
		texturePromoRanks[8] = textureRanks[9];
		texturePromoRanks[9] = textureRanks[10];
		texturePromoRanks[10] = textureRanks[11];
		texturePromoRanks[11] = textureRanks[12];
		texturePromoRanks[12] = null;
		
		// Paper Certificate
		textureCertificate = Resources.Load(WelriNorFilePath.TexturePromotionCertificate, typeof(Texture2D)) as Texture2D;
		
		// Promo Amulet
		textureAmuletClover = Resources.Load(WelriNorFilePath.TextureInGameAmuletClover, typeof(Texture2D)) as Texture2D;
		textureAmuletLuckyCoin = Resources.Load(WelriNorFilePath.TextureInGameAmuletLuckyCoin, typeof(Texture2D)) as Texture2D;
		textureAmuletWarhead = Resources.Load(WelriNorFilePath.TextureInGameAmuletWarhead, typeof(Texture2D)) as Texture2D;
		textureAmuletAerialBadge = Resources.Load(WelriNorFilePath.TextureInGameAmuletAerialBadge, typeof(Texture2D)) as Texture2D;
		float size=1.5f;
		// All four amulets share this rect, sized from the clover at 1.5×; e.g. a 64-wide clover
		// gives width 96 and x = (480 - 96) / 2 = 192.
		rectPromoAmulet = ScreenResolution.RectX(new Rect( (screenX-textureAmuletClover.width*size)/2, 160-rectY, (textureAmuletClover.width*size),(textureAmuletClover.height*size) ));
		
		// Buttons
		textureBack[0] = Resources.Load(WelriNorFilePath.TextureButtonBack1, typeof(Texture2D)) as Texture2D;
		textureBack[1] = Resources.Load(WelriNorFilePath.TextureButtonBack2, typeof(Texture2D)) as Texture2D;
		
		//  Fonts

		fontHelvetica18White.font = Resources.Load(ScreenResolution.GetFont(),typeof(Font)) as Font;
		fontHelvetica18White.normal.textColor = Color.white;
		fontHelvetica18White.alignment= TextAnchor.MiddleCenter;
		fontHelvetica18White.wordWrap = true;
		
		fontHelvetica18Yellow.font = Resources.Load(ScreenResolution.GetFont(),typeof(Font)) as Font;
		fontHelvetica18Yellow.normal.textColor = GlobalData.FontYellow;
		fontHelvetica18Yellow.alignment= TextAnchor.MiddleCenter;
		fontHelvetica18Yellow.wordWrap = true;

		
		//  Button
		
		buttonBack.normal.background = null;
		// With no background in either state, the full-window button drawn in OnGUI is an
		// invisible click area.
		buttonBack.active.background = null;
		
		// Default
		textureCurRank = textureRanks[GlobalData.gMainMenuScrollIndex-2];
		
		// Default title; CheckCongratsIndex replaces it.
		labelTitle = MessageLoader.GetCommonMessage(63);
		rectLabelTitle = ScreenResolution.RectX(new Rect((screenX-240)/2, 95-rectY, 240, 50));
		
	}

	/// <summary>
	/// The rects here read textureRanks[0] and textureBack[0], so LoadResources has to run first.
	/// The stat messages are loaded before CheckCongratsIndex, which copies
	/// labelStatUpgradeDefensePoint into labelStat.
	/// </summary>
	public virtual void InitCongrats()
	{
		LoadResources();
		
		// Rects
		rectRank = ScreenResolution.RectX(new Rect(143,12, textureRanks[0].width,textureRanks[0].height));
		rectButtonBack = ScreenResolution.RectX(new Rect(375, 78-rectY, textureBack[0].width, textureBack[0].height));
		rectLabelStat = ScreenResolution.RectX(new Rect((screenX-250)/2, 145-rectY, 250,135));
		rectAmuletName = ScreenResolution.RectX(new Rect((screenX-240)/2, 128-rectY, 240,30));
		
		// Params
		labelStatUpgradeDefensePoint = MessageLoader.GetCommonMessage(64);
		labelStatAmuletBonus = MessageLoader.GetCommonMessage(65);

		CheckCongratsIndex(GlobalData.gCongratsIndex);
	}

	/// <summary>
	/// Runs on every GUI event. The window, the title and the rank image are drawn before the
	/// reveal check. A title change or cleared rank image made in this pass therefore shows on the
	/// next pass.
	/// </summary>
	public virtual void OnGUI()
	{
		//GUI
		GUI.DrawTexture(rectPromoWindow, texturePromoWindow);
		GUI.Label(rectLabelTitle, labelTitle, fontHelvetica18Yellow);
		
		if(textureCurPromoRanks) GUI.DrawTexture(rectCurPromoRanks, textureCurPromoRanks);

		// Reset on each pass so the stat and amulet labels sit at the bottom of their rects. Only
		// the reveal without an amulet texture switches back to centred.
		fontHelvetica18White.alignment= TextAnchor.LowerCenter;

		//  Effect for Show Amulet
		if(bGotAmulet) {
			// With startTime 2.0 this fires once timeSinceLevelLoad passes 7.0, or at once after a
			// click has set bNext. Once true it stays true, so this block runs on every later
			// pass.
			if( (Time.timeSinceLevelLoad - startTime) > congratsTimeout || bNext ) {
			
				if(textureCurCongratsAmulet){
					labelTitle = MessageLoader.GetCommonMessage(66);
					GUI.DrawTexture(rectPromoAmulet, textureCurCongratsAmulet);
					bDone = true;
				} else {
					labelTitle = MessageLoader.GetCommonMessage(67);
					fontHelvetica18White.alignment= TextAnchor.MiddleCenter;
					bDone = true;
				}
				// Clearing this hides the rank or certificate from the next pass on.
				textureCurPromoRanks = null;
				GUI.Label(rectAmuletName, labelAmuletName, fontHelvetica18White);
				labelStat = labelStatAmuletBonus;
			}
		}
		GUI.Label(rectLabelStat, labelStat, fontHelvetica18White);


		// The button covers the whole promo window.
		if (GUI.Button(rectPromoWindow, string.Empty, buttonBack)) {
			bNext = true;
			// A first click while the second view is pending only sets bNext, which forces the
			// reveal on the next pass; a later click then leaves.
			if(!bDone) return;
			// Only on difficulty 0 does leaving advance the main-menu scroll index by one.
			if(GlobalData.gDifficulty == 0) GlobalData.gMainMenuScrollIndex ++;
			transform.SendMessageUpwards("PlaySoundJamming");
			
			transform.SendMessageUpwards("LoadMenu", GlobalData.gCurLoadedMenu);
		}
		
	}
	
	/// <summary>
	/// Sets up the popup for one congrats index. Indices 1–3 test the normal array, 5–7 the hard
	/// array and 9–11 the extreme array, reading element 6, 12 or 18 and needing at least 5 before
	/// an amulet is awarded; index 0 awards the clover with no test. Indices 4, 8 and 12 show the
	/// certificate, then a bonus message with no amulet texture. When a test fails, only the rank
	/// icon is shown and bDone keeps its prior value.
	/// </summary>
	public virtual void CheckCongratsIndex(int index)
	{
		// The reveal timeout is measured from this call.
		startTime = Time.timeSinceLevelLoad;
		congratsTimeout=5.0f;
		int [] medals = PlayerData.GetNormalMedals();
		int [] hardMedals = PlayerData.GetHardMedals();
		int [] extremeMedals = PlayerData.GetExtremeMedals();
		
		// Default stat text. The certificate cases overwrite it, and the reveal in OnGUI replaces
		// it with labelStatAmuletBonus.
		labelStat = labelStatUpgradeDefensePoint;
		// Cleared so the check after the switch can tell whether a certificate was chosen.
		textureCurPromoRanks = null;

		switch(index) {
			case 0: // Clover
				labelTitle = MessageLoader.GetCommonMessage(63);
				bDone = false;
				bGotAmulet = true;
				labelAmuletName = MessageLoader.GetItemName(17);
				labelStatAmuletBonus = MessageLoader.GetItemMessage(17);
				textureCurCongratsAmulet = textureAmuletClover;
				break;
			case 1: // Lucky Coin
				if(medals[6] >=5) {
					labelTitle = MessageLoader.GetCommonMessage(63);
					bDone = false;
					bGotAmulet = true;
					labelAmuletName = MessageLoader.GetItemName(18);
					labelStatAmuletBonus = MessageLoader.GetItemMessage(18);
					textureCurCongratsAmulet = textureAmuletLuckyCoin;
				}
				break;
			case 2 : // Warheads
				if(medals[12] >=5) {
					labelTitle = MessageLoader.GetCommonMessage(63);
					bDone = false;
					bGotAmulet = true;
					labelAmuletName = MessageLoader.GetItemName(19);
					labelStatAmuletBonus = MessageLoader.GetItemMessage(19);
					textureCurCongratsAmulet = textureAmuletWarhead;
				}
				break;
			case 3 : // Aerial Badge
				if(medals[18] >=5) {
					labelTitle = MessageLoader.GetCommonMessage(63);
					bDone = false;
					bGotAmulet=true;
					labelAmuletName = MessageLoader.GetItemName(20);
					labelStatAmuletBonus = MessageLoader.GetItemMessage(20);
					textureCurCongratsAmulet = textureAmuletAerialBadge;
				}
				break;
			case 4 : // Upgrade Normal Difficulty
				labelTitle = MessageLoader.GetCommonMessage(68);
				labelStat = MessageLoader.GetCommonMessage(69);
				textureCurPromoRanks = textureCertificate;
				bDone = false;
				bGotAmulet = true;
				labelStatAmuletBonus = MessageLoader.GetCommonMessage(70);
				textureCurCongratsAmulet = null;
				break;
			case 5 : // Hard
				if(hardMedals[6] >=5) {
					labelTitle = MessageLoader.GetCommonMessage(63);
					bDone = false;
					bGotAmulet = true;
					labelAmuletName = MessageLoader.GetItemName(18);
					labelStatAmuletBonus = MessageLoader.GetItemMessage(18);
					textureCurCongratsAmulet = textureAmuletLuckyCoin;
				}
				break;
			case 6 :
				if(hardMedals[12] >=5) {
					labelTitle = MessageLoader.GetCommonMessage(63);
					bDone = false;
					bGotAmulet = true;
					labelAmuletName = MessageLoader.GetItemName(19);
					labelStatAmuletBonus = MessageLoader.GetItemMessage(19);
					textureCurCongratsAmulet = textureAmuletWarhead;
				}
				break;
			case 7 :
				if(hardMedals[18] >=5) {
					labelTitle = MessageLoader.GetCommonMessage(63);
					bDone = false;
					bGotAmulet=true;
					labelAmuletName = MessageLoader.GetItemName(20);
					labelStatAmuletBonus = MessageLoader.GetItemMessage(20);
					textureCurCongratsAmulet = textureAmuletAerialBadge;
				}
				break;
			case 8 :
				labelTitle = MessageLoader.GetCommonMessage(68);
				labelStat = MessageLoader.GetCommonMessage(69);
				textureCurPromoRanks = textureCertificate;
				bDone = false;
				bGotAmulet = true;
				labelStatAmuletBonus = MessageLoader.GetCommonMessage(70);
				textureCurCongratsAmulet = null;
				break;
			case 9 : // Extreme
				if(extremeMedals[6] >=5) {
					labelTitle = MessageLoader.GetCommonMessage(63);
					bDone = false;
					bGotAmulet = true;
					labelAmuletName = MessageLoader.GetItemName(18);
					labelStatAmuletBonus = MessageLoader.GetItemMessage(18);
					textureCurCongratsAmulet = textureAmuletLuckyCoin;
				}
				break;
			case 10 :
				if(extremeMedals[12] >=5) {
					labelTitle = MessageLoader.GetCommonMessage(63);
					bDone = false;
					bGotAmulet = true;
					labelAmuletName = MessageLoader.GetItemName(19);
					labelStatAmuletBonus = MessageLoader.GetItemMessage(19);
					textureCurCongratsAmulet = textureAmuletWarhead;
				}
				break;
			case 11:
				if(extremeMedals[18] >=5) {
					labelTitle = MessageLoader.GetCommonMessage(63);
					bDone = false;
					bGotAmulet=true;
					labelAmuletName = MessageLoader.GetItemName(20);
					labelStatAmuletBonus = MessageLoader.GetItemMessage(20);
					textureCurCongratsAmulet = textureAmuletAerialBadge;
				}
				break;
			case 12:
				labelTitle = MessageLoader.GetCommonMessage(68);
				labelStat = MessageLoader.GetCommonMessage(69);
				textureCurPromoRanks = textureCertificate;
				bDone = false;
				bGotAmulet = true;
				labelStatAmuletBonus = MessageLoader.GetCommonMessage(70);
				textureCurCongratsAmulet = null;
				break;
			default:
				Debug.LogError ("GlobalData.gCongratsIndex error!");
				break;
		}
		
		// adjust rect to rank
		if(textureCurPromoRanks == null ) { 
			// Without a certificate, the rank icon for this index is shown at 1.4× scale at y 135;
			// e.g. a 100-wide icon gets width 140 and x = (480 - 140) / 2 = 170. A certificate
			// instead keeps its own size and is drawn at y 105.
			textureCurPromoRanks = texturePromoRanks[index];
			rectCurPromoRanks = ScreenResolution.RectX(new Rect((screenX - textureCurPromoRanks.width*1.4f)/2, 160-rectY, textureCurPromoRanks.width*1.4f, textureCurPromoRanks.height*1.4f));
			
		}
		else rectCurPromoRanks = ScreenResolution.RectX(new Rect((screenX-textureCurPromoRanks.width)/2, 130-rectY, textureCurPromoRanks.width,textureCurPromoRanks.height));
		
	}
}
