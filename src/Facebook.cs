/*
 * Shows a scrolling ranking of the signed-in user and their friends, plus the player's own best
 * survival result and a Submit button. On Start it loads textures and layout rects, subscribes to
 * the Android social plugin's events and, if init succeeds, asks for the user's profile. The
 * profile reply adds the user to members and idList and requests friends. The friends reply adds
 * each friend and starts getScores, which sends every id to the ranking server, rebuilds idList in
 * the order the reply gives and sets isRankingReady. Touch callbacks from swipeDetector and Update
 * move scrollPos in 60-unit rows with swipe inertia and snapping, while OnGUI draws four rows from
 * that offset.
 */
using UnityEngine;
using System.Collections;
using System.Linq;
using System.Collections.Generic; 

[System.Serializable]
public class Facebook : MonoBehaviour {
	
	/// <summary>
	/// Ids in display order. After getScores this order is the one in the server reply, not the
	/// order the graph replies gave.
	/// </summary>
	public ArrayList idList = new ArrayList(); // key of members
	/// <summary>
	/// Maps each id to a Hashtable with name, pictureUrl, picture, isLoading, rank, kill and score
	/// entries, filled in stages by the graph replies, getScores and getPictureFromWWW.
	/// </summary>
	public Hashtable members = new Hashtable();
	public SwipeDetector swipeDetector;
	/// <summary>
	/// Amount per second by which swipeSpeed shrinks in Update. At 10 and a 0.02 s frame, speed
	/// drops by 0.2 each frame.
	/// </summary>
	public float swipeDamping = 10;
	public GUIStyle guiStyle;
	public Texture2D texBullet;
	public Texture2D texFrame;
	public Texture2D texRanking;
	public Rect  rectTexRanking;
	public Texture2D[] texRank = new Texture2D[4];
	/// <summary>
	/// Vertical spacing of drawn rows in 480x320 units, separate from the 60-unit scroll step that
	/// scrollPos uses.
	/// </summary>
	public int bulletHeight = 70;
	public AudioClip sndLoad;
	public AudioClip sndRoll;
	public AudioClip soundFire;
	
	/// <summary>
	/// Scroll offset where every 60 units is one row. It is clamped to 0 through (idList.Count -
	/// rowCount) * 60.
	/// </summary>
	private float scrollPos;
	/// <summary>
	/// Added to scrollPos every frame while its magnitude is above 1.
	/// </summary>
	private float swipeSpeed;
	private bool isDragging;
	/// <summary>
	/// Cleared on touch and set again once Update has snapped to a whole row. drawRanking starts
	/// picture downloads only while it is true.
	/// </summary>
	private bool isScrollDone=true;
	/// <summary>
	/// Used only for the scroll bounds. drawRanking draws a fixed four rows.
	/// </summary>
	private int rowCount=4;
	/// <summary>
	/// Added to the y of every row drawn in drawRanking.
	/// </summary>
	private int topRow;
	/// <summary>
	/// Row index at which the last roll sound played, so the sound fires once per row crossed.
	/// </summary>
	private int prevPosIndex = 0;
	/// <summary>
	/// Set only by getScores. Until then, dragging, inertia and drawing of the list are skipped.
	/// </summary>
	private bool isRankingReady;
	public GUIStyle buttonLogin;
	public Rect  rectLogin;
	public Texture2D[] textureLogin = new Texture2D[2];
	public Rect  rectBack;
	public Texture2D[] textureBack = new Texture2D[2];
	public GUIStyle buttonBack;
	public Rect  rectArea;
	public Texture2D textureArea;
	public Texture2D[] textureSubmit = new Texture2D[2];
	public Rect  rectSubmit;
	public GUIStyle buttonSubmit;
	public Texture2D textureBestScores;
	public Rect  rectBestScoresBG;
	/// <summary>
	/// Index 0 is the score, 1 the kills and 2 a 1-based rank into textureRanks, matching the
	/// fields setRank sends.
	/// </summary>
	public float[] bestScores;
	public Rect  rectBestRanks;
	public Rect  rectBestScores;
	public Rect  rectBestDestroyed;
	/// <summary>
	/// Four normal, four hard and four extreme badges in that order, indexed by rank - 1.
	/// </summary>
	public Texture2D[] textureRanks = new Texture2D[12];
	public Texture2D textureRanksPlayer;
	
