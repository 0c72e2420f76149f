// Stand-in for FingerGestures 2.x (global namespace): static finger events fed by a simulated touch screen, and the toolbox base TBComponent.
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Static finger events. The host and tests drive them with Touch/Move/Release (screen pixels):
/// down raises OnFingerDown; moving more than 5 px from the start raises OnFingerDragBegin once, then
/// OnFingerDragMove on every Move; release raises OnFingerDragEnd if dragging, OnFingerSwipe if the
/// release is more than 50 px from the start (direction by the larger axis, velocity = distance / time
/// held), OnFingerTap(…, 1) if it never dragged, and always OnFingerUp. A finger held 1 s without
/// dragging raises OnFingerLongPress once (checked each frame by a TBInputManager).
/// </summary>
public static class FingerGestures
{
	public enum SwipeDirection { Right, Left, Up, Down }

	public delegate void FingerDownEventHandler (int fingerIndex, Vector2 fingerPos);
	public delegate void FingerUpEventHandler (int fingerIndex, Vector2 fingerPos, float timeHeldDown);
	public delegate void FingerTapEventHandler (int fingerIndex, Vector2 fingerPos, int tapCount);
	public delegate void SwipeEventHandler (int fingerIndex, Vector2 startPos, SwipeDirection direction, float velocity);
	public delegate void FingerDragBeginEventHandler (int fingerIndex, Vector2 fingerPos, Vector2 startPos);
	public delegate void FingerDragMoveEventHandler (int fingerIndex, Vector2 fingerPos, Vector2 delta);
	public delegate void FingerDragEndEventHandler (int fingerIndex, Vector2 fingerPos);
	public delegate void FingerLongPressEventHandler (int fingerIndex, Vector2 fingerPos);

	public static event FingerDownEventHandler OnFingerDown;
	public static event FingerUpEventHandler OnFingerUp;
	public static event FingerTapEventHandler OnFingerTap;
	public static event SwipeEventHandler OnFingerSwipe;
	public static event FingerDragBeginEventHandler OnFingerDragBegin;
	public static event FingerDragMoveEventHandler OnFingerDragMove;
	public static event FingerDragEndEventHandler OnFingerDragEnd;
	public static event FingerLongPressEventHandler OnFingerLongPress;

	const float DragThreshold = 5f;
	const float SwipeThreshold = 50f;
	const float LongPressDuration = 1f;

	class Finger
	{
		public Vector2 start;
		public Vector2 pos;
		public float startTime;
		public bool dragging;
		public bool longPressed;
	}

	static Dictionary<int, Finger> fingers = new Dictionary<int, Finger> ();

	/// <summary>Finger goes down at pos (screen pixels).</summary>
	public static void Touch (int finger, Vector2 pos)
	{
		fingers[finger] = new Finger { start = pos, pos = pos, startTime = Time.realtimeSinceStartup };
		if (OnFingerDown != null)
			OnFingerDown (finger, pos);
	}

	/// <summary>Finger moves to pos; ignored if the finger is not down.</summary>
	public static void Move (int finger, Vector2 pos)
	{
		Finger f;
		if (!fingers.TryGetValue (finger, out f))
			return;
		Vector2 delta = new Vector2 (pos.x - f.pos.x, pos.y - f.pos.y);
		f.pos = pos;
		if (!f.dragging)
		{
			if (Distance (f.start, pos) <= DragThreshold)
				return;
			f.dragging = true;
			if (OnFingerDragBegin != null)
				OnFingerDragBegin (finger, pos, f.start);
		}
		if (OnFingerDragMove != null)
			OnFingerDragMove (finger, pos, delta);
	}

	/// <summary>Finger goes up at pos; ignored if the finger is not down.</summary>
	public static void Release (int finger, Vector2 pos)
	{
		Finger f;
		if (!fingers.TryGetValue (finger, out f))
			return;
		fingers.Remove (finger);
		float held = Math.Max (Time.realtimeSinceStartup - f.startTime, 0f);

		if (f.dragging && OnFingerDragEnd != null)
			OnFingerDragEnd (finger, pos);

		float dx = pos.x - f.start.x;
		float dy = pos.y - f.start.y;
		float dist = Distance (f.start, pos);
		if (dist > SwipeThreshold && OnFingerSwipe != null)
		{
			SwipeDirection dir = Math.Abs (dx) >= Math.Abs (dy)
				? (dx > 0 ? SwipeDirection.Right : SwipeDirection.Left)
				: (dy > 0 ? SwipeDirection.Up : SwipeDirection.Down);
			OnFingerSwipe (finger, f.start, dir, dist / Math.Max (held, 0.001f));
		}

		if (!f.dragging && OnFingerTap != null)
			OnFingerTap (finger, pos, 1);

		if (OnFingerUp != null)
			OnFingerUp (finger, pos, held);
	}

