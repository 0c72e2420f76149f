// Stand-in for the Sony PS Vita Unity plug-ins (Sony.Vita.SavedGame and Sony.Vita.Dialog): a saved-game slot store and auto-confirmed system dialogs.
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;

namespace Sony.Vita.SavedGame.Messages
{
	/// <summary>Message passed to every SavedGame plug-in event.</summary>
	public class PluginMessage
	{
	}
}

namespace Sony.Vita.SavedGame
{
	using Sony.Vita.SavedGame.Messages;

	public enum ErrorCode
	{
		Sce_Np_Savedata_Web_Api_Ok_Extra,
		Sce_Np_Savedata_Web_Api_Error_Not_Found,
	}

	/// <summary>Plug-in entry: Initialise once, then Update every frame delivers the queued SaveLoad results.</summary>
	public static class Main
	{
		public delegate void EventHandler (PluginMessage msg);

		public static event EventHandler OnLog;
		public static event EventHandler OnLogWarning;
		public static event EventHandler OnLogError;

		internal static Queue<Action> pending = new Queue<Action> ();

		public static void Initialise ()
		{
			Log ();
		}

		/// <summary>Raises the results of the save/load requests made since the last Update.</summary>
		public static void Update ()
		{
			int n = pending.Count;
			for (int i = 0; i < n && pending.Count > 0; i++)
				pending.Dequeue () ();
		}

		internal static void Log ()
		{
			if (OnLog != null)
				OnLog (new PluginMessage ());
		}

		internal static void LogError ()
		{
			if (OnLogError != null)
				OnLogError (new PluginMessage ());
		}
	}

	/// <summary>
	/// Saved-game slots. AutoSaveGame stores the bytes at once; LoadGame reads the lowest-numbered slot.
	/// The results are raised on the next Main.Update: OnGameSaved or OnSaveError; OnGameLoaded
	/// (GetLoadedGame then returns the bytes), OnLoadNoData or OnLoadError. Slots live in memory, and
	/// also in the file StorePath when it is set (env SONY_SAVEDATA_PATH).
	/// </summary>
	public static class SaveLoad
	{
		public enum ControlFlags
		{
			None,
		}

		public class SavedGameSlotParams
		{
			public string title;
			public string subTitle;
			public string detail;
			public string iconPath;
		}

		public static event Main.EventHandler OnGameSaved;
		public static event Main.EventHandler OnGameLoaded;
		public static event Main.EventHandler OnCanceled;
		public static event Main.EventHandler OnSaveError;
		public static event Main.EventHandler OnLoadError;
		public static event Main.EventHandler OnLoadNoData;

		static SortedDictionary<int, byte[]> slots = new SortedDictionary<int, byte[]> ();
		static byte[] loaded;
		static string storePath;
		static bool storeRead;

		/// <summary>File holding the slots; null keeps them in memory only. Setting it drops the slots in memory.</summary>
		public static string StorePath
		{
			get { return storePath; }
			set
			{
				storePath = value;
				slots.Clear ();
				loaded = null;
				storeRead = false;
			}
		}

		static SaveLoad ()
		{
			storePath = Environment.GetEnvironmentVariable ("SONY_SAVEDATA_PATH");
		}

		static void Raise (Main.EventHandler handler)
		{
			if (handler != null)
				handler (new PluginMessage ());
		}

		// Reads the store file into slots once; returns false if the file is unreadable.
		static bool ReadStore ()
		{
			if (storeRead || string.IsNullOrEmpty (storePath))
				return true;
			storeRead = true;
			if (!File.Exists (storePath))
				return true;
			try
			{
				using (BinaryReader r = new BinaryReader (File.OpenRead (storePath)))
				{
					int count = r.ReadInt32 ();
					for (int i = 0; i < count; i++)
					{
						int slot = r.ReadInt32 ();
						int length = r.ReadInt32 ();
						slots[slot] = r.ReadBytes (length);
					}
				}
				return true;
			}
			catch (Exception)
			{
				slots.Clear ();
				return false;
			}
		}

		static void WriteStore ()
		{
			if (string.IsNullOrEmpty (storePath))
				return;
			string dir = Path.GetDirectoryName (Path.GetFullPath (storePath));
			Directory.CreateDirectory (dir);
			using (BinaryWriter w = new BinaryWriter (File.Create (storePath)))
			{
				w.Write (slots.Count);
				foreach (KeyValuePair<int, byte[]> kv in slots)
				{
					w.Write (kv.Key);
					w.Write (kv.Value.Length);
					w.Write (kv.Value);
				}
			}
		}

