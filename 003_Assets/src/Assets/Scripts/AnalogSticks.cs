/*
 * Turns touches into character input and camera zoom. Each frame, a touch that begins in the left
 * 30% of the screen becomes the movement stick, and any other new touch becomes the right-side
 * touch. The right-side touch is hit-tested against the button textures and sends numbered states
 * to fpsWalker. Both touches are tracked by finger id until they end. After all touches are
 * handled, fpsWalker.CustomUpdate runs, and then a two-finger pinch changes the main camera's
 * field of view unless a button was hit that frame.
 */
using UnityEngine;

public class AnalogSticks : MonoBehaviour
{
	
	public int touchZoneWidth = 60; 
	public int touchZoneHeight = 60;
	
	/// <summary>
	/// Left-stick zone, built in Start from the screen size at that moment; every touch outside it
	/// counts as right-side.
	/// </summary>
	Rect leftStickBounds;
	/// <summary>
	/// A finger id of -1 means no finger owns that stick; the id is set on Began and reset on Ended
	/// or Canceled.
	/// </summary>
	int leftStickTouchId = -1;
	int rightStickTouchId = -1;
	bool leftStickDown;
	bool rightStickDown;
	public Vector2 leftStickCenter;
	public Vector2 rightStickCenter = Vector2.zero;
	public Vector3 baseAccelerator = Vector3.zero;
	
	public PlayerAniControl fpsWalker;
	public GUITexture MoveButton;
	public GUITexture AttackButton;
	public GUITexture skillBtn_1;
	public GUITexture skillBtn_2;
	public GUITexture skillBtn_3;
	public GUITexture itemBtn_1;
	public GUITexture itemBtn_2;

	//Zoom..
	float m_OldTouchDistance;
	float m_NowTouchDistance;
	float moveSpeed = 100f;
	private bool bTouch;
	void Start()
	{
		iPhoneSettings.screenOrientation = iPhoneScreenOrientation.LandscapeLeft;        

		// Touch positions are in pixels from the bottom-left, so this covers x from 0 up to 0.3 of
		// the width at any height; on an 800-wide screen that is x below 240.
		leftStickBounds = new Rect(0, 0, Screen.width*0.3f, Screen.height);
		
		// MoveButton stays hidden until the left stick is held, and its active flag later decides
		// whether a released or off-button right touch returns state 1 or state 0.
		MoveButton.active = false;
	}
	
	
	void ZoomOut()
	{
		// No clamp is applied; at 60 frames per second this adds about 100 × 0.0167 ≈ 1.7 degrees
		// per call.
		Camera.main.fieldOfView += moveSpeed * Time.deltaTime;
		Debug.Log("ZoomOut");
	}
	
