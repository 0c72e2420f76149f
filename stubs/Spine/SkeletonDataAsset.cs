// Stand-in for spine-unity 2.x SkeletonDataAsset: plain data (animation durations and timed events) for the stand-in AnimationState.
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Skeleton data of a Spine character. Here it only knows how long each animation lasts
/// (DefaultDuration = 1 s unless SetDuration says otherwise) and which events are keyed in it.
/// Tests and the host fill it with SetDuration/AddEvent.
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

	readonly Dictionary<string, float> durations = new Dictionary<string, float> ();
	readonly Dictionary<string, List<TimedEvent>> events = new Dictionary<string, List<TimedEvent>> ();

	/// <summary>Sets how long the named animation lasts, in seconds.</summary>
	public void SetDuration (string animation, float seconds)
	{
		durations[animation ?? ""] = seconds;
	}

	public float GetDuration (string animation)
	{
		float d;
		return durations.TryGetValue (animation ?? "", out d) ? d : DefaultDuration;
	}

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
