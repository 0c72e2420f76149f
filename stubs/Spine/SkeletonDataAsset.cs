// Stand-in for spine-unity 2.x SkeletonDataAsset: plain data (timed events; every animation lasts DefaultDuration) for the stand-in AnimationState.
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Skeleton data of a Spine character. Here it only knows which events are keyed in each animation;
/// every animation lasts DefaultDuration (1 s). Tests fill it with AddEvent.
/// </summary>
public class SkeletonDataAsset : UnityEngine.Object
{
	public const float DefaultDuration = 1f;

	public class TimedEvent
	{
		public string name;
		public float time;
	}

	public TextAsset skeletonJSON;

	readonly Dictionary<string, List<TimedEvent>> events = new Dictionary<string, List<TimedEvent>> ();

	/// <summary>Keys an event named eventName at time seconds into the named animation.</summary>
	public void AddEvent (string animation, string eventName, float time)
	{
		List<TimedEvent> list;
		if (!events.TryGetValue (animation ?? "", out list))
			events[animation ?? ""] = list = new List<TimedEvent> ();
		list.Add (new TimedEvent { name = eventName, time = time });
	}

	public List<TimedEvent> GetEvents (string animation)
	{
		List<TimedEvent> list;
		return events.TryGetValue (animation ?? "", out list) ? list : null;
	}
}
