/*
 * Scrolls the Main Camera horizontally from pointer input. While the primary mouse button is held,
 * Update raycasts the mouse position into the world and passes the hit x to
 * CameraMovement.MoveTowardsTo. The other public methods compute an endPosition camera target from
 * swipes or direction inputs. GetSlideGestureMobile turns a horizontal touch drag into current and
 * start screen points, and ScrollDiference shifts the target by the world distance between two
 * points so the scene follows the finger. Each step appends debug text to log.
 */
using UnityEngine;

public class ScreenScroll: MonoBehaviour
{
	
	public float maxSwipeTime = 10f;
	
	public Vector3 endPosition = new Vector3(0f, 0f, -10f);
	
	public float speed = 1f;
	
	int times;
	
	Vector3 pos = Vector3.zero;
	
	string log = string.Empty;
	
	Vector2 fingerStartPos = Vector2.zero;
	
	float fingerStartTime;
	
	bool isSwipe;
	
	float minSwipeDist;
	
	void Awake ()
	{
		log = "\n\n\n\n\n\n";
	}
	
	void Start ()
	{
		InputController inputController = InputController.Instance();
		// This sets the shared InputController limit to 5, separate from this class's own
		// maxSwipeTime.
		inputController.maxSwipeTime = 5f;
	}
	
	void Update ()
	{
		// The camera and its CameraMovement are looked up by name every frame.
		Camera camera = GameObject.Find("Main Camera").GetComponent<Camera>();
		CameraMovement cameraMovement = (CameraMovement)camera.GetComponent(typeof(CameraMovement));
		
		if (IsTouchDesktop())
		{
			// On a raycast miss, the default hit point has x 0, so the camera is sent toward x 0.
			cameraMovement.MoveTowardsTo(ToWorldPosition(GetGestureDesktop()).point.x);
		}
		
	}
	
	public Vector3 GetGestureDesktop ()
	{
		return Input.mousePosition;
	}
	
	public bool IsTouchDesktop ()
	{
		return Input.GetMouseButton(0);
	}
	
	public void SlideScrollUpdate ()
	{
		Vector3[] slideGestureMobile;
		if ((slideGestureMobile = GetSlideGestureMobile()) != null)
		{
			// Only the current touch point is passed; the single-point overload diffs it against
			// the point from its previous call.
			ScrollDiference(slideGestureMobile[0]);
		}
		
	}
	
	public virtual void OnUserInputSlide (Vector3[] userInput)
	{
		ScrollOriginal(userInput[0]);
	}
	
	public void ScrollDiference (Vector3[] diference)
	{
		log += "End Touch:" + diference[0].ToString() + "\n";
		log += "First Touch:" + diference[1].ToString() + "\n";
		Camera camera = GameObject.Find("Main Camera").GetComponent<Camera>();
		RaycastHit raycastHit = ToWorldPosition(diference[0]);
		RaycastHit firstTouchHit = ToWorldPosition(diference[1]);
		// Element 0 is the current point and element 1 the start; a camera at x 5 with a finger
		// moving from world x 2 to 3 gets target x 4.
		endPosition = new Vector3(camera.transform.position.x - (raycastHit.point.x - firstTouchHit.point.x), 0f, -10f);
		log += "End Touch World:" + raycastHit.point.ToString() + "\n";
		log += "First Touch World:" + firstTouchHit.point.ToString() + "\n";
		log += "Times:" + times.ToString() + "\n";
		times++;
	}
	
	public void ScrollDiference (Vector3 position)
	{
		
		// Vector3.zero marks "no previous point", so the first call only records the position, and
		// a touch exactly at screen origin is treated the same way.
		if (pos.Equals(Vector3.zero))
		{
			pos = position;
			return;
		}
		
		log += "End Touch:" + pos.ToString() + "\n";
		log += "First Touch:" + position.ToString() + "\n";
		Camera camera = GameObject.Find("Main Camera").GetComponent<Camera>();
		RaycastHit raycastHit = ToWorldPosition(position);
		RaycastHit previousHit = ToWorldPosition(pos);
		endPosition = new Vector3(camera.transform.position.x - (raycastHit.point.x - previousHit.point.x), 0f, -10f);
		log += "End Touch World:" + raycastHit.point.ToString() + "\n";
		log += "First Touch World:" + previousHit.point.ToString() + "\n";
		log += "Times:" + times.ToString() + "\n";
		times++;
		// Stored so the next call measures only the movement since this one.
		pos = position;
	}
	
