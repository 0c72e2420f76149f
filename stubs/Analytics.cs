// Stand-in for the Umeng Analytics Unity SDK (Umeng.Analytics) and the Countly Unity SDK (CountlyManager): calls are recorded, nothing is sent.
using System.Collections.Generic;

namespace Umeng
{
	/// <summary>Records every call as "name(arg1,arg2)" in Calls; AppKey/ChannelId are what StartWithAppKeyAndChannelId set.</summary>
	public static class Analytics
	{
		public static List<string> Calls = new List<string> ();

		public static string AppKey { get; private set; }

		public static string ChannelId { get; private set; }

		public static void StartWithAppKeyAndChannelId (string appKey, string channelId)
		{
			AppKey = appKey;
			ChannelId = channelId;
			Calls.Add ("StartWithAppKeyAndChannelId(" + appKey + "," + channelId + ")");
		}

		public static void SetLogEnabled (bool value)
		{
			Calls.Add ("SetLogEnabled(" + value + ")");
		}

		public static void Event (string eventId, string label)
		{
			Calls.Add ("Event(" + eventId + "," + label + ")");
		}

		public static void EventBegin (string eventId, string label)
		{
			Calls.Add ("EventBegin(" + eventId + "," + label + ")");
		}

		public static void EventEnd (string eventId, string label)
		{
			Calls.Add ("EventEnd(" + eventId + "," + label + ")");
		}

		public static void onResume (string appKey, string channelId)
		{
			Calls.Add ("onResume(" + appKey + "," + channelId + ")");
		}

		public static void onPause ()
		{
			Calls.Add ("onPause()");
		}

		public static void onKillProcess ()
		{
			Calls.Add ("onKillProcess()");
		}
	}
}

/// <summary>Countly: records each emitted event as "key(count,k=v;k=v)" in Calls.</summary>
public static class CountlyManager
{
	public static List<string> Calls = new List<string> ();

	public static void Emit (string key, long count, Dictionary<string, string> segmentation)
	{
		List<string> parts = new List<string> ();
		if (segmentation != null)
		{
			foreach (KeyValuePair<string, string> kv in segmentation)
				parts.Add (kv.Key + "=" + kv.Value);
		}
		Calls.Add (key + "(" + count + "," + string.Join (";", parts) + ")");
	}
}
