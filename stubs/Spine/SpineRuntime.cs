// Stand-in for the Spine runtime (spine-csharp 2.x): AnimationState, Skeleton, Event, EventData, AtlasPage.
using System.Collections.Generic;

namespace Spine
{
	/// <summary>A skeleton instance; src only names the type.</summary>
	public class Skeleton
	{
	}

	/// <summary>An atlas page; src only names the type (TextureLoader).</summary>
	public class AtlasPage
	{
	}

	/// <summary>The setup data of an event keyed in an animation.</summary>
	public class EventData
	{
		public EventData (string name)
		{
			Name = name;
		}

		public string Name { get; private set; }
	}

	/// <summary>An event raised while an animation plays.</summary>
	public class Event
	{
		public Event (EventData data)
		{
			Data = data;
		}

		public EventData Data { get; private set; }
	}

	/// <summary>
	/// Plays animations on tracks and raises Start/End/Complete/Event as Update advances time.
	/// A non-looping entry raises Complete then End at its duration; a looping entry raises Complete at
	/// each loop end. Every animation lasts SkeletonDataAsset.DefaultDuration (1 s); timed events come
	/// from the SkeletonDataAsset (none without one).
	/// </summary>
	public class AnimationState
	{
		public delegate void StartEndDelegate (AnimationState state, int trackIndex);
		public delegate void EventDelegate (AnimationState state, int trackIndex, Spine.Event e);
		public delegate void CompleteDelegate (AnimationState state, int trackIndex, int loopCount);

		public event StartEndDelegate Start;
		public event StartEndDelegate End;
		public event EventDelegate Event;
		public event CompleteDelegate Complete;

		class Entry
		{
			public string name;
			public bool loop;
			public float time;
			public float duration;
		}

		readonly SkeletonDataAsset data;
		readonly List<Entry> tracks = new List<Entry> ();

		public AnimationState (SkeletonDataAsset data)
		{
			this.data = data;
		}

		Entry NewEntry (string animationName, bool loop)
		{
			return new Entry {
				name = animationName,
				loop = loop,
				duration = SkeletonDataAsset.DefaultDuration
			};
		}

		Entry Current (int trackIndex)
		{
			return trackIndex < tracks.Count ? tracks[trackIndex] : null;
		}

		void SetCurrent (int trackIndex, Entry entry)
		{
			while (tracks.Count <= trackIndex)
				tracks.Add (null);
			Entry old = tracks[trackIndex];
			if (old != null)
			{
				tracks[trackIndex] = null;
				if (End != null)
					End (this, trackIndex);
				if (Current (trackIndex) != null)
					return; // an End handler already started something else
			}
			tracks[trackIndex] = entry;
			if (entry != null && Start != null)
				Start (this, trackIndex);
		}

		/// <summary>Plays the animation on the track now, dropping whatever was playing or queued there.</summary>
		public void SetAnimation (int trackIndex, string animationName, bool loop)
		{
			SetCurrent (trackIndex, NewEntry (animationName, loop));
		}

		// Name of the animation playing on the track, or null.
		internal string CurrentName (int trackIndex)
		{
			Entry e = Current (trackIndex);
			return e != null ? e.name : null;
		}

		/// <summary>Stops the track (End is raised if something was playing).</summary>
		public void ClearTrack (int trackIndex)
		{
			if (Current (trackIndex) != null)
				SetCurrent (trackIndex, null);
		}

		/// <summary>Advances every track by delta seconds, raising the events whose time is crossed.</summary>
		public void Update (float delta)
		{
			for (int i = 0; i < tracks.Count; i++)
			{
				Entry e = tracks[i];
				if (e == null)
					continue;
				float last = e.time;
				float now = last + delta;
				e.time = now;
				float dur = e.duration;

				if (!FireEvents (i, e, last, now))
					continue;

				if (dur > 0)
				{
					if (e.loop)
					{
						int before = (int)(last / dur);
						int after = (int)(now / dur);
						for (int k = before + 1; k <= after; k++)
						{
							if (Complete != null)
								Complete (this, i, k);
							if (tracks[i] != e)
								break;
						}
					}
					else if (last < dur && now >= dur && Complete != null)
					{
						Complete (this, i, 1);
					}
				}
				else if (last == 0 && Complete != null)
				{
					Complete (this, i, 1);
				}
				if (tracks[i] != e)
					continue;

				if (!e.loop && now >= dur)
				{
					SetCurrent (i, null);
				}
			}
		}

		// Returns false when a handler replaced the entry.
		bool FireEvents (int trackIndex, Entry e, float last, float now)
		{
			if (data == null)
				return true;
			List<SkeletonDataAsset.TimedEvent> keys = data.GetEvents (e.name);
			if (keys == null || keys.Count == 0)
				return true;
			float dur = e.duration;
			if (!e.loop || dur <= 0)
			{
				if (last >= dur && last > 0)
					return true;
				foreach (SkeletonDataAsset.TimedEvent k in keys.ToArray ())
				{
					if (k.time >= last && (k.time < now || now >= dur))
					{
						if (!Raise (trackIndex, e, k))
							return false;
					}
				}
				return true;
			}
			int first = (int)(last / dur);
			int lastLoop = (int)(now / dur);
			for (int loop = first; loop <= lastLoop; loop++)
			{
				foreach (SkeletonDataAsset.TimedEvent k in keys.ToArray ())
				{
					float t = loop * dur + k.time;
					if (t >= last && t < now)
					{
						if (!Raise (trackIndex, e, k))
							return false;
					}
				}
			}
			return true;
		}

		bool Raise (int trackIndex, Entry e, SkeletonDataAsset.TimedEvent k)
		{
			if (Event != null)
				Event (this, trackIndex, new Spine.Event (new EventData (k.name)));
			return Current (trackIndex) == e;
		}
	}
}