	RaycastHit ToWorldPosition (Vector3 screenPosition)
	{
		Camera camera = GameObject.Find("Main Camera").GetComponent<Camera>();
		
		RaycastHit result;
		
		Ray ray = camera.ScreenPointToRay(screenPosition);
		Physics.Raycast(ray, out result, 1000f);
		return result;
	}
	
	public void ScrollOriginal (Vector3 position)
	{
		
		log = string.Empty;
		log += "User Input:" + position.ToString() + "\n";
		if (position.Equals(Vector3.right))
		{
			// A right input moves the target 0.5 left and a left input moves it 0.5 right; any
			// other vector leaves it unchanged.
			endPosition = new Vector3(endPosition.x - 0.5f, 0f, -10f);
		}else{
			if (position.Equals(Vector3.left))
			{
				endPosition = new Vector3(endPosition.x + 0.5f, 0f, -10f);
			}
		}
		
	}
	
	public void Scroll (Vector3 position)
	{
		log = string.Empty;
		Camera camera = GameObject.Find("Main Camera").GetComponent<Camera>();
		
		RaycastHit raycastHit;
		
		Ray ray = camera.ScreenPointToRay(position);
		// On a miss the target is kept, but the log still records the default zero hit point.
		if (Physics.Raycast(ray, out raycastHit, 1000f))
		{
			endPosition = new Vector3(raycastHit.point.x, 0f, -10f);
		}
		
		log = log + "\n\n\n\n\n\nUser Input Screen:" + position.ToString() + "\n";
		log = log + "User Input Wrold:" + raycastHit.point.ToString() + "\n";
	}
	
	public virtual void OnUserInputEscape ()
	{
	}
	
	public Vector3[] GetSlideGestureMobile ()
	{
		
		// Returns the first touch in this frame that moved mainly sideways, farther than
		// minSwipeDist and within maxSwipeTime since it began; otherwise returns null.
		if (Input.touchCount > 0)
		{
			Vector3[] positions = new Vector3[2];
			foreach (Touch touch in Input.touches)
			{
				
				if (touch.phase == TouchPhase.Began)
				{
					isSwipe = true;
					fingerStartTime = Time.time;
					fingerStartPos = touch.position;
				}else{
					if (touch.phase == TouchPhase.Canceled)
					{
						isSwipe = false;
					}else{
						if (touch.phase == TouchPhase.Moved)
						{
							
							float swipeTime = Time.time - fingerStartTime;
							float magnitude = (touch.position - fingerStartPos).magnitude;
							if (isSwipe && swipeTime < maxSwipeTime && magnitude > minSwipeDist)
							{
								
								Vector2 to = touch.position - fingerStartPos;
								Vector2 direction = Vector2.zero;
								if (Mathf.Abs(to.x) > Mathf.Abs(to.y))
								{
									// The dominant axis decides: a drag of (30, -10) becomes
									// right, and (5, -20) becomes down.
									direction = Vector2.right * Mathf.Sign(to.x);
								}else{
									direction = Vector2.up * Mathf.Sign(to.y);
								}
									
								if (direction.x != 0f)
								{
									positions[0] = touch.position;
									positions[1] = fingerStartPos;
									// The start resets to the current point so each result is an
									// increment; fingerStartTime is not reset, so results stop
									// once maxSwipeTime has passed since the touch began.
									fingerStartPos = new Vector3(touch.position.x, touch.position.y, 0f);
									return positions;
								}else{
									// Vertical swipes return null, the same as no gesture.
									if (direction.y != 0f)
									{
										if (direction.y > 0f)
										{
											return null;
										}
											
										return null;
									}
									
								}
								
							}
							
						}
						
					}
					
				}
				
			}
			
		}
		
		
		return null;
	}
}
