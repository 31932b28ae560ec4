/*
 * Drives a main menu built with Unity's immediate-mode GUI. It shows a horizontally scrolling
 * strip of thirteen rank cards chosen by touch drag, plus mission, survival, ranking, option,
 * credits and more-games buttons. InitMainMenu has to run first, since drawing and Update use the
 * textures, rectangles and unlock flags it fills from resources and PlayerData. SwipeDetector
 * callbacks move scrollPos during a drag, Update then eases it onto a whole card, and DrawRanks
 * turns it into the card index in GlobalData.gMainMenuScrollIndex. CheckDifficulty and the button
 * handlers read that index, and page changes go to a parent object through
 * SendMessageUpwards("LoadMenu", ...).
 */
using System;
using UnityEngine;

[Serializable]
public class menu : MonoBehaviour
{
	/// <summary>
	/// Start replaces its touch, drag, drag-end and swipe callbacks with this class's handlers.
	/// </summary>
	public SwipeDetector swipeDetector;

	public float swipeDamping = 10f;

	public Texture2D textureWelriNorLogo;

	public Texture2D textureButtonBackground;

	public Texture2D[] textureRanking = new Texture2D[2];

	public Texture2D[] textureOption = new Texture2D[2];

	public Texture2D[] textureCredits = new Texture2D[2];

	public Texture2D[] textureHelp = new Texture2D[2];

	public Texture2D[] textureBack = new Texture2D[2];

	public Texture2D textureDifficulty;

	public Texture2D textureNormal;

	public Texture2D textureHard;

	public Texture2D textureExtreme;

	public Texture2D texturePrivate1stDisabled;

	public Texture2D texturePrivate1st;

	public Texture2D texturePrivate1stSelected;

	public Texture2D textureCorporalDisabled;

	public Texture2D textureCorporal;

	public Texture2D textureCorporalSelected;

	public Texture2D textureSergeantDisabled;

	public Texture2D textureSergeant;

	public Texture2D textureSergeantSelected;

	public Texture2D textureStaffSergeantDisabled;

	public Texture2D textureStaffSergeant;

	public Texture2D textureStaffSergeantSelected;

	public Texture2D[] textureMissionEnabled = new Texture2D[2];

	public Texture2D textureMissionDisabled;

	public Texture2D[] textureSurvivalEnabled = new Texture2D[2];

	public Texture2D textureSurvivalDisabled;

	public Texture2D textureCurSelected;

	public Rect rectCurSelected;

	public Texture2D textureRanksLock;

	/// <summary>
	/// Entries 1 to 13 hold the card images for scroll indices 1 to 13. InitMainMenu leaves entry 0
	/// and entries 14 to 17 null, and DrawRanks relies on those nulls to draw nothing before the
	/// first card or after the last.
	/// </summary>
	public Texture2D[] textureRanks = new Texture2D[18];

	/// <summary>
	/// A true entry enables the mission button for the card at scroll index minus one, and stops
	/// DrawRanks drawing a lock on it. CalculateScores fills entries 0 to 12, so entry 13 stays
	/// false.
	/// </summary>
	public bool[] isMissionLocked = new bool[14];

	/// <summary>
	/// A true entry enables the survival button for the card at scroll index minus one. Entry 0 is
	/// always false, so the first card never offers survival.
	/// </summary>
	public bool[] isSurvivalLocked = new bool[13];

	public Texture2D[] textureMoreGames = new Texture2D[2];

	public Rect rectMoreGames;

	public GUIStyle buttonMoreGames;

	public GUIStyle buttonRanking;

	public GUIStyle buttonOption;

	public GUIStyle buttonCredits;

	public GUIStyle buttonHelp;

	public GUIStyle buttonBack;

	public GUIStyle buttonDifficulty;

	public GUIStyle buttonMission;

	public GUIStyle buttonSurvival;

	public Rect rectWelriNorLogo;

	public Rect rectRanking;

	public Rect rectOption;

	public Rect rectTraining;

	public Rect rectCredits;

	public Rect rectHelp;

	public Rect rectBack;

	public Rect rectButtonBackground;

	public Rect rectDifficulty;

	public Rect rectButtonMission;

	public Rect rectButtonSurvival;

	public bool bPrivate1st;

	public bool bCorporal;

	public bool bSergeant;

	public bool bStaffSergeant;

	public bool bSurPrivate1st;

	public bool bSurCorporal;

	public bool bSurSergeant;

	public bool bSurStaffSergeant;

	private float trainingScores;

	public float[] normalScores;

	public float[] hardScores;

	public float[] extremeScores;

	public float screenX;

	public float screenY;

	public int scrollposindex;