	/// <summary>
	/// True while a profile, friends and scores chain is running. Submit refuses to start setRank
	/// while it is set.
	/// </summary>
	public bool inProcess;
	/// <summary>
	/// Id from the profile reply. setRank sends nothing while it is empty.
	/// </summary>
	private string strMyID = string.Empty;
	/// <summary>
	/// Reference screen size, used to centre the login button before scaling.
	/// </summary>
	private float screenX = 480;
	private float screenY = 320;
	
	// Use this for initialization
	public virtual void Start () {
		soundFire = Resources.Load(WelriNorFilePath.Sound_Fx_Cal50_Single_Fire_2D, typeof(AudioClip)) as AudioClip;
		// Layout is written in 480x320 units and scaled by ScreenResolution.RectX.
		rectTexRanking = ScreenResolution.RectX(new Rect(10,10,texRanking.width, texRanking.height));
		rectArea = ScreenResolution.RectX(new Rect(0,45,480,230));
		idList.Clear();
		members.Clear();
		// The swipe detector calls these for touches, so scrolling is driven from here and from
		// Update.
		swipeDetector.onTouch = onTouch;
		swipeDetector.onDrag = onDrag;
		swipeDetector.onDragEnd = onDragEnd;
		swipeDetector.onSwipe = onSwipe;
		bestScores = PlayerData.GetSurvivalScores();
		textureRanks[0] = Resources.Load(WelriNorFilePath.TextureRankNormal1, typeof(Texture2D)) as Texture2D;
		textureRanks[1] = Resources.Load(WelriNorFilePath.TextureRankNormal2, typeof(Texture2D)) as Texture2D;
		textureRanks[2] = Resources.Load(WelriNorFilePath.TextureRankNormal3, typeof(Texture2D)) as Texture2D;
		textureRanks[3] = Resources.Load(WelriNorFilePath.TextureRankNormal4, typeof(Texture2D)) as Texture2D;
		textureRanks[4] = Resources.Load(WelriNorFilePath.TextureRankHard1, typeof(Texture2D)) as Texture2D;
		textureRanks[5] = Resources.Load(WelriNorFilePath.TextureRankHard2, typeof(Texture2D)) as Texture2D;
		textureRanks[6] = Resources.Load(WelriNorFilePath.TextureRankHard3, typeof(Texture2D)) as Texture2D;
		textureRanks[7] = Resources.Load(WelriNorFilePath.TextureRankHard4, typeof(Texture2D)) as Texture2D;
		textureRanks[8] = Resources.Load(WelriNorFilePath.TextureRankExtreme1, typeof(Texture2D)) as Texture2D;
		textureRanks[9] = Resources.Load(WelriNorFilePath.TextureRankExtreme2, typeof(Texture2D)) as Texture2D;
		textureRanks[10] = Resources.Load(WelriNorFilePath.TextureRankExtreme3, typeof(Texture2D)) as Texture2D;
		textureRanks[11] = Resources.Load(WelriNorFilePath.TextureRankExtreme4, typeof(Texture2D)) as Texture2D;
		// A positive best score means a rank is stored. Rank 5 selects textureRanks[4], the first
		// hard badge.
		if (bestScores[0]>0)
			textureRanksPlayer = textureRanks[(int)(bestScores[2]-1)];
		else
			textureRanksPlayer = null;
		rectBestRanks = ScreenResolution.RectX(new Rect(18,270,textureRanks[0].width,textureRanks[0].height));
		rectBestScores = ScreenResolution.RectX(new Rect(90,287,100,20));
		rectBestDestroyed = ScreenResolution.RectX(new Rect(310,288,100,20));
		textureBestScores = Resources.Load(WelriNorFilePath.TextureRankingBestSurvival, typeof(Texture2D)) as Texture2D;
		// Anchors the strip to the bottom edge. A 50-high texture gives y = 320 - 50 = 270.
		rectBestScoresBG = ScreenResolution.RectX(new Rect(0,320-textureBestScores.height,textureBestScores.width,textureBestScores.height));
		
		textureSubmit[0] = Resources.Load(WelriNorFilePath.TextureSubmit1, typeof(Texture2D)) as Texture2D;
		textureSubmit[1] = Resources.Load(WelriNorFilePath.TextureSubmit2, typeof(Texture2D)) as Texture2D;
		rectSubmit = ScreenResolution.RectX(new Rect(376,278,textureSubmit[0].width, textureSubmit[0].height));
		buttonSubmit.normal.background = textureSubmit[0];
		buttonSubmit.active.background = textureSubmit[1];
		
		textureBack[0] = Resources.Load(WelriNorFilePath.TextureButtonBack1, typeof(Texture2D)) as Texture2D;
		textureBack[1] = Resources.Load(WelriNorFilePath.TextureButtonBack2, typeof(Texture2D)) as Texture2D;
		buttonBack.normal.background = textureBack[0];
		buttonBack.active.background = textureBack[1];
		rectBack = ScreenResolution.RectX(new Rect(480-textureBack[0].width, 5, textureBack[0].width, textureBack[0].height));
		guiStyle.font = Resources.Load(ScreenResolution.GetFont(), typeof(Font)) as Font;
		
		
		textureLogin[0] = Resources.Load(WelriNorFilePath.TextureRankingLogin1, typeof(Texture2D)) as Texture2D;
		textureLogin[1] = Resources.Load(WelriNorFilePath.TextureRankingLogin2, typeof(Texture2D)) as Texture2D;
		buttonLogin.normal.background = textureLogin[0];
		buttonLogin.active.background = textureLogin[1];
		// Centres the button. A 200 by 60 texture gives x = 240 - 100 = 140 and y = 160 - 30 =
		// 130.
		rectLogin = new Rect((screenX/2) -(textureLogin[0].width/2),(screenY/2)-(textureLogin[0].height/2), textureLogin[0].width, textureLogin[0].height);
		rectLogin = ScreenResolution.RectX(rectLogin);
		
		// Init Facebook
		initFacebook();
		// Auth
		if(FacebookAndroid.init("YOUR_FACEBOOK_APP_ID")) {
			Debug.Log("User Authenticated");
			inProcess = true;
			requestMe();
		}
		
		// Calls showRankWarning on the current Android activity through the Unity player class.
		AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");     
		AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");     
		jo.Call("showRankWarning");
		
	}
	
