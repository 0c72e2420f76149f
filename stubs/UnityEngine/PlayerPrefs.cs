// Stand-in for UnityEngine.PlayerPrefs (Unity 5.x): strings and floats kept in memory and in the file Engine.PrefsPath.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;

namespace UnityEngine
{
	public static class PlayerPrefs
	{
		static readonly Dictionary<string, object> values = new Dictionary<string, object>();

		public static string GetString(string key, string defaultValue)
		{
			object v;
			return values.TryGetValue(key, out v) && v is string ? (string)v : defaultValue;
		}

		public static void SetString(string key, string value) { values[key] = value ?? ""; }

		public static float GetFloat(string key, float defaultValue)
		{
			object v;
			return values.TryGetValue(key, out v) && v is float ? (float)v : defaultValue;
		}

		public static void SetFloat(string key, float value) { values[key] = value; }

		public static void DeleteKey(string key) { values.Remove(key); }
		public static void DeleteAll() { values.Clear(); }

		// Writes the file when Engine.PrefsPath is set. One line per key: type, key and value, tab-separated.
		public static void Save()
		{
			string path = Engine.PrefsPath;
			// When Engine.PrefsPath is null, Save writes nothing and the values stay only in
			// memory, unlike Unity, whose Save always writes them to its own store on the device.
			if (path == null) return;
			StringBuilder sb = new StringBuilder();
			foreach (var kv in values)
			{
				string v = kv.Value is float ? ((float)kv.Value).ToString("R", CultureInfo.InvariantCulture) : (string)kv.Value;
				sb.Append(kv.Value is float ? "f" : "s").Append('\t').Append(Esc(kv.Key)).Append('\t').Append(Esc(v)).Append('\n');
			}
			string dir = Path.GetDirectoryName(Path.GetFullPath(path));
			if (!string.IsNullOrEmpty(dir)) Directory.CreateDirectory(dir);
			File.WriteAllText(path, sb.ToString(), new UTF8Encoding(false));
		}

		internal static void Clear() { values.Clear(); }

		// Replaces the values with the file's (missing file = empty); null keeps them in memory only.
		internal static void Load(string path)
		{
			if (path == null) return;
			values.Clear();
			if (!File.Exists(path)) return;
			foreach (string line in File.ReadAllText(path, Encoding.UTF8).Split('\n'))
			{
				string[] f = line.Split('\t');
				if (f.Length != 3) continue;
				string key = Unesc(f[1]), v = Unesc(f[2]);
				float x;
				if (f[0] == "f" && float.TryParse(v, NumberStyles.Float, CultureInfo.InvariantCulture, out x)) values[key] = x;
				else if (f[0] == "s") values[key] = v;
			}
		}

		static string Esc(string s) { return s.Replace("\\", "\\\\").Replace("\t", "\\t").Replace("\n", "\\n").Replace("\r", "\\r"); }

		static string Unesc(string s)
		{
			StringBuilder sb = new StringBuilder();
			for (int i = 0; i < s.Length; i++)
			{
				char c = s[i];
				if (c == '\\' && i + 1 < s.Length)
				{
					char n = s[++i];
					sb.Append(n == 't' ? '\t' : n == 'n' ? '\n' : n == 'r' ? '\r' : n);
				}
				else sb.Append(c);
			}
			return sb.ToString();
		}
	}
}