	/// <summary>
	/// Horizontal scroll offset: the card index is floor(scrollPos / stride) + 1, where stride is
	/// the scaled width of card texture 1 plus 30. onDrag keeps it between 0 and twelve strides.
	/// </summary>
	public float scrollPos;

	private float swipeSpeed;

	/// <summary>
	/// True from an accepted touch until the drag ends or a swipe fires; Update only snaps while it
	/// is false.
	/// </summary>
	private bool isDragging;

	/// <summary>
	/// False while scrollPos still has to be eased onto a whole card. A touch clears it, and Update
	/// sets it again once the snap lands.
	/// </summary>
	private bool isScrollDone = true;

	private int rowCount = 4;

	private int topRow = 33;

	/// <summary>
	/// Index seen on the previous Update, so the change sound plays once per new card. InitMainMenu
	/// seeds it so that opening the menu plays none.
	/// </summary>
	private int prevPosIndex;

	/// <summary>
	/// Set only by a touch inside the band checked in onTouch; onDrag ignores movement while it is
	/// false.
	/// </summary>
	public bool isInArea;

	/// <summary>
	/// Clipping group DrawRanks draws into, so the rectRanksArea rectangles are relative to its
	/// corner.
	/// </summary>
	public Rect rectArea;

	/// <summary>
	/// Four card slots at design x 0, 134, 268 and 402. Slot 1 holds the selected card, and its x
	/// is the centre SetRect shrinks cards away from.
	/// </summary>
	public Rect[] rectRanksArea = new Rect[4];

	public float startPosX;

	public GUIStyle fontHelvetica14White;

	/// <summary>
	/// Set at the end of InitMainMenu; until then Update plays no sound on index changes.
	/// </summary>
	public bool bMenuOpen;

	public virtual void Start()
	{
		// Plain assignment, so any callbacks already on the detector are replaced, not chained.
		swipeDetector.onTouch = onTouch;
		swipeDetector.onDrag = onDrag;
		swipeDetector.onDragEnd = onDragEnd;
		swipeDetector.onSwipe = onSwipe;
		rectArea = ScreenResolution.RectX(new Rect(54f, 100f, 372f, 115f));
	}

	public virtual void onTouch(float x, float y)
	{
		// Only touches whose y lies strictly between the scaled heights 140 and 250 start a drag.
		// Any other touch leaves isInArea false, so later drag events do nothing.
		if (!(y >= ScreenResolution.Height(250)) && !(y <= ScreenResolution.Height(140)))
		{
			startPosX = x;
			isInArea = true;
			swipeSpeed = 0f;
			isDragging = true;
			// Clearing isScrollDone arms the snap that Update runs once the drag ends.
			isScrollDone = false;
		}
	}

	public virtual void onDrag(float x, float y)
	{
		if (isInArea)
		{
			// A positive x lowers scrollPos and so moves toward lower card indices.
			scrollPos -= x;
			float stride = ScreenResolution.Width(textureRanks[1].width + 30);
			// The cap is twelve strides plus a small epsilon, so the floor in DrawRanks yields 13
			// rather than 12. With a stride of 100 the cap is 1200.0001, and floor(12.000001) + 1
			// = 13.
			if (!(scrollPos < 12f * stride))
			{
				scrollPos = 12f * stride + 0.0001f;
			}
			// The lower bound of 0 keeps the index at 1 or more, which CheckDifficulty and the
			// lock-array lookups need.
			if (!(scrollPos >= 0f))
			{
				scrollPos = 0f;
			}
		}
	}

	public virtual void onDragEnd()
	{
		// The snap stays armed, so Update starts easing on the next frame.
		isDragging = false;
		isInArea = false;
	}

	public virtual void onSwipe(SwipeDirection dir, float speed)
	{
		// Direction and speed are not used; a swipe ends the drag just like onDragEnd and leaves
		// the snap to Update.
		isDragging = false;
		isInArea = false;
	}