	/// <summary>
	/// Attaches handlers to static events. OnDestroy must detach the same set, or the events keep
	/// calling this destroyed component.
	/// </summary>
	public virtual void  initFacebook (){
		// Subscribe to events.
		FacebookAndroidManager.authDidSucceedEvent += facebookLoginSucceeded;
		FacebookAndroidManager.authDidFailEvent += facebookLoginFailed;
		FacebookAndroidManager.dialogDidSucceedEvent += facebookDlgSucceeded;
		FacebookAndroidManager.dialogWasCancelledEvent += facebookDlgCancelled;
		FacebookAndroidManager.dialogDidFailEvent += facebookDlgFailed;
		
		FacebookAndroidManager.graphRequestDidSucceedEvent += graphRequestDidSucceedEvent;
		FacebookAndroidManager.graphRequestDidFailEvent += graphRequestDidFailEvent;
		FacebookAndroidManager.imageUploadDidSucceedEvent += imageUploadDidSucceedEvent;
		FacebookAndroidManager.imageUploadDidFailEvent += imageUploadDidFailEvent;
		
	}
	
	// Unsubscribe from events.
	public virtual void  OnDestroy (){
		FacebookAndroidManager.authDidSucceedEvent -= facebookLoginSucceeded;
		FacebookAndroidManager.authDidFailEvent -= facebookLoginFailed;
		FacebookAndroidManager.dialogDidSucceedEvent -= facebookDlgSucceeded;
		FacebookAndroidManager.dialogWasCancelledEvent -= facebookDlgCancelled;
		FacebookAndroidManager.dialogDidFailEvent -= facebookDlgFailed;
		
		FacebookAndroidManager.graphRequestDidSucceedEvent -= graphRequestDidSucceedEvent;
		FacebookAndroidManager.graphRequestDidFailEvent -= graphRequestDidFailEvent;
		FacebookAndroidManager.imageUploadDidSucceedEvent -= imageUploadDidSucceedEvent;
		FacebookAndroidManager.imageUploadDidFailEvent -= imageUploadDidFailEvent;
	}

