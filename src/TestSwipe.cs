/*
 * Turns swipe-detector callbacks into a clamped horizontal scroll offset. Start hooks four
 * handlers onto the assigned detector. A touch inside a vertical band arms dragging, each drag
 * subtracts its x from scrollPos, and a drag end or swipe disarms it.
 */
using UnityEngine;

[System.Serializable]
public class TestSwipe : MonoBehaviour
{

	public SwipeDetector swipeDetector;
	public float swipeDamping = 10.0f; 
	public bool isInArea;
	public Rect rectArea;

	public Rect[] rectButtonItemList;
	public int totalButtonItemList;

	
	public float startPosX;
	public float scrollPos;
	float swipeSpeed;
	bool isDragging = false;
	bool isScrollDone = true;

	public void  Start ()
	{
		swipeDetector.onTouch = onTouch;
		swipeDetector.onDrag = onDrag;
		swipeDetector.onDragEnd = onDragEnd;
		swipeDetector.onSwipe = onSwipe;

		totalButtonItemList = 8;
		rectButtonItemList = new Rect[totalButtonItemList];

	}
	
	public void  onTouch (float x, float y)
	{
	
		// Only touches strictly between Height(140) and Height(250) arm a drag; other touches
		// leave the state unchanged.
		if(y >= ScreenResolution.Height(250) ||  y <= ScreenResolution.Height(140) )
			return;

		//  Skill Area
        startPosX = x;
		isInArea = true;
		swipeSpeed = 0;
		isDragging = true;
		isScrollDone = false;
		
		
	}


	public void  onDrag (float x, float y)
	{

		if(!isInArea)
			return;

		scrollPos -= x;
		//  Calculate size button 
		float sizeButton = ScreenResolution.Width(134);

		// Clamps to 0..12 button widths; if Width(134) gives 100, 1300 becomes 1200.0001.
		if(scrollPos >= (12 * sizeButton)){
			scrollPos = 12 * sizeButton + 0.0001f;
		}
		if(scrollPos < 0){
			scrollPos = 0;
		}

	}

	public void onDragEnd ()
	{
		isDragging = false;
		isInArea = false;
	}

	public void onSwipe (SwipeDirection dir, float speed)
	{
		isDragging = false;
		isInArea = false;
	}



}