	public virtual void InitMainMenu()
	{
		// All layout below is written in this 480 by 320 design space and passed through
		// ScreenResolution.
		screenX = 480f;
		screenY = 320f;
		fontHelvetica14White.font = (Font)Resources.Load(WelriNorFilePath.FontHelvetica14, typeof(Font));
		fontHelvetica14White.alignment = TextAnchor.MiddleCenter;
		fontHelvetica14White.normal.textColor = Color.white;
		textureWelriNorLogo = (Texture2D)Resources.Load(WelriNorFilePath.TextureWelriNorLogo, typeof(Texture2D));
		textureButtonBackground = (Texture2D)Resources.Load(WelriNorFilePath.TextureButtonBackground, typeof(Texture2D));
		textureRanking[0] = (Texture2D)Resources.Load(WelriNorFilePath.TextureButtonRanking1, typeof(Texture2D));
		textureRanking[1] = (Texture2D)Resources.Load(WelriNorFilePath.TextureButtonRanking2, typeof(Texture2D));
		textureOption[0] = (Texture2D)Resources.Load(WelriNorFilePath.TextureButtonOption1, typeof(Texture2D));
		textureOption[1] = (Texture2D)Resources.Load(WelriNorFilePath.TextureButtonOption2, typeof(Texture2D));
		textureCredits[0] = (Texture2D)Resources.Load(WelriNorFilePath.TextureButtonCredits1, typeof(Texture2D));
		textureCredits[1] = (Texture2D)Resources.Load(WelriNorFilePath.TextureButtonCredits2, typeof(Texture2D));
		textureBack[0] = (Texture2D)Resources.Load(WelriNorFilePath.TextureButtonBack1, typeof(Texture2D));
		textureBack[1] = (Texture2D)Resources.Load(WelriNorFilePath.TextureButtonBack2, typeof(Texture2D));
		textureNormal = (Texture2D)Resources.Load(WelriNorFilePath.TextureButtonLvNormal, typeof(Texture2D));
		textureHard = (Texture2D)Resources.Load(WelriNorFilePath.TextureButtonLvHard, typeof(Texture2D));
		textureExtreme = (Texture2D)Resources.Load(WelriNorFilePath.TextureButtonLvExtreme, typeof(Texture2D));
		textureCurSelected = (Texture2D)Resources.Load(WelriNorFilePath.TextureRanksCurrentlySelected, typeof(Texture2D));
		rectCurSelected = ScreenResolution.RectX(new Rect((screenX - textureCurSelected.width) / 2f, 100f, textureCurSelected.width, textureCurSelected.height));
		textureRanksLock = (Texture2D)Resources.Load(WelriNorFilePath.TextureRanksLock, typeof(Texture2D));
		textureRanks[1] = (Texture2D)Resources.Load(WelriNorFilePath.TextureRanksNormal0, typeof(Texture2D));
		textureRanks[2] = (Texture2D)Resources.Load(WelriNorFilePath.TextureRanksNormal1, typeof(Texture2D));
		textureRanks[3] = (Texture2D)Resources.Load(WelriNorFilePath.TextureRanksNormal2, typeof(Texture2D));
		textureRanks[4] = (Texture2D)Resources.Load(WelriNorFilePath.TextureRanksNormal3, typeof(Texture2D));
		textureRanks[5] = (Texture2D)Resources.Load(WelriNorFilePath.TextureRanksNormal4, typeof(Texture2D));
		textureRanks[6] = (Texture2D)Resources.Load(WelriNorFilePath.TextureRanksHard1, typeof(Texture2D));
		textureRanks[7] = (Texture2D)Resources.Load(WelriNorFilePath.TextureRanksHard2, typeof(Texture2D));
		textureRanks[8] = (Texture2D)Resources.Load(WelriNorFilePath.TextureRanksHard3, typeof(Texture2D));
		textureRanks[9] = (Texture2D)Resources.Load(WelriNorFilePath.TextureRanksHard4, typeof(Texture2D));
		textureRanks[10] = (Texture2D)Resources.Load(WelriNorFilePath.TextureRanksExtreme1, typeof(Texture2D));
		textureRanks[11] = (Texture2D)Resources.Load(WelriNorFilePath.TextureRanksExtreme2, typeof(Texture2D));
		textureRanks[12] = (Texture2D)Resources.Load(WelriNorFilePath.TextureRanksExtreme3, typeof(Texture2D));
		textureRanks[13] = (Texture2D)Resources.Load(WelriNorFilePath.TextureRanksExtreme4, typeof(Texture2D));
		// Every slot takes the size of card texture 1, so all cards are laid out at that size.
		rectRanksArea[0] = ScreenResolution.RectX(new Rect(0f, 0f, textureRanks[1].width, textureRanks[1].height));
		rectRanksArea[1] = ScreenResolution.RectX(new Rect(134f, 0f, textureRanks[1].width, textureRanks[1].height));
		rectRanksArea[2] = ScreenResolution.RectX(new Rect(268f, 0f, textureRanks[1].width, textureRanks[1].height));
		rectRanksArea[3] = ScreenResolution.RectX(new Rect(402f, 0f, textureRanks[1].width, textureRanks[1].height));
		textureMissionEnabled[0] = (Texture2D)Resources.Load(WelriNorFilePath.TextureMissionEnabled1, typeof(Texture2D));
		textureMissionEnabled[1] = (Texture2D)Resources.Load(WelriNorFilePath.TextureMissionEnabled2, typeof(Texture2D));
		textureMissionDisabled = (Texture2D)Resources.Load(WelriNorFilePath.TextureMissionDisabled, typeof(Texture2D));
		textureSurvivalEnabled[0] = (Texture2D)Resources.Load(WelriNorFilePath.TextureSurvivalEnabled1, typeof(Texture2D));
		textureSurvivalEnabled[1] = (Texture2D)Resources.Load(WelriNorFilePath.TextureSurvivalEnabled2, typeof(Texture2D));
		textureSurvivalDisabled = (Texture2D)Resources.Load(WelriNorFilePath.TextureSurvivalDisabled, typeof(Texture2D));
		buttonRanking.normal.background = textureRanking[0];
		buttonRanking.active.background = textureRanking[1];
		buttonOption.normal.background = textureOption[0];
		buttonOption.active.background = textureOption[1];
		buttonCredits.normal.background = textureCredits[0];
		buttonCredits.active.background = textureCredits[1];
		buttonBack.normal.background = textureBack[0];
		buttonBack.active.background = textureBack[1];
		// Bottom-row buttons sit on the bottom edge, at the design height minus the credits
		// texture height. Credits, ranking, option and back use columns 1 to 4 of the five
		// positions at 4, 24, 44, 64 and 84 percent of the width.
		float buttonY = ScreenResolution.Height(screenY - textureCredits[0].height);
		float[] columnX = new float[5]
		{
			ScreenResolution.Width(screenX * 0.04f),
			ScreenResolution.Width(screenX * 0.24f),
			ScreenResolution.Width(screenX * 0.44f),
			ScreenResolution.Width(screenX * 0.64f),
			ScreenResolution.Width(screenX * 0.84f)
		};
		rectWelriNorLogo = ScreenResolution.RectX(new Rect((screenX - textureWelriNorLogo.width) / 2f, 0f, textureWelriNorLogo.width, textureWelriNorLogo.height));
		rectDifficulty = ScreenResolution.RectX(new Rect((screenX - textureNormal.width) / 2f, rectWelriNorLogo.y + textureWelriNorLogo.height - 10f, textureNormal.width, textureNormal.height));
		rectButtonMission = ScreenResolution.RectX(new Rect(10f, 215f, textureMissionEnabled[0].width, textureMissionEnabled[0].height));
		rectButtonSurvival = ScreenResolution.RectX(new Rect(screenX - textureSurvivalEnabled[0].width - 10f, 215f, textureSurvivalEnabled[0].width, textureSurvivalEnabled[0].height));
		rectCredits = new Rect(columnX[1], buttonY, ScreenResolution.Width(textureCredits[0].width), ScreenResolution.Height(textureCredits[0].height));
		rectRanking = new Rect(columnX[2], buttonY, ScreenResolution.Width(textureRanking[0].width), ScreenResolution.Height(textureRanking[0].height));
		rectOption = new Rect(columnX[3], buttonY, ScreenResolution.Width(textureOption[0].width), ScreenResolution.Height(textureOption[0].height));
		rectBack = new Rect(columnX[4], buttonY, ScreenResolution.Width(textureBack[0].width), ScreenResolution.Height(textureBack[0].height));
		rectButtonBackground = ScreenResolution.RectX(new Rect(0f, screenY - textureButtonBackground.height, textureButtonBackground.width, textureButtonBackground.height));
		buttonMission.normal.background = textureMissionEnabled[0];
		buttonMission.active.background = textureMissionEnabled[1];
		buttonSurvival.normal.background = textureSurvivalEnabled[0];
		buttonSurvival.active.background = textureSurvivalEnabled[1];
		textureMoreGames[0] = (Texture2D)Resources.Load(WelriNorFilePath.TextureMoreGames1, typeof(Texture2D));
		textureMoreGames[1] = (Texture2D)Resources.Load(WelriNorFilePath.TextureMoreGames2, typeof(Texture2D));
		rectMoreGames = ScreenResolution.RectX(new Rect(13f, 276f, textureMoreGames[0].width, textureMoreGames[0].height));
		buttonMoreGames.normal.background = textureMoreGames[0];
		buttonMoreGames.active.background = textureMoreGames[1];
		// Filling the lock arrays here gives CheckDifficulty and the buttons the current unlock
		// state each time the menu opens.
		CalculateScores();
		// Restores the last selected card: index 1 maps to scrollPos 0, and index 4 to three
		// strides.
		scrollPos = ScreenResolution.Width((GlobalData.gMainMenuScrollIndex - 1) * (textureRanks[1].width + 30));
		GlobalData.gCurLoadedMenu = MenuManager.PageMenuMain;
		// Seeding prevPosIndex keeps Update from playing the change sound for the restored index.
		prevPosIndex = GlobalData.gMainMenuScrollIndex;
		bMenuOpen = true;
	}