	/// <summary>
	/// Touch cancels inertia and clears isScrollDone, so Update snaps to a row once the finger
	/// lifts.
	/// </summary>
	public virtual void  onTouch (float x , float y ){
		swipeSpeed = 0;
		isDragging = true;
		isScrollDone = false;
	}
	
	/// <summary>
	/// Drag deltas are added to scrollPos as they are, once the list exists.
	/// </summary>
	public virtual void  onDrag (float x  , float y  ){
		if(isRankingReady == false) return;
		scrollPos += y;
		// With 10 ids the upper bound is (10 - 4) * 60 = 360. With fewer than four ids the bound
		// is negative, and the next check sets 0.
		if(scrollPos >= ((idList.Count - rowCount) * 60)) {
			scrollPos = (idList.Count - rowCount) * 60;
		}
		if(scrollPos < 0) {
			scrollPos = 0;
		}
		
		// A row boundary was crossed, for example when scrollPos goes from 119 to 121 (index 1 to
		// 2).
		int newIndex = Mathf.FloorToInt(scrollPos / 60);
		if(newIndex != prevPosIndex) {
			if(GlobalData.gOptionSoundFX != 0) {
				audio.volume = 1;
				audio.PlayOneShot(sndRoll);
			}
			prevPosIndex = newIndex;
		}
	}
	
	public virtual void  onDragEnd (){
		isDragging = false;
	}
	
	/// <summary>
	/// Only vertical swipes set inertia. A speed of 800 becomes 8 units per frame. Clearing
	/// isDragging lets Update snap once the speed drops below 1.
	/// </summary>
	public virtual void  onSwipe (SwipeDirection dir  , float speed  ){
		switch (dir) {
		case SwipeDirection.up:
		case SwipeDirection.down:
			swipeSpeed = (speed / 100);
			isDragging = false;
			break;
		}
	}
	
	// Update is called once per frame
	public virtual void  Update (){
		if(isRankingReady == false) return;
		// Inertia phase. Speed decays by a fixed amount per second and is zeroed when either
		// scroll bound is hit.
		if(Mathf.Abs(swipeSpeed) > 1) {
			scrollPos += swipeSpeed;
			swipeSpeed -= Mathf.Sign(swipeSpeed) * swipeDamping * Time.deltaTime;
			if(scrollPos >= ((idList.Count - rowCount) * 60)) {
				scrollPos = (idList.Count - rowCount) * 60;
				swipeSpeed = 0;
			}
			if(scrollPos < 0) {
				scrollPos = 0;
				swipeSpeed = 0;
			}
			int newIndex = Mathf.FloorToInt(scrollPos / 60);
			if(newIndex != prevPosIndex) {
				if(GlobalData.gOptionSoundFX != 0) {
					audio.volume = 1;
					audio.PlayOneShot(sndRoll);
				}
				prevPosIndex = newIndex;
			}
		} else {
			// Snap phase. The offset moves half of its distance to the nearest row each frame:
			// scrollPos 75 gives remain 0.25 and moves to 67.5, then 63.75. It is rounded exactly
			// to the row once within 0.001 of a row.
			if(isDragging == false  &&  isScrollDone == false) {
				float remain = ((scrollPos / 60) - Mathf.Floor(scrollPos / 60));
				if(remain > 0.5f) {
					scrollPos += (1 - remain) * 30;
				} else {
					scrollPos -= remain * 30;
				}
				swipeSpeed = 0;
				isScrollDone = remain <= 0.001f  ||  1 - remain <= 0.001f;
				if(isScrollDone) {
					scrollPos = Mathf.Round(scrollPos / 60) * 60;
					if(GlobalData.gOptionSoundFX != 0) {
						audio.volume = 1;
						audio.PlayOneShot(sndLoad);
					}
				}
			}
		}
		
		// With no touches, dragging is treated as over, so snapping can start even without a
		// drag-end call.
		if(Input.touchCount == 0) {
			isDragging = false;
		}
		
		// The Android back key returns to the main menu scene, as the Back button does.
		if(Application.platform == RuntimePlatform.Android  &&  Input.GetKeyDown(KeyCode.Escape)) {
			Debug.Log("On Escape");
			GlobalData.gMenuNum = MenuManager.PageMenuMain;
			Application.LoadLevel(0);
		}
	}
	
