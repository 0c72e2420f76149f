// Stand-in for UnityEngine.Resources and TextAsset (Unity 5.x): assets from the output's Resources/ folder.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;

namespace UnityEngine
{
	public class TextAsset : Object
	{
		public string text { get; internal set; }
	}

	public static class Resources
	{
		static readonly string[] textExt = { ".csv", ".txt", ".json", ".bytes", ".xml" };
		static readonly string[] imageExt = { ".png", ".jpg", ".jpeg" };
		static readonly Dictionary<string, Object> cache = new Dictionary<string, Object>();

		internal static void ClearCache() { cache.Clear(); }

		// path has no extension, relative to Resources/. Texts give a TextAsset, images a Texture2D or Sprite
		// (as asked); null when there is no such asset of that type.
		public static Object Load(string path, Type systemTypeInstance)
		{
			Type type = systemTypeInstance ?? typeof(Object);
			string root = Path.Combine(AppContext.BaseDirectory, "Resources");
			string dir = Path.Combine(root, Path.GetDirectoryName(path) ?? "");
			string stem = Path.GetFileName(path);
			if (!Directory.Exists(dir)) return null;
			string[] files = Directory.GetFiles(dir).Where(f => Path.GetFileNameWithoutExtension(f) == stem).ToArray();
			if (files.Length == 0)
				files = Directory.GetFiles(dir).Where(f => string.Equals(Path.GetFileNameWithoutExtension(f), stem, StringComparison.OrdinalIgnoreCase)).ToArray();
			foreach (string f in files.OrderBy(f => f, StringComparer.Ordinal))
			{
				string ext = Path.GetExtension(f).ToLowerInvariant();
				Type made = textExt.Contains(ext) ? typeof(TextAsset)
					: imageExt.Contains(ext) ? (type == typeof(Sprite) ? typeof(Sprite) : typeof(Texture2D)) : null;
				if (made == null || !type.IsAssignableFrom(made)) continue;
				string key = f + "|" + made.Name;
				Object o;
				if (cache.TryGetValue(key, out o) && o) return o;
				o = Make(f, made, stem);
				cache[key] = o;
				return o;
			}
			return null;
		}

		static Object Make(string file, Type made, string stem)
		{
			if (made == typeof(TextAsset))
			{
				string text = new UTF8Encoding(false).GetString(File.ReadAllBytes(file));
				if (text.Length > 0 && text[0] == '\uFEFF') text = text.Substring(1);
				return new TextAsset { name = stem, text = text };
			}
			// Unity's Sprite carries a texture and a rectangle; this one gets only a name.
			if (made == typeof(Sprite)) return new Sprite { name = stem };
			int w, h;
			ImageSize(file, out w, out h);
			// Unity's Texture2D holds the decoded pixels; this one holds only the width and height
			// read from the header.
			return new Texture2D(w, h) { name = stem };
		}

		// Width and height from a PNG header or a JPEG frame marker; 0 if unknown.
		static void ImageSize(string file, out int w, out int h)
		{
			w = h = 0;
			byte[] b = File.ReadAllBytes(file);
			if (b.Length >= 24 && b[0] == 0x89 && b[1] == (byte)'P')
			{
				w = (b[16] << 24) | (b[17] << 16) | (b[18] << 8) | b[19];
				h = (b[20] << 24) | (b[21] << 16) | (b[22] << 8) | b[23];
				return;
			}
			if (b.Length < 4 || b[0] != 0xFF || b[1] != 0xD8) return;
			int i = 2;
			while (i + 9 < b.Length && b[i] == 0xFF)
			{
				int m = b[i + 1], len = (b[i + 2] << 8) | b[i + 3];
				if (m >= 0xC0 && m <= 0xCF && m != 0xC4 && m != 0xC8 && m != 0xCC)
				{
					h = (b[i + 5] << 8) | b[i + 6];
					w = (b[i + 7] << 8) | b[i + 8];
					return;
				}
				i += 2 + len;
			}
		}
	}
}