	public virtual void CalculateScores()
	{
		trainingScores = PlayerData.GetTrainingScores();
		normalScores = PlayerData.GetNormalScores();
		hardScores = PlayerData.GetHardScores();
		extremeScores = PlayerData.GetExtremeScores();
		// Card 1 always has its mission enabled. Each other card is enabled once its difficulty's
		// score entry at its ButtonMission start level minus one is above zero; for example, card
		// 3 (normal, start 7) needs normalScores[6].
		isMissionLocked[0] = true;
		isMissionLocked[1] = normalScores[0] > 0f;
		isMissionLocked[2] = normalScores[6] > 0f;
		isMissionLocked[3] = normalScores[12] > 0f;
		isMissionLocked[4] = normalScores[18] > 0f;
		isMissionLocked[5] = hardScores[0] > 0f;
		isMissionLocked[6] = hardScores[6] > 0f;
		isMissionLocked[7] = hardScores[12] > 0f;
		isMissionLocked[8] = hardScores[18] > 0f;
		isMissionLocked[9] = extremeScores[0] > 0f;
		isMissionLocked[10] = extremeScores[6] > 0f;
		isMissionLocked[11] = extremeScores[12] > 0f;
		isMissionLocked[12] = extremeScores[18] > 0f;
		// Survival for card k reads the entry that enables mission card k + 1 of the same
		// difficulty, and entry 24 for the fourth card of each difficulty. Each score array
		// therefore needs at least 25 entries.
		isSurvivalLocked[0] = false;
		isSurvivalLocked[1] = normalScores[6] > 0f;
		isSurvivalLocked[2] = normalScores[12] > 0f;
		isSurvivalLocked[3] = normalScores[18] > 0f;
		isSurvivalLocked[4] = normalScores[24] > 0f;
		isSurvivalLocked[5] = hardScores[6] > 0f;
		isSurvivalLocked[6] = hardScores[12] > 0f;
		isSurvivalLocked[7] = hardScores[18] > 0f;
		isSurvivalLocked[8] = hardScores[24] > 0f;
		isSurvivalLocked[9] = extremeScores[6] > 0f;
		isSurvivalLocked[10] = extremeScores[12] > 0f;
		isSurvivalLocked[11] = extremeScores[18] > 0f;
		isSurvivalLocked[12] = extremeScores[24] > 0f;
	}

