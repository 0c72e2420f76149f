// Stand-in for NGUI 3.x: EventDelegate, the callback lists that widgets and tweens run.
using System.Collections.Generic;

public class EventDelegate
{
	public delegate void Callback();

	Callback mCallback;

	// Removed from its list after it has run once (used by UIPlayTween for its own bookkeeping).
	internal bool oneShot;

	public EventDelegate(Callback call)
	{
		mCallback = call;
	}

	internal bool Matches(Callback call)
	{
		return mCallback != null && mCallback == call;
	}

	public bool Execute()
	{
		if (mCallback == null) return false;
		mCallback();
		return true;
	}

	// Runs every delegate of the list (a snapshot, so callbacks may add to or remove from the list);
	// a delegate removed by an earlier callback in the same pass is skipped.
	public static void Execute(List<EventDelegate> list)
	{
		if (list == null || list.Count == 0) return;
		EventDelegate[] snapshot = list.ToArray();
		for (int i = 0; i < snapshot.Length; i++)
		{
			EventDelegate del = snapshot[i];
			if (del == null || !list.Contains(del)) continue;
			if (del.oneShot) list.Remove(del);
			del.Execute();
		}
	}

	// Adds the callback unless the list already holds it; returns the list entry.
	public static EventDelegate Add(List<EventDelegate> list, Callback callback)
	{
		return Add(list, callback, false);
	}

	internal static EventDelegate Add(List<EventDelegate> list, Callback callback, bool oneShot)
	{
		if (list == null || callback == null) return null;
		for (int i = 0; i < list.Count; i++)
		{
			EventDelegate del = list[i];
			if (del != null && del.Matches(callback))
			{
				del.oneShot = oneShot;
				return del;
			}
		}
		EventDelegate added = new EventDelegate(callback);
		added.oneShot = oneShot;
		list.Add(added);
		return added;
	}

	// Removes every entry of the list that runs this callback; true when one was removed.
	public static bool Remove(List<EventDelegate> list, Callback callback)
	{
		if (list == null || callback == null) return false;
		return list.RemoveAll(d => d != null && d.Matches(callback)) > 0;
	}
}
