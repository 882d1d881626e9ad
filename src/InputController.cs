/*
 * Turns input into events for registered handlers: touches on Android, and arrow keys, Space,
 * Escape and the mouse elsewhere. Each frame Update asks the platform path for a slide gesture,
 * then checks Escape and tap, and calls every handler in registration order for each event it
 * finds. Gestures carry an id taken from a shared static counter. Starting a touch or pressing an
 * arrow key advances that counter, so every gesture produced until the next start shares one id.
 * Static helpers report the pointer position and press state directly, without going through
 * handlers.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class InputController : MonoBehaviour {

    /// <summary>
    /// Set by the most recent Awake; Instance returns it and gives null before any Awake has run.
    /// </summary>
    private static InputController inputController;

    /// <summary>
    /// Shared by all gestures: each new touch or arrow press raises it by one, and each Gesture
    /// copies its current value when built.
    /// </summary>
    public static int gestureId = 0;

    //Mobile:
    private Vector2 fingerStartPos = Vector2.zero;
    /// <summary>
    /// Set on touch Began and cleared only on Canceled. It stays set after a swipe is recognized,
    /// so later Moved frames of the same touch can yield gestures too.
    /// </summary>
    private bool isSwipe = false;
    /// <summary>
    /// Minimum travel, in screen pixels from the start point, before a move counts as a swipe.
    /// </summary>
    private float minSwipeDist = 50;
    /// <summary>
    /// Seconds from the touch start within which the move must exceed the minimum distance.
    /// </summary>
    public float maxSwipeTime = 0.5f;

    private List<InputHandler> controllers;
    private float fingerStartTime;
    //Desktop
    public bool speed = false;
    private float keyStartTime;

    public static InputController Instance()
    {
        return inputController;
    }

    void Awake()
    {
        inputController = this;
        // AddController must be called after this Awake, because the list is created here.
        controllers = new List<InputHandler>();
    }

    public void AddController(InputHandler controller)
    {
        controllers.Add(controller);
    }

    void Update()
    {
        // Order within a frame is slide, then Escape, then tap, and a single frame can deliver all
        // three to each handler.
        Gesture gesture = GetGesture();
        if (gesture != null)
        {
            foreach (var controller in controllers)
            {
                controller.OnUserInputSlide(gesture);
            }
        }

        if (Input.GetKeyDown(KeyCode.Escape))
        {
            foreach (var controller in controllers)
            {
                controller.OnUserInputEscape();
            }
        }
        if(IsTap())
        {
            foreach (var controller in controllers)
            {
                controller.OnTap();
            }
        }
        if(Input.touchCount > 0)
        {
            Debug.Log("Phase:" + Input.touches[0].phase);
        }
    }

    public bool IsTap()
    {
        // Only Android reads touches; every other platform, the editor included, treats the Space
        // key as a tap.
        if(Application.platform == RuntimePlatform.Android)
        {
            // A tap is a frame where exactly one finger is down and it has just begun; with a
            // second finger down it is not a tap.
            return Input.touchCount == 1 && Input.touches[0].phase.Equals(TouchPhase.Began);
        } 
        else
        {
            return Input.GetKeyDown(KeyCode.Space);
        }
    }

    public Gesture GetGestureMobile()
    {
        Gesture gesture = null;
        if (Input.touchCount > 0)
        {
            // Every touch is scanned in turn, and the last one that sets or clears the gesture
            // decides the result, so with several fingers the final touch wins.
            foreach (Touch touch in Input.touches)
            {
                switch (touch.phase)
                {
                   
                    case TouchPhase.Began:
                        isSwipe = true;
                        fingerStartTime = Time.time;
                        fingerStartPos = touch.position;
                        // The gesture built here is discarded; building and marking it only
                        // advances the shared counter, so the gestures from this touch get a fresh
                        // id.
                        new Gesture(Vector3.zero, fingerStartPos, fingerStartTime).MarkAsNewGesture();
                        break;
                    case TouchPhase.Canceled:
                        isSwipe = false;
                        gesture = null;
                        break;
                    case TouchPhase.Ended:
                        // An ended touch gives no gesture this frame, though isSwipe stays set
                        // until the next Began.
                        gesture = null;
                        break;
                    case TouchPhase.Moved:
                        float gestureTime = Time.time - fingerStartTime;
                        float gestureDist = (touch.position - fingerStartPos).magnitude;
                        // For example, 120 pixels in 0.1 s passes both tests (more than 50 pixels,
                        // under 0.5 s), while 40 pixels or 0.6 s fails. Each qualifying Moved
                        // frame returns a gesture again, with the same id.
                        if (isSwipe && gestureTime < maxSwipeTime && gestureDist > minSwipeDist)
                        {
                            Vector2 direction = touch.position - fingerStartPos;
                            Vector2 swipeType = Vector2.zero;
                            // The larger axis decides, so only one of the x and y branches below
                            // runs: a drag of (80, 60) is a right swipe, and a tie such as (60,
                            // 60) goes to the vertical axis.
                            if (Mathf.Abs(direction.x) > Mathf.Abs(direction.y))
                            {
                                swipeType = Vector2.right * Mathf.Sign(direction.x);
                            }
                            else
                            {
                                swipeType = Vector2.up * Mathf.Sign(direction.y);
                            }
                            if (swipeType.x != 0.0f)
                            {
                                if (swipeType.x > 0.0f)
                                {
                                    gesture = new Gesture(Vector3.right, touch.position, fingerStartTime);
                                    // Velocity is the average speed in pixels per second since the
                                    // touch began, normalized; 120 pixels over 0.1 s is 1200,
                                    // which gives 0.6.
                                    gesture.Velocity = Velocity(gestureDist/gestureTime, 200, 2000);
                                }
                                else
                                {
                                    gesture = new Gesture(Vector3.left, touch.position, fingerStartTime);
                                    gesture.Velocity = Velocity(gestureDist / gestureTime, 200, 2000);
                                }
                            }
                            if (swipeType.y != 0.0f)
                            {
                                if (swipeType.y > 0.0f)
                                {
                                    gesture = new Gesture(Vector3.up, touch.position, fingerStartTime);
                                    gesture.Velocity = Velocity(gestureDist / gestureTime, 200, 2000);
                                }
                                else
                                {
                                    gesture = new Gesture(Vector3.down, touch.position, fingerStartTime);
                                    gesture.Velocity = Velocity(gestureDist / gestureTime, 200, 2000);
                                }
                            }
                        }
                        break;
                }
            }
        }

        return gesture;
    }


    /// <summary>
    /// Clamps to [min, max] and then divides by max, so with 200 and 2000 the result lies between
    /// 0.1 and 1: 100 gives 0.1 and 5000 gives 1.
    /// </summary>
    float Velocity(float value, float min, float max)
    {
        value = Mathf.Clamp(value, min, max);

        return value / max;
    }

    private Gesture GetGesture()
    {
        if(Application.platform == RuntimePlatform.Android)
        {
            return GetGestureMobile();
        } 
        else
        {
            return GetGestureDesktop();
        }
    }

    private Gesture GetGestureDesktop()
    {
        // The press frame only starts a new gesture id and records the time; it returns null, so
        // direction gestures begin on the next frame while the key is held.
        if (Input.GetKeyDown(KeyCode.UpArrow) ||
            Input.GetKeyDown(KeyCode.RightArrow) ||
            Input.GetKeyDown(KeyCode.DownArrow) ||
            Input.GetKeyDown(KeyCode.LeftArrow))
        {
            keyStartTime = Time.time;
            Gesture gesture = new Gesture(Vector3.zero, new Vector3(0.5f, 2, 0), keyStartTime);
            gesture.MarkAsNewGesture();
            return null;
        }

        // While a key is held, one gesture per frame is returned at the fixed position (0.5, 2,
        // 0). With several arrows held, the priority is up, right, down, left. Desktop gestures
        // keep a velocity of 0.
        if (Input.GetKey(KeyCode.UpArrow))
        {
            return new Gesture(Vector3.up, new Vector3(0.5f, 2, 0), keyStartTime);
        }
        else if (Input.GetKey(KeyCode.RightArrow))
        {
            return new Gesture(Vector3.right, new Vector3(0.5f, 2, 0), keyStartTime);
        }
        else if (Input.GetKey(KeyCode.DownArrow))
        {
            return new Gesture(Vector3.down, new Vector3(0.5f, 2, 0), keyStartTime);
        }
        else if (Input.GetKey(KeyCode.LeftArrow))
        {
            return new Gesture(Vector3.left, new Vector3(0.5f, 2, 0), keyStartTime);
        } 
        else if(Input.GetKeyUp(KeyCode.UpArrow))
        {
            return null;
        } 
        else if (Input.GetKeyUp(KeyCode.RightArrow))
        {
            return null;
        } 
        else if (Input.GetKeyUp(KeyCode.DownArrow))
        {
            return null;
        } 
        else if (Input.GetKeyUp(KeyCode.LeftArrow))
        {
            return null;
        }

        return null;
    }

    /// <summary>
    /// Returns the mouse position, or the first touch on Android; on Android call it only while a
    /// touch exists, since GetTouch(0) needs one to read.
    /// </summary>
    public static Vector3 GetScreenPosition()
    {
        if (Application.platform == RuntimePlatform.Android)
        {
            return GetTouchMobile();
        }
        else
        {
            return GetTouchDesktop();
        }
    }

    static Vector3 GetTouchDesktop()
    {
        return Input.mousePosition;
    }

    static Vector2 GetTouchMobile()
    {
        // The Vector2 is widened to a Vector3 with z set to 0 when returned through
        // GetScreenPosition.
        return Input.GetTouch(0).position;
    }

    /// <summary>
    /// True on every frame the left mouse button is held, or while any finger is on the screen.
    /// </summary>
    public static bool IsTouch()
    {
        if (Application.platform == RuntimePlatform.Android)
        {
            return IsTouchMobile();
        }
        else
        {
            return IsTouchDesktop();
        }
    }

    static bool IsTouchDesktop()
    {
        return Input.GetMouseButton(0);
    }

    static bool IsTouchMobile()
    {
        return Input.touchCount > 0 ;
    }

    /// <summary>
    /// True only on the frame the press starts; on Android only the first touch is checked.
    /// </summary>
    public static bool IsTouchDown()
    {
        if (Application.platform == RuntimePlatform.Android)
        {
            return IsTouchDownMobile();
        }
        else
        {
            return IsTouchDownDesktop();
        }
    }

    static bool IsTouchDownMobile()
    {
        return Input.touchCount > 0 &&  Input.GetTouch(0).phase == TouchPhase.Began;
    }

    static bool IsTouchDownDesktop()
    {
        return Input.GetMouseButtonDown(0);
    }

    public static bool IsTouchUp()
    {
        if (Application.platform == RuntimePlatform.Android)
        {
            return IsTouchUpMobile();
        }
        else
        {
            return IsTouchUpDesktop();
        }
    }

    /// <summary>
    /// Only the Ended phase counts, so a canceled touch produces no release.
    /// </summary>
    static bool IsTouchUpMobile()
    {
        return Input.touchCount > 0 && Input.GetTouch(0).phase == TouchPhase.Ended;
    }

    static bool IsTouchUpDesktop()
    {
        return Input.GetMouseButtonUp(0);
    }

    /// <summary>
    /// Implemented by anything added with AddController; each method is called at most once per
    /// frame, when its event occurs.
    /// </summary>
    public interface InputHandler
    {
        void OnUserInputSlide(Gesture gesture);
        void OnUserInputEscape();
        void OnTap();
    }

    /// <summary>
    /// Only Velocity and the new-gesture mark can change after construction; Id groups every
    /// gesture that comes from one touch or key press.
    /// </summary>
    public class Gesture
    {
        int id = 0;
        Vector3 slideDirection = new Vector3();
        Vector3 touchPosition = new Vector3();
        bool newGesture = false;
        float slideStartTime = 0;

        float velocity = 0;

        /// <summary>
        /// Copies the shared counter at construction, so the gesture belongs to the most recently
        /// marked start.
        /// </summary>
        public Gesture(Vector3 slideDirection, Vector3 touchPosition, float slideStartTime)
        {
            this.slideDirection = slideDirection;
            this.touchPosition = touchPosition;
            this.id = gestureId;
            this.slideStartTime = slideStartTime;
        }


        public int Id
        {
            get
            {
                return id;
            }
        }

        public Vector3 SlideDirection
        {
            get
            {
                return slideDirection;
            }
        }

        public Vector3 TouchPosition
        {
            get
            {
                return touchPosition;
            }
        }

        public bool NewGesture
        {
            get
            {
                return newGesture;
            }
        }

        public float SlideStartTime
        {
            get
            {
                return slideStartTime;
            }
        }

        public float Velocity
        {
            get
            {
                return velocity;
            }
            set
            {
                this.velocity = value;
            }
        }

        /// <summary>
        /// Advances the shared counter first and then takes its value, so this gesture and all
        /// later ones until the next mark share the new id; with the counter at 4, marking sets it
        /// to 5.
        /// </summary>
        public void MarkAsNewGesture()
        {
            InputController.gestureId++;
            this.id = InputController.gestureId;
            this.newGesture = true;
        }
    }
}