	/// <summary>Raises OnFingerLongPress once for each finger held still for LongPressDuration.</summary>
	internal static void CheckLongPress ()
	{
		foreach (KeyValuePair<int, Finger> kv in new List<KeyValuePair<int, Finger>> (fingers))
		{
			Finger f = kv.Value;
			if (f.dragging || f.longPressed || Time.realtimeSinceStartup - f.startTime < LongPressDuration)
				continue;
			f.longPressed = true;
			if (OnFingerLongPress != null)
				OnFingerLongPress (kv.Key, f.pos);
		}
	}

	static float Distance (Vector2 a, Vector2 b)
	{
		float dx = a.x - b.x, dy = a.y - b.y;
		return (float)Math.Sqrt (dx * dx + dy * dy);
	}
}

/// <summary>
/// Toolbox scene component: on each finger event it picks the object under the finger (2D collider,
/// else 3D collider, through Camera.main) and calls the matching Raise method on the
/// toolbox components of that object.
/// </summary>
public class TBInputManager : MonoBehaviour
{
	void OnEnable ()
	{
		FingerGestures.OnFingerDown += FingerDown;
		FingerGestures.OnFingerUp += FingerUp;
		FingerGestures.OnFingerTap += FingerTap;
		FingerGestures.OnFingerLongPress += FingerLongPress;
	}

	void OnDisable ()
	{
		FingerGestures.OnFingerDown -= FingerDown;
		FingerGestures.OnFingerUp -= FingerUp;
		FingerGestures.OnFingerTap -= FingerTap;
		FingerGestures.OnFingerLongPress -= FingerLongPress;
	}

	void Update ()
	{
		FingerGestures.CheckLongPress ();
	}

	void FingerDown (int index, Vector2 pos) { Raise (pos, "RaiseFingerDown", index, pos); }
	void FingerUp (int index, Vector2 pos, float held) { Raise (pos, "RaiseFingerUp", index, pos, held); }
	void FingerTap (int index, Vector2 pos, int count) { Raise (pos, "RaiseTap", index, pos, count); }
	void FingerLongPress (int index, Vector2 pos) { Raise (pos, "RaiseLongPress", index, pos); }

	GameObject Pick (Vector2 screenPos)
	{
		Camera cam = Camera.main;
		if (cam == null)
			return null;
		Vector2 p = cam.ScreenToWorldPoint (screenPos);
		RaycastHit2D hit = Physics2D.Linecast (p, p, -1);
		if (hit.collider != null)
			return hit.collider.gameObject;
		Ray ray = cam.ScreenPointToRay (screenPos);
		RaycastHit[] hits = Physics.RaycastAll (ray.origin, ray.direction, float.PositiveInfinity, -1);
		return hits.Length > 0 ? hits[0].collider.gameObject : null;
	}

	// The receivers are game classes the stand-in cannot name: their Raise method is found by name.
	void Raise (Vector2 screenPos, string method, params object[] args)
	{
		GameObject go = Pick (screenPos);
		if (go == null)
			return;
		foreach (TBComponent c in go.GetComponents<TBComponent> ())
		{
			System.Reflection.MethodInfo m = c.GetType ().GetMethod (method);
			if (m != null)
				m.Invoke (c, args);
		}
	}
}

/// <summary>FingerGestures toolbox base: finger data and a message sent to a target object.</summary>
public abstract class TBComponent : MonoBehaviour
{
	public delegate void EventHandler<T> (T sender) where T : TBComponent;

	[Serializable]
	public class Message
	{
		public bool enabled = true;
		public string methodName;
		public GameObject target;

		public Message (string methodName)
		{
			this.methodName = methodName;
		}
	}

	public int FingerIndex { get; protected set; }

	public Vector2 FingerPos { get; protected set; }

	/// <summary>Sends msg.methodName to msg.target (or this object) if the message is enabled.</summary>
	protected bool Send (Message msg)
	{
		if (!msg.enabled)
			return false;
		GameObject target = msg.target ? msg.target : gameObject;
		target.SendMessage (msg.methodName, SendMessageOptions.DontRequireReceiver);
		return true;
	}
}