	public virtual void Update()
	{
		// The index is written by DrawRanks during OnGUI, so this sound fires on the Update after
		// the card changed, once per change.
		scrollposindex = GlobalData.gMainMenuScrollIndex;
		if (bMenuOpen && scrollposindex != prevPosIndex)
		{
			transform.SendMessageUpwards("PlaySoundJamming");
			prevPosIndex = scrollposindex;
		}
		CheckDifficulty();
		// Snap: once the finger is up, each frame moves scrollPos halfway toward the nearer whole
		// stride, and exactly half goes back. With a stride of 100 and scrollPos 270, fraction 0.7
		// adds 15 to reach 285, then 292.5, and so on toward 300.
		if (!isDragging && !isScrollDone)
		{
			float stride = ScreenResolution.Width(textureRanks[1].width + 30);
			float fraction = scrollPos / stride - Mathf.Floor(scrollPos / stride);
			if (!(fraction <= 0.5f))
			{
				scrollPos += (1f - fraction) * stride / 2f;
			}
			else
			{
				scrollPos -= fraction * stride / 2f;
			}
			swipeSpeed = 0f;
			// The done test uses the fraction measured before this frame's move. When it passes,
			// scrollPos becomes the exact multiple plus 0.0001, so the floor in DrawRanks cannot
			// drop to the previous card.
			isScrollDone = !(fraction > 0.001f) || !((1f - fraction) > 0.001f);
			if (isScrollDone)
			{
				scrollPos = Mathf.Round(scrollPos / stride) * stride + 0.0001f;
			}
		}
		// On Android the back key returns to the account page.
		if (Application.platform == RuntimePlatform.Android && Input.GetKeyDown(KeyCode.Escape))
		{
			transform.SendMessageUpwards("LoadMenu", MenuManager.PageMenuAccount);
		}
	}