	/// <summary>
	/// Starts the chain. The reply has no "data" key, so graphRequestDidSucceedEvent treats it as
	/// the user's own profile.
	/// </summary>
	public virtual void  requestMe (){
		Dictionary<string, string> dict = new Dictionary<string, string>();
		dict["fields"]="id,name,picture";
		FacebookAndroid.graphRequest("me","GET", dict);
	}
	
	/// <summary>
	/// The reply carries a "data" list, which graphRequestDidSucceedEvent passes to listupFriends.
	/// </summary>
	public virtual void  requestFriends (){
		Debug.Log("Graph request");
		Dictionary<string, string> dict = new Dictionary<string, string>();
		dict["fields"]="id,name,picture";

		FacebookAndroid.graphRequest("me/friends","GET", dict);
	}
	
	public virtual void  OnGUI (){
		GUI.depth = 0;
		GUI.DrawTexture(ScreenResolution.RectX(new Rect(0,0,480,320)), texFrame);
		GUI.DrawTexture(rectTexRanking, texRanking);

		// The login button is drawn and handled only while there is no valid session.
		if(FacebookAndroid.isSessionValid() == false  &&  GUI.Button(rectLogin, string.Empty, buttonLogin)) {
			FacebookAndroid.showLoginDialog();
		}
		if(GUI.Button(rectBack, string.Empty, buttonBack)) {
			GlobalData.gMenuNum = MenuManager.PageMenuMain;
			Application.LoadLevel(0);
		}
		// Rows are placed relative to rectArea, and content outside it is clipped.
		GUI.BeginGroup(rectArea);
		if(isRankingReady) drawRanking();
		GUI.EndGroup();
		
		GUI.DrawTexture(rectBestScoresBG, textureBestScores);
		if(textureRanksPlayer) GUI.DrawTexture(rectBestRanks, textureRanksPlayer);
		if(bestScores[0] > 0)	GUI.Label(rectBestScores, bestScores[0].ToString(), guiStyle);
		if(bestScores[1] > 0)	GUI.Label(rectBestDestroyed, bestScores[1].ToString(), guiStyle);
		// A second press while a chain is running is only logged.
		if(GUI.Button(rectSubmit, string.Empty, buttonSubmit)) {
			if(inProcess == false) {
				inProcess = true;
				StartCoroutine(setRank());
			} else 
				Debug.LogError("in process");
		}
	}
	
	/// <summary>
	/// Sends the stored best results with the user's id. A reply of "1" plays the fire sound. In
	/// either case the list is emptied and reloaded through requestMe, and the end of that chain
	/// clears inProcess.
	/// </summary>
	public virtual IEnumerator  setRank (){
		if(strMyID != string.Empty) {
			WWW www = new WWW("http://203.0.113.10:8081/SetScore.asp?id=" + strMyID
				            + "&Rank=" + bestScores[2]
				            + "&Score=" + bestScores[0] 
				            + "&Kills=" + bestScores[1] );
			yield return www;
			if(www.text == "1") {
				if(GlobalData.gOptionSoundFX != 0) {
					audio.volume = 0.5f;
					audio.PlayOneShot(soundFire);
				}
			}
			idList.Clear();
			members.Clear();
			requestMe();
		}
	}