		/// <summary>Stores data in the slot (no save dialog); OnGameSaved or OnSaveError follows on Main.Update.</summary>
		public static ErrorCode AutoSaveGame (byte[] data, int slotNumber, SavedGameSlotParams slotParams, ControlFlags controlFlags)
		{
			bool ok;
			try
			{
				ReadStore ();
				slots[slotNumber] = (byte[])data.Clone ();
				WriteStore ();
				ok = true;
			}
			catch (Exception)
			{
				ok = false;
			}
			Main.Log ();
			Main.pending.Enqueue (() => Raise (ok ? OnGameSaved : OnSaveError));
			return ErrorCode.Sce_Np_Savedata_Web_Api_Ok_Extra;
		}

		/// <summary>Loads the lowest-numbered slot; OnGameLoaded, OnLoadNoData or OnLoadError follows on Main.Update.</summary>
		public static ErrorCode LoadGame ()
		{
			Main.Log ();
			if (!ReadStore ())
			{
				Main.LogError ();
				Main.pending.Enqueue (() => Raise (OnLoadError));
				return ErrorCode.Sce_Np_Savedata_Web_Api_Ok_Extra;
			}
			byte[] data = null;
			foreach (KeyValuePair<int, byte[]> kv in slots)
			{
				data = kv.Value;
				break;
			}
			if (data == null)
			{
				Main.pending.Enqueue (() => Raise (OnLoadNoData));
			}
			else
			{
				byte[] copy = (byte[])data.Clone ();
				Main.pending.Enqueue (() => {
					loaded = copy;
					Raise (OnGameLoaded);
				});
			}
			return ErrorCode.Sce_Np_Savedata_Web_Api_Ok_Extra;
		}

		/// <summary>The bytes of the last completed load, or null.</summary>
		public static byte[] GetLoadedGame ()
		{
			return loaded;
		}

		/// <summary>Deletes every saved slot.</summary>
		public static ErrorCode DeleteGameList ()
		{
			ReadStore ();
			slots.Clear ();
			loaded = null;
			if (!string.IsNullOrEmpty (storePath) && File.Exists (storePath))
				File.Delete (storePath);
			Main.Log ();
			return ErrorCode.Sce_Np_Savedata_Web_Api_Ok_Extra;
		}
	}
}

namespace Sony.Vita.Dialog.Messages
{
	/// <summary>Message passed to every Dialog plug-in event.</summary>
	public class PluginMessage
	{
	}
}

namespace Sony.Vita.Dialog
{
	using Sony.Vita.Dialog.Messages;

	/// <summary>Plug-in entry: Initialise once, then Update every frame closes the open dialog.</summary>
	public static class Main
	{
		public delegate void EventHandler (PluginMessage msg);

		public static event EventHandler OnLog;
		public static event EventHandler OnLogWarning;
		public static event EventHandler OnLogError;

		public static void Initialise ()
		{
			Log ();
		}

		/// <summary>Confirms the open dialog (nobody is there to press a button), raising its result event.</summary>
		public static void Update ()
		{
			Common.Answer ();
		}

		internal static void Log ()
		{
			if (OnLog != null)
				OnLog (new PluginMessage ());
		}
	}

	/// <summary>
	/// System message dialogs. ShowUserMessage logs the text and opens the dialog (or queues it behind the
	/// open one); the next Dialog.Main.Update confirms it with OK and raises OnGotDialogResult.
	/// </summary>
	public static class Common
	{
		public enum EnumCommonDialogResult
		{
			OK,
		}

		public enum EnumUserMessageType
		{
			OK_ONLY,
		}

		public static event Main.EventHandler OnGotDialogResult;

		static Queue<string> dialogs = new Queue<string> ();
		static EnumCommonDialogResult result;

		public static bool ShowUserMessage (EnumUserMessageType type, bool infoBar, string str)
		{
			Debug.Log ("[Sony dialog] " + str);
			dialogs.Enqueue (str);
			Main.Log ();
			return true;
		}

		/// <summary>The answer to the last closed dialog.</summary>
		public static EnumCommonDialogResult GetResult ()
		{
			return result;
		}

		internal static void Answer ()
		{
			if (dialogs.Count == 0)
				return;
			dialogs.Dequeue ();
			result = EnumCommonDialogResult.OK;
			if (OnGotDialogResult != null)
				OnGotDialogResult (new PluginMessage ());
		}
	}

	/// <summary>Text-input dialog; src only reads its result (no input dialog is ever opened).</summary>
	public static class Ime
	{
		public enum EnumImeDialogResult
		{
			OK,
		}

		public class ImeDialogResult
		{
			public EnumImeDialogResult result;
		}

		public static event Main.EventHandler OnGotIMEDialogResult;

		static readonly ImeDialogResult lastResult = new ImeDialogResult ();

		public static ImeDialogResult GetResult ()
		{
			return lastResult;
		}
	}
}