	public virtual void CheckDifficulty()
	{
		// Indices 1 to 5 show the normal label, 6 to 9 hard and 10 to 13 extreme. Any other index
		// clears the label, and OnGUI then draws none.
		if (GlobalData.gMainMenuScrollIndex <= 5)
		{
			textureDifficulty = textureNormal;
		}
		else if (GlobalData.gMainMenuScrollIndex <= 9)
		{
			textureDifficulty = textureHard;
		}
		else if (GlobalData.gMainMenuScrollIndex <= 13)
		{
			textureDifficulty = textureExtreme;
		}
		else
		{
			textureDifficulty = null;
		}
		// Indexing with scroll index minus one needs an index from 1 to 13, because
		// isSurvivalLocked has only 13 entries. Disabled buttons use one texture for both states,
		// so pressing them shows no change.
		if (isMissionLocked[GlobalData.gMainMenuScrollIndex - 1])
		{
			buttonMission.normal.background = textureMissionEnabled[0];
			buttonMission.active.background = textureMissionEnabled[1];
		}
		else
		{
			buttonMission.normal.background = textureMissionDisabled;
			buttonMission.active.background = textureMissionDisabled;
		}
		if (isSurvivalLocked[GlobalData.gMainMenuScrollIndex - 1])
		{
			buttonSurvival.normal.background = textureSurvivalEnabled[0];
			buttonSurvival.active.background = textureSurvivalEnabled[1];
		}
		else
		{
			buttonSurvival.normal.background = textureSurvivalDisabled;
			buttonSurvival.active.background = textureSurvivalDisabled;
		}
	}

	/// <summary>
	/// Moves a slot left by the scroll offset and shrinks it by a fifth of its distance from the
	/// centre. It also lowers y by half the shrink so the card stays vertically centred. With
	/// centre 134, slot x 268 and offset 34, x becomes 234, width and height drop by 20, and y
	/// grows by 10.
	/// </summary>
	public virtual Rect SetRect(float center, float deltaPos, float width, Rect origRect)
	{
		Rect result = origRect;
		result.x -= deltaPos;
		float shrink = Mathf.Abs(center - result.x) / 5f;
		result.width -= shrink;
		result.height -= shrink;
		result.y += shrink / 2f;
		return result;
	}

	public virtual void DrawRanks()
	{
		// Uses the same stride as Update, so offset runs from 0 to just under one stride and
		// fraction from 0 to just under 1. The global index written here is what CheckDifficulty,
		// Update and the buttons read.
		float stride = ScreenResolution.Width(textureRanks[1].width + 30);
		int index = Mathf.FloorToInt(scrollPos / stride) + 1;
		GlobalData.gMainMenuScrollIndex = index;
		Rect origRect = default(Rect);
		float offset = scrollPos - (index - 1) * stride;
		float fraction = offset / stride;
		float x = rectRanksArea[1].x;
		// Slot 0 shows the card before the selection. At index 1 textureRanks[0] is null, which
		// skips this block and its isMissionLocked[index - 2] lookup. Since fraction is not
		// negative here, this card draws at alpha 0.3.
		if (textureRanks[index - 1] != null)
		{
			origRect = SetRect(x, offset, stride, rectRanksArea[0]);
			float alpha = ((!(fraction < -0.5f)) ? 0.3f : 1f);
			GUI.color = new Color(GUI.color.r, GUI.color.g, GUI.color.b, alpha);
			GUI.DrawTexture(origRect, textureRanks[index - 1]);
			// A lock overlay goes on any card whose mission entry is false.
			if (!isMissionLocked[index - 2])
			{
				GUI.DrawTexture(origRect, textureRanksLock);
			}
		}
		// The selected card sits in the centre slot, opaque until the strip has scrolled half a
		// stride. At exactly half, both this card and the next draw at 0.3.
		if (textureRanks[index] != null)
		{
			origRect = SetRect(x, offset, stride, rectRanksArea[1]);
			float alpha = ((!(fraction < -0.5f) && !(fraction >= 0.5f)) ? 1f : 0.3f);
			GUI.color = new Color(GUI.color.r, GUI.color.g, GUI.color.b, alpha);
			GUI.DrawTexture(origRect, textureRanks[index]);
			if (!isMissionLocked[index - 1])
			{
				GUI.DrawTexture(origRect, textureRanksLock);
			}
		}
		if (textureRanks[index + 1] != null)
		{
			origRect = SetRect(x, offset, stride, rectRanksArea[2]);
			// Slot 1 is opaque until half a stride has been scrolled. Past that, slot 2 takes
			// over; a fraction of 0.7 draws the next card opaque, the same card Update will snap to.
			float alpha = ((!(fraction <= 0.5f)) ? 1f : 0.3f);
			GUI.color = new Color(GUI.color.r, GUI.color.g, GUI.color.b, alpha);
			GUI.DrawTexture(origRect, textureRanks[index + 1]);
			if (!isMissionLocked[index])
			{
				GUI.DrawTexture(origRect, textureRanksLock);
			}
		}
		// The card two ahead is always dimmed. Near the end, textureRanks[14] and [15] are null,
		// which skips the isMissionLocked[index + 1] lookup past its 14 entries.
		if (textureRanks[index + 2] != null)
		{
			origRect = SetRect(x, offset, stride, rectRanksArea[3]);
			float alpha = 0.3f;
			GUI.color = new Color(GUI.color.r, GUI.color.g, GUI.color.b, alpha);
			GUI.DrawTexture(origRect, textureRanks[index + 2]);
			if (!isMissionLocked[index + 1])
			{
				GUI.DrawTexture(origRect, textureRanksLock);
			}
		}
	}

