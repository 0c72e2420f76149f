// Stand-in for UnityEngine.Application (Unity 5.x): platform, paths, scene loading through Engine's registered scenes.
using System;
using System.IO;

namespace UnityEngine
{
	public static class Application
	{
		public static RuntimePlatform platform { get { return Engine.Platform; } }
		public static SystemLanguage systemLanguage { get { return Engine.SystemLanguage; } }
		public static bool isPlaying { get { return true; } }
		public static string version { get { return "1.0"; } }
		public static string productName { get { return "Game"; } }
		public static string dataPath { get { return Path.Combine(AppContext.BaseDirectory, "Data"); } }
		public static string streamingAssetsPath { get { return Path.Combine(dataPath, "StreamingAssets"); } }

		// Loads happen at the start of the next Engine.Frame.
		public static void LoadLevel(int index) { Engine.RequestLoad(index); }

		public static AsyncOperation LoadLevelAsync(string levelName)
		{
			Engine.RequestLoad(levelName);
			return new AsyncOperation();
		}

		/// <summary>
		/// Only writes the address to the log; Unity opens it in the system browser.
		/// </summary>
		public static void OpenURL(string url) { Debug.Log("Application.OpenURL: " + url); }

		public static void Quit()
		{
			Debug.Log("Application.Quit");
			// Only sets Engine.QuitRequested; Unity shuts the player down.
			Engine.QuitRequested = true;
		}
	}

	public class AsyncOperation
	{
	}
}