	/// <summary>
	/// listIndex is the top visible row, and diff shifts the rows up by a fraction of bulletHeight.
	/// scrollPos 90 gives listIndex 1 and diff 0.5, so the first row is drawn at y = -35 + topRow.
	/// Drawing stops at the end of the list.
	/// </summary>
	public virtual void  drawRanking (){
		int listIndex = (int)(Mathf.Floor(scrollPos / 60));
		float diff =((scrollPos / 60) - Mathf.Floor(scrollPos / 60));
		
		for(int i = 0; i < 4; i++) {
			int index = listIndex + i;
			if(index < 0  ||  index >= idList.Count) {
				return;
			}
			
			Hashtable friend = members[idList[index]] as Hashtable;
			// Rank is read through its string form, so both the int 0 placeholder and a decoded
			// JSON value parse.
			int rank = int.Parse(friend["rank"].ToString());
			GUI.DrawTexture(ScreenResolution.RectX(new Rect(0,(i - diff) * bulletHeight + topRow,texBullet.width, texBullet.height)), texBullet);
			GUI.Label(ScreenResolution.RectX(new Rect(38.5f,(i - diff) * bulletHeight + topRow + 28,20,20)), (index+1).ToString(), guiStyle);
			GUI.Label(ScreenResolution.RectX(new Rect(178,(i - diff) * bulletHeight + topRow + 26,98,20)), friend["name"].ToString(), guiStyle);
			
			// Rank 0 means no rank is stored, and no badge is drawn.
			if(rank > 0)
				GUI.DrawTexture(ScreenResolution.RectX(new Rect(127.5f,(i - diff) * bulletHeight + topRow + 10,46,46)), textureRanks[rank-1]);
			GUI.Label(ScreenResolution.RectX(new Rect(330,(i - diff) * bulletHeight + topRow + 17,200,20)), friend["kill"].ToString(), guiStyle);
			GUI.Label(ScreenResolution.RectX(new Rect(295,(i - diff) * bulletHeight + topRow + 42,200,20)), friend["score"].ToString(), guiStyle);
			
			// A picture is drawn once its download has finished. Otherwise a download starts only
			// after scrolling has settled, and isLoading keeps each friend to one download at a
			// time.
			if(friend["picture"]!=null &&  (bool)friend["isLoading"]==false){
				Rect rect = ScreenResolution.RectX(new Rect(74, (i - diff) * bulletHeight + topRow + 9, 50, 50));
				GUI.DrawTexture(rect, friend["picture"] as Texture);
			} else if(isScrollDone  &&  friend["picture"]==null  &&  (bool)friend["isLoading"]==false) {
				friend["isLoading"] = true;
				StartCoroutine(getPictureFromWWW(friend));
			}
		}
	}
	
	/// <summary>
	/// Fills a new texture from the response at pictureUrl, then clears isLoading so drawRanking
	/// draws it.
	/// </summary>
	public virtual IEnumerator  getPictureFromWWW (Hashtable friend  ){
		WWW www = new WWW(friend["pictureUrl"] as string);
		yield return www;
		friend["picture"] = new Texture2D(50,50, TextureFormat.RGB24, false);
		www.LoadImageIntoTexture(friend["picture"] as Texture2D);
		friend["isLoading"] = false;
	}
	
	/// <summary>
	/// After login, the chain restarts from the profile request.
	/// </summary>
	public virtual void facebookLoginSucceeded (){
		Debug.Log("Auth succeeded");
		requestMe();
	}
	
	public virtual void facebookLoginFailed (string error ){
		Debug.Log("Auth Failed" + error);
	}