	public virtual void OnGUI()
	{
		// Draw order sets stacking: the logo and button bar go first, then the label, strip and
		// buttons on top.
		GUI.DrawTexture(rectWelriNorLogo, textureWelriNorLogo);
		GUI.DrawTexture(rectButtonBackground, textureButtonBackground);
		// A Unity object used as a condition is false when null, so no label is drawn once
		// CheckDifficulty has cleared it.
		if (textureDifficulty)
		{
			GUI.DrawTexture(rectDifficulty, textureDifficulty);
		}
		if (GUI.Button(rectRanking, string.Empty, buttonRanking))
		{
			transform.SendMessageUpwards("PlaySoundJamming");
			// On iPhone and Android ranking opens its own scene; on other platforms it swaps the
			// menu page through the parent.
			switch (Application.platform)
			{
			case RuntimePlatform.IPhonePlayer:
				Application.LoadLevel("Ranking_iPhone");
				break;
			case RuntimePlatform.Android:
				Application.LoadLevel("Ranking_Android");
				break;
			default:
				transform.SendMessageUpwards("LoadMenu", MenuManager.PageMenuRanking);
				break;
			}
		}
		// The selection frame is drawn before the strip, so the cards are painted over it.
		GUI.DrawTexture(rectCurSelected, textureCurSelected);
		// DrawRanks runs before the mission and survival buttons, so within one OnGUI pass they
		// read the index it just wrote.
		GUI.BeginGroup(rectArea);
		DrawRanks();
		GUI.EndGroup();
		// DrawRanks leaves GUI.color at the alpha of the last card it drew. Resetting it to 1
		// keeps the buttons below opaque.
		float alpha = 1f;
		GUI.color = new Color(GUI.color.r, GUI.color.g, GUI.color.b, alpha);
		// A click acts only when the lock entry is true; a disabled button still takes the click
		// but does nothing.
		if (GUI.Button(rectButtonMission, string.Empty, buttonMission) && isMissionLocked[GlobalData.gMainMenuScrollIndex - 1])
		{
			ButtonMission();
		}
		if (GUI.Button(rectButtonSurvival, string.Empty, buttonSurvival) && isSurvivalLocked[GlobalData.gMainMenuScrollIndex - 1])
		{
			ButtonSurvival();
		}
		if (GUI.Button(rectMoreGames, string.Empty, buttonMoreGames))
		{
			transform.SendMessageUpwards("PlaySoundJamming");
			Application.OpenURL(GlobalData.gURLMoreGames);
		}
		if (GUI.Button(rectOption, string.Empty, buttonOption))
		{
			transform.SendMessageUpwards("LoadMenu", MenuManager.PageMenuOption);
		}
		if (GUI.Button(rectCredits, string.Empty, buttonCredits))
		{
			transform.SendMessageUpwards("LoadMenu", MenuManager.PageMenuCreadits);
		}
	}

	/// <summary>
	/// ButtonMission calls this for card 1; it plays a sound and opens the loading page.
	/// </summary>
	public virtual void ButtonTraining()
	{
		transform.SendMessageUpwards("PlaySoundBolt");
		transform.SendMessageUpwards("LoadMenu", MenuManager.PageMenuLoading);
	}

