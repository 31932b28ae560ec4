/*
 * Prepares a black, bottom-aligned, word-wrapped text style and a story rectangle, and offers a
 * static helper that builds a level's story text. GetStory picks a story XML by difficulty, loads
 * it through a fresh StoryMsgLoader, and joins the level's opening message with one outcome
 * message chosen by how many of the player's forces were saved.
 */
using UnityEngine;
using System;

[Serializable]
public class WelriNorEnding : MonoBehaviour
{
	public GUIStyle fontHelveticaBlack;
	public Rect rectLabelStory;
	public string labelStory;
	public float screenX;
	public float screenY;
	[NonSerialized]
	static StoryMsgLoader storyLoader;
	
	public virtual void Start()
	{
		screenX = 480.0f;
		screenY = 320.0f;
		
        fontHelveticaBlack.font = (Font)Resources.Load(ScreenResolution.GetFont(), typeof(Font));
        fontHelveticaBlack.normal.textColor = Color.black;
		fontHelveticaBlack.alignment = TextAnchor.LowerLeft;
		fontHelveticaBlack.wordWrap = true;
		
		// x = (480 - 400) / 2 = 40 centres the 400-wide box on the 480-wide design screen.
		rectLabelStory = ScreenResolution.RectX ( new Rect( (screenX - 400)/2,
					    			10,
													400,
													300 ));
	}
	
    public static string GetStory( int level )
	{
		int gStoryDifficulty = GlobalData.gDifficulty;
		
		storyLoader = new StoryMsgLoader();
		
		string storyFile = "StoryMessage";
		// For example, difficulty 2 gives "StoryMessage_Hard"; any value other than 2 or 3 falls
		// back to Normal.
		switch( gStoryDifficulty )
		{
			case 1: storyFile += "_Normal"; break;
			case 2: storyFile += "_Hard"; break;
			case 3: storyFile += "_Extreme"; break;
			default: storyFile += "_Normal"; break;
		}
		storyLoader.LoadXml(storyFile);
		
		// story 내용 추가.
		int gTotalOurForces = GlobalData.gGameResultTotalOurForces;
		int gSavedOurForces = GlobalData.gSavedOurForces;
		// For example, with 5 total forces, 5 saved gives 1, 1 saved gives 3 and 3 saved gives 2;
		// when the total is 1, the first test wins.
		int reasult = 0;
		
		if( gSavedOurForces == gTotalOurForces ) reasult = 1; // success
		else if ( gSavedOurForces == 1 ) reasult = 3; // fall
		else reasult = 2;// not bad.
		
		string tpstr = "level: " +level.ToString();
		StoryLevelEntity storylvEntity = storyLoader.GetLevel(level);
		 
		// Message 0 is always the opening and the chosen outcome is appended, so the level needs
		// entries 0 to 3; each backslash in the text becomes a line break.
		tpstr = storylvEntity.Messages[0].Msg.Replace( "\\", "\n" );			
		tpstr += storylvEntity.Messages[reasult].Msg.Replace( "\\", "\n" );
		
		return tpstr;
	}
}