	void ZoomIn()
	{
		Camera.main.fieldOfView -= moveSpeed * Time.deltaTime;
		Debug.Log("ZoomIn");
	}
	
	
	void Update()
	{
		int count = Input.touchCount;
		// Reset each frame and set only when a right-side touch hits a button, so that button
		// presses do not also count as pinch zooming.
		bTouch = false;
		for (int i = 0; i < count; i++)
		{
			Touch touch = Input.GetTouch(i);
			if (touch.phase == TouchPhase.Began)
			{
				// Only one finger can own the left stick, so a second touch in the zone while it
				// is held falls through to the right-side check.
				if (!leftStickDown)
				{                            
					leftStickDown = IsThumbInsideBounds(touch.position, leftStickBounds);
					if (leftStickDown)
					{
						fpsWalker.SetCharacterState(1);
						leftStickCenter = new Vector2(touch.position.x, touch.position.y);
						MoveButton.active = true;
						leftStickTouchId = touch.fingerId;
						// Skips the right-side check so the same touch cannot claim both sticks.
						continue;
					}
				}
				
				if (!rightStickDown)
				{
					// Any new touch outside the left zone claims the right side, even if it hits
					// no button; the first button in the order below that contains the point wins.
					rightStickDown = !IsThumbInsideBounds(touch.position, leftStickBounds);
					if (rightStickDown)
					{
						if (skillBtn_1.HitTest(touch.position))
						{
							fpsWalker.SetCharacterState(5);
							bTouch = true;
						}
						else if (AttackButton.HitTest(touch.position))
						{
							fpsWalker.SetCharacterState(4);
							bTouch = true;
						}
						else if (skillBtn_2.HitTest(touch.position))
						{
							fpsWalker.SetCharacterState(6);
							bTouch = true;
						}	
						else if (skillBtn_3.HitTest(touch.position))
						{
							fpsWalker.SetCharacterState(7);
							
							bTouch = true;
						}
						else if (itemBtn_1.HitTest(touch.position))
						{
							bTouch = true;
						}
						else if (itemBtn_2.HitTest(touch.position))
						{
							bTouch = true;
						}
						
						// The finger id is recorded even without a button hit, so later Moved
						// events of this finger can slide onto a button.
						rightStickTouchId = touch.fingerId;                               
					}
				}
			}
			else if (touch.phase == TouchPhase.Moved)
			{
				if (leftStickDown && leftStickTouchId == touch.fingerId)
				{
					Vector2 fingerDistance;
					
					// Offset of the finger from where it first touched, in pixels; screen y
					// becomes world z, so a drag of (30, 40) gives the direction (0.6, 0, 0.8)
					// after normalising.
					fingerDistance = touch.position - leftStickCenter;
					Vector3 fingerDir = new Vector3(fingerDistance.x, 0, fingerDistance.y); 
					
					// Only offsets longer than one pixel are normalised; shorter ones are passed
					// through as they are, with a length of 1 or less.
					if (fingerDir.sqrMagnitude > 1)
					{
						fingerDir.Normalize();
						fpsWalker.SetMoveDirection(fingerDir);
					}
					else
					{
						fpsWalker.SetMoveDirection(fingerDir);
					}
					// The raw pixel offset is also passed on, separately from the unit direction.
					fpsWalker.SetTouchPosition(fingerDistance);
				}				
				
				// Sliding the right finger re-tests the buttons each move; here skillBtn_3 sets
				// only bTouch, and leaving every button falls back to state 1 while moving,
				// otherwise state 0.
				if(rightStickDown && rightStickTouchId == touch.fingerId)
				{                  
					if (skillBtn_1.HitTest(touch.position))
					{
						fpsWalker.SetCharacterState(5);
						bTouch = true;
					}
					else if (AttackButton.HitTest(touch.position))
					{
						fpsWalker.SetCharacterState(4);
						bTouch = true;
					}
					else if (skillBtn_2.HitTest(touch.position))
					{
						fpsWalker.SetCharacterState(6);
						bTouch = true;
					}	
					else if (skillBtn_3.HitTest(touch.position))
					{
						bTouch = true;
					}
					else if (itemBtn_1.HitTest(touch.position))
					{
						bTouch = true;
					}
					else if (itemBtn_2.HitTest(touch.position))
					{
						bTouch = true;
					}
					else
					{
						if(!MoveButton.active)
						{
							fpsWalker.SetCharacterState(0);
						}
						else
						{
							fpsWalker.SetCharacterState(1);
						}
					}				
				}
			}
			else if (touch.phase == TouchPhase.Ended || touch.phase == TouchPhase.Canceled)
			{                
				if (leftStickDown && leftStickTouchId == touch.fingerId)
				{
					// Releasing the left finger zeroes the movement direction and hides
					// MoveButton, which makes later right-side fallbacks choose state 0.
					leftStickDown = false;
					fpsWalker.SetMoveDirection(new Vector3(0, 0, 0));
					leftStickTouchId = -1;
					MoveButton.active = false;
				}
				
				if (rightStickDown && rightStickTouchId == touch.fingerId)
				{                  
					rightStickDown = false;
					if(!MoveButton.active)
					{
						fpsWalker.SetCharacterState(0);
					}
					else
					{
						fpsWalker.SetCharacterState(1);
					}
					rightStickTouchId = -1;
				}
			}           
		}
		// Called once per frame after all touches are handled, even when there are no touches.
		fpsWalker.CustomUpdate();
		int touchCount = Input.touchCount;
		Debug.Log("TouchCount" + touchCount);
		// On the frame the first finger of a pinch begins, only the starting distance is stored,
		// and the method returns before comparing.
		if (touchCount > 1)
		{
			Touch t = Input.GetTouch(0);
			if (t.phase == TouchPhase.Began && !bTouch)
			{
				m_OldTouchDistance = Vector2.Distance( Input.touches[0].position, Input.touches[1].position );
				return;
			}
		}
		
		if( touchCount > 1)
		{
			// When the second finger moves, the distances are compared; going from 200 to 220
			// pixels calls ZoomOut, which widens the view, and 220 to 200 calls ZoomIn. Equal
			// distances do nothing.
			if(Input.GetTouch(1).phase == TouchPhase.Moved && !bTouch)
			{
				m_NowTouchDistance = Vector2.Distance( Input.touches[0].position, Input.touches[1].position ); 
				
				if( m_NowTouchDistance > m_OldTouchDistance ) 
				{
					ZoomOut();
				}
				else if( m_NowTouchDistance < m_OldTouchDistance ) 
				{
					ZoomIn();
				}
				
				// Keeps the comparison incremental, so each move is measured against the previous
				// one rather than the pinch start.
				m_OldTouchDistance = m_NowTouchDistance;
			}
		}
	}
	
	
	
	bool IsThumbInsideBounds(Vector2 touchPosition, Rect analogBounds)
	{
		return analogBounds.Contains(touchPosition);
	}
	
}