	public virtual void ButtonMission()
	{
		// Cards 2 to 13 form three difficulties of four cards each, with start levels 1 + 6 ×
		// ((card − 2) mod 4), that is 1, 7, 13 and 19. Card 9 gives difficulty 2, start 19. Card 1
		// and any other index set difficulty 0.
		switch (GlobalData.gMainMenuScrollIndex)
		{
		case 1:
			GlobalData.gDifficulty = 0;
			GlobalData.gStartButtonLevel = 0;
			break;
		case 2:
			GlobalData.gDifficulty = 1;
			GlobalData.gStartButtonLevel = 1;
			break;
		case 3:
			GlobalData.gDifficulty = 1;
			GlobalData.gStartButtonLevel = 7;
			break;
		case 4:
			GlobalData.gDifficulty = 1;
			GlobalData.gStartButtonLevel = 13;
			break;
		case 5:
			GlobalData.gDifficulty = 1;
			GlobalData.gStartButtonLevel = 19;
			break;
		case 6:
			GlobalData.gDifficulty = 2;
			GlobalData.gStartButtonLevel = 1;
			break;
		case 7:
			GlobalData.gDifficulty = 2;
			GlobalData.gStartButtonLevel = 7;
			break;
		case 8:
			GlobalData.gDifficulty = 2;
			GlobalData.gStartButtonLevel = 13;
			break;
		case 9:
			GlobalData.gDifficulty = 2;
			GlobalData.gStartButtonLevel = 19;
			break;
		case 10:
			GlobalData.gDifficulty = 3;
			GlobalData.gStartButtonLevel = 1;
			break;
		case 11:
			GlobalData.gDifficulty = 3;
			GlobalData.gStartButtonLevel = 7;
			break;
		case 12:
			GlobalData.gDifficulty = 3;
			GlobalData.gStartButtonLevel = 13;
			break;
		case 13:
			GlobalData.gDifficulty = 3;
			GlobalData.gStartButtonLevel = 19;
			break;
		default:
			GlobalData.gDifficulty = 0;
			GlobalData.gStartButtonLevel = 0;
			break;
		}
		// Difficulty 0 is sent to training; every other card opens the detail page.
		if (GlobalData.gDifficulty > 0)
		{
			transform.SendMessageUpwards("PlaySoundBolt");
			transform.SendMessageUpwards("LoadMenu", MenuManager.PageMenuDetail);
		}
		else
		{
			ButtonTraining();
		}
	}

	public virtual void ButtonSurvival()
	{
		// Survival uses difficulties 4, 5 and 6 for the same three card groups, play levels 1, 3,
		// 5 and 7, and a rank equal to the card index minus one. Card 7 gives difficulty 5, level
		// 3, rank 6. OnGUI never calls this for card 1, because isSurvivalLocked[0] is false.
		switch (GlobalData.gMainMenuScrollIndex)
		{
		case 2:
			GlobalData.gDifficulty = 4;
			GlobalData.gCurPlayLevel = 1;
			GlobalData.gCurrentPlayRanks = 1;
			break;
		case 3:
			GlobalData.gDifficulty = 4;
			GlobalData.gCurPlayLevel = 3;
			GlobalData.gCurrentPlayRanks = 2;
			break;
		case 4:
			GlobalData.gDifficulty = 4;
			GlobalData.gCurPlayLevel = 5;
			GlobalData.gCurrentPlayRanks = 3;
			break;
		case 5:
			GlobalData.gDifficulty = 4;
			GlobalData.gCurPlayLevel = 7;
			GlobalData.gCurrentPlayRanks = 4;
			break;
		case 6:
			GlobalData.gDifficulty = 5;
			GlobalData.gCurPlayLevel = 1;
			GlobalData.gCurrentPlayRanks = 5;
			break;
		case 7:
			GlobalData.gDifficulty = 5;
			GlobalData.gCurPlayLevel = 3;
			GlobalData.gCurrentPlayRanks = 6;
			break;
		case 8:
			GlobalData.gDifficulty = 5;
			GlobalData.gCurPlayLevel = 5;
			GlobalData.gCurrentPlayRanks = 7;
			break;
		case 9:
			GlobalData.gDifficulty = 5;
			GlobalData.gCurPlayLevel = 7;
			GlobalData.gCurrentPlayRanks = 8;
			break;
		case 10:
			GlobalData.gDifficulty = 6;
			GlobalData.gCurPlayLevel = 1;
			GlobalData.gCurrentPlayRanks = 9;
			break;
		case 11:
			GlobalData.gDifficulty = 6;
			GlobalData.gCurPlayLevel = 3;
			GlobalData.gCurrentPlayRanks = 10;
			break;
		case 12:
			GlobalData.gDifficulty = 6;
			GlobalData.gCurPlayLevel = 5;
			GlobalData.gCurrentPlayRanks = 11;
			break;
		case 13:
			GlobalData.gDifficulty = 6;
			GlobalData.gCurPlayLevel = 7;
			GlobalData.gCurrentPlayRanks = 12;
			break;
		default:
			GlobalData.gDifficulty = 4;
			GlobalData.gCurPlayLevel = 1;
			GlobalData.gCurrentPlayRanks = 1;
			break;
		}
		Debug.Log("GlobalData.gCurPlayLevel: " + GlobalData.gCurPlayLevel + ", GlobalData.gDifficulty: " + GlobalData.gDifficulty);
		transform.SendMessageUpwards("PlaySoundBolt");
		// Survival goes to the store page, not the detail page used for missions.
		transform.SendMessageUpwards("LoadMenu", MenuManager.PageMenuStore);
	}
}
