// Stand-in for the Unity engine's Input: key and mouse state per frame, fed by the host through
// Player.Key and Player.Click. There are no touches on this desktop stand-in.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public enum KeyCode
	{
		None = 0,
		Escape = 27,
		Space = 32,
		UpArrow = 273,
		DownArrow = 274,
		RightArrow = 275,
		LeftArrow = 276
	}

	public enum TouchPhase
	{
		Began,
		Moved,
		Stationary,
		Ended,
		Canceled
	}

	public struct Touch
	{
		public Vector2 position;
		public TouchPhase phase;
	}

	public static class Input
	{
		class KeyPress
		{
			public KeyCode key;
			public int heldFrames;
			public bool pressed;
		}

		class MouseClick
		{
			public GameObject target;
			public Vector3 position;
			public bool pressed;
		}

		static readonly List<KeyPress> presses = new List<KeyPress>();
		static readonly HashSet<KeyCode> down = new HashSet<KeyCode>();
		static readonly HashSet<KeyCode> held = new HashSet<KeyCode>();
		static readonly HashSet<KeyCode> up = new HashSet<KeyCode>();
		static readonly Queue<MouseClick> clicks = new Queue<MouseClick>();
		static bool mouseDown, mouseHeld, mouseUp;
		static GameObject enterTarget, upTarget;

		public static Vector3 mousePosition { get; private set; }

		public static int touchCount { get { return 0; } }

		public static Touch[] touches { get { return new Touch[0]; } }

		public static Touch GetTouch(int index) { return touches[index]; }

		public static bool GetKeyDown(KeyCode key) { return down.Contains(key); }
		public static bool GetKey(KeyCode key) { return held.Contains(key); }
		public static bool GetKeyUp(KeyCode key) { return up.Contains(key); }

		/// <summary>
		/// Only the left button (0) is fed here, so buttons 1 and 2 always read false in this stub;
		/// Unity also reports the right and middle buttons.
		/// </summary>
		public static bool GetMouseButtonDown(int button) { return button == 0 && mouseDown; }
		public static bool GetMouseButton(int button) { return button == 0 && mouseHeld; }
		public static bool GetMouseButtonUp(int button) { return button == 0 && mouseUp; }

		/// <summary>Every key and button reads as released for the rest of this frame.</summary>
		public static void ResetInputAxes()
		{
			down.Clear();
			held.Clear();
			up.Clear();
			mouseDown = mouseHeld = mouseUp = false;
		}

		internal static bool Busy { get { return presses.Count > 0 || clicks.Count > 0 || mouseHeld; } }

		internal static void Press(KeyCode key, int heldFrames)
		{
			presses.Add(new KeyPress { key = key, heldFrames = heldFrames });
		}

		internal static void Click(GameObject target, Vector3 screenPosition)
		{
			clicks.Enqueue(new MouseClick { target = target, position = screenPosition });
		}

		internal static void Reset()
		{
			presses.Clear();
			clicks.Clear();
			ResetInputAxes();
			enterTarget = upTarget = null;
		}

		internal static void NextFrame()
		{
			down.Clear();
			up.Clear();
			held.Clear();
			foreach (KeyPress p in presses.ToList())
			{
				if (!p.pressed)
				{
					p.pressed = true;
					down.Add(p.key);
					held.Add(p.key);
				}
				else if (p.heldFrames-- > 0)
				{
					held.Add(p.key);
				}
				else
				{
					up.Add(p.key);
					presses.Remove(p);
				}
			}
			mouseDown = mouseUp = false;
			enterTarget = upTarget = null;
			if (mouseHeld)
			{
				mouseHeld = false;
				mouseUp = true;
				upTarget = clicks.Dequeue().target;
			}
			else if (clicks.Count > 0)
			{
				MouseClick c = clicks.Peek();
				mousePosition = c.position;
				mouseDown = mouseHeld = true;
				enterTarget = c.target;
			}
		}

		/// <summary>A click: enter and down on its first frame, up and exit on the next.</summary>
		internal static void SendMouseEvents()
		{
			if (enterTarget != null && enterTarget)
			{
				Player.SendMessage(enterTarget, "OnMouseEnter");
				Player.SendMessage(enterTarget, "OnMouseDown");
			}
			if (upTarget != null && upTarget)
			{
				// Unity also sends OnMouseOver while the cursor stays on a collider, OnMouseDrag
				// while the button is held, and OnMouseUpAsButton on a release over the same
				// collider. This stub sends none of these.
				Player.SendMessage(upTarget, "OnMouseUp");
				Player.SendMessage(upTarget, "OnMouseExit");
			}
		}
	}
}