	public virtual void facebookDlgSucceeded (){
		Debug.Log("Dlg succeeded");
	}
	public virtual void facebookDlgCancelled (){
		Debug.Log("Dlg Cancelled");
	}
	public virtual void facebookDlgFailed (string error ){
		Debug.Log("Dlg Failed" + error);
	}
	
	/// <summary>
	/// Replies that carry "data" are friend lists. Any other reply is taken as the user's own
	/// profile.
	/// </summary>
	public virtual void graphRequestDidSucceedEvent (object obj ){
		Hashtable graphResult = obj as Hashtable;
		Debug.Log("Graph Succeeded: " + graphResult);

		if(graphResult.Contains("data")) {
			listupFriends(graphResult);
		} else {
			Hashtable friend = new Hashtable();
			friend["name"] = graphResult["name"];
			friend["pictureUrl"] = graphResult["picture"];
			friend["picture"] = null;
			friend["isLoading"] = false;
			friend["rank"] = 0;	
			friend["kill"] = 0;
			friend["score"] = 0;
			
			// The user is added before any friends, so the user's id is first in the list that
			// getScores sends.
			members[graphResult["id"]] = friend;
			idList.Add(graphResult["id"]);
			strMyID = graphResult["id"] as string;
			requestFriends();
		}
	}
	
	/// <summary>
	/// Clears inProcess so Submit works again after a failed request.
	/// </summary>
	public virtual void graphRequestDidFailEvent (string error ){
		Debug.Log("Graph Failed" + error);
		inProcess = false;
	}
	
	public virtual void imageUploadDidSucceedEvent (){
		Debug.Log("Image Succeeded");
	}
	public virtual void imageUploadDidFailEvent (string error ){
		Debug.Log("Image Failed");
	}
	
	/// <summary>
	/// Friends are appended after the user, and the view returns to the top.
	/// </summary>
	public virtual void listupFriends (Hashtable obj ){
		object data = obj["data"];
		scrollPos = 0;
		foreach(Hashtable item in data as IEnumerable){
			Hashtable friend = new Hashtable();
			
			friend["name"] = item["name"];
			friend["pictureUrl"] = item["picture"];
			friend["picture"] = null;
			friend["isLoading"] = false;
			friend["rank"] = 0;	
			friend["kill"] = 0;
			friend["score"] = 0;
			members[item["id"]] = friend;
			
			idList.Add(item["id"]);
		}
		
		StartCoroutine(getScores());
	}
	
	/// <summary>
	/// Joins the ids with commas, so ids a, b and c become "a,b,c".
	/// </summary>
	public virtual IEnumerator  getScores (){
		string strIDs = string.Empty;
		for(int i = 0; i < idList.Count; i++) {
			strIDs += idList[i];
			if(i < idList.Count - 1) strIDs += ",";
		}
		WWW www = new WWW("http://203.0.113.10:8081/GetRanking.asp?ids=" + strIDs);
		yield return www;
		
		// The list is emptied before decoding, so only ids present in the server reply are shown.
		// Entries for other ids stay in members.
		idList.Clear();
		
		Hashtable obj = (Hashtable)MiniJSON.jsonDecode(www.text);
		if(obj == null) {
			inProcess = false;
			yield break;
		}
		foreach(Hashtable rankInfo in obj["data"] as IEnumerable) {
			Debug.Log("rankInfo : " + rankInfo["id"] + ", " + rankInfo["kill"]+ ", " + rankInfo["score"]);
			// Looks up members by the id's string form and copies the server's rank, kill and
			// score into that entry.
			Hashtable friend = members[rankInfo["id"].ToString()] as Hashtable;
			friend["rank"] = rankInfo["rank"];	
			friend["kill"] = rankInfo["kill"];
			friend["score"] = rankInfo["score"];
			idList.Add(rankInfo["id"].ToString());
		}
		// Enables scrolling and drawing, and allows Submit again.
		isRankingReady = true;
		inProcess = false;
	}
	
	public virtual void onWarningOK(string str) {
		
	}
	
	public virtual void Main (){
	}
}
