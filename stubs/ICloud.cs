// Stand-in for the iOS iCloud key-value store (NSUbiquitousKeyValueStore behind a native plug-in): string values kept in memory, external-change notification.
using System;
using System.Collections.Generic;

/// <summary>
/// A small key-value store of strings. Available says whether the player is signed in to iCloud:
/// it is read from the environment (ICLOUD_AVAILABLE=1) and may be set by the host or tests.
/// Local writes raise nothing, like the real store; ChangeExternally simulates another device
/// changing values and raises DidChangeExternally with the changed keys.
/// </summary>
public static class ICloudKeyValueStore
{
	private static Dictionary<string, string> values = new Dictionary<string, string>();

	public static bool Available = ReadAvailable();

	/// <summary>Raised with the changed keys when values change on another device.</summary>
	public static event Action<string[]> DidChangeExternally;

	public static string GetString(string key)
	{
		string value;
		return key != null && values.TryGetValue(key, out value) ? value : null;
	}

	public static void SetString(string key, string value)
	{
		if (key == null) return;
		if (value == null) values.Remove(key);
		else values[key] = value;
	}

	public static void RemoveObject(string key)
	{
		if (key != null) values.Remove(key);
	}

	/// <summary>Pushes local changes to the cloud; answers whether the store is usable.</summary>
	public static bool Synchronize()
	{
		return Available;
	}

	/// <summary>Host/tests: another device wrote these values (null removes a key).</summary>
	public static void ChangeExternally(IDictionary<string, string> changes)
	{
		var keys = new List<string>();
		foreach (var pair in changes)
		{
			SetString(pair.Key, pair.Value);
			keys.Add(pair.Key);
		}
		if (DidChangeExternally != null) DidChangeExternally(keys.ToArray());
	}

	private static bool ReadAvailable()
	{
		return Environment.GetEnvironmentVariable("ICLOUD_AVAILABLE") == "1";
	}
}
