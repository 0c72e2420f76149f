/*
 * Checks what the game hands to the platform layer: saves across a quit and restart, per-user
 * keys, the cloud key-value store, the PS4 saved-game slot, Android device calls, analytics and
 * ads. Restart ends a run with Engine.ApplicationQuit, repeats the GameTest reset through a new
 * FreshStart, and then points the engine back at the same prefs file. Anything read after it
 * therefore came from that file or slot. Device and analytics traffic is checked as the call
 * strings their classes record.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Sony.Vita.SavedGame;
using UnityEngine;
using Xunit;

/// <summary>Saves, PlayStation saves, Android device calls, analytics, ads.</summary>
public class PlatformTests : GameTest
{
	/// <summary>
	/// Constructing one runs GameTest's reset of the engine and of every static, as a new start of
	/// the program would.
	/// </summary>
	sealed class FreshStart : GameTest { }

	// Receives what EgoTool.UnitySendMessage hands on.
	sealed class Inbox : MonoBehaviour
	{
		public string got;
		/// <summary>
		/// Reached by name through SendMessage; it keeps the argument it got.
		/// </summary>
		void Answer(string arg) { got = arg; }
	}

	/// <summary>
	/// A new name per call keeps tests from sharing prefs or store files, and each test deletes its
	/// file in finally.
	/// </summary>
	static string TempFile() { return Path.Combine(Path.GetTempPath(), "platform_" + Guid.NewGuid().ToString("N")); }

	// Quits this run (PlayerPrefs written) and starts the program again on the same PlayerPrefs file.
	static void Restart(string prefs)
	{
		// Quitting first writes PlayerPrefs, and PrefsPath is set only after the reset so the next
		// run reads the same file.
		Engine.ApplicationQuit();
		Assert.Empty(Engine.Exceptions);
		new FreshStart();
		Engine.PrefsPath = prefs;
	}

	static bool ContinueEnabled() { return GameObject.Find("ContinueBtn").GetComponent<UIButton>().isEnabled; }

	static void PlayLevel3()
	{
		// Entering level 3 and going back to the menu is what saves level 3 and enables Continue
		// in these tests.
		Ego.GotoLevel("3");
		Engine.Frame();
		Ego.GotoMainScene();
		Engine.Frame();
	}

	[Fact]
	public void SavedDataOutlivesTheRunAndBelongsToTheUser()
	{
		string prefs = TempFile();
		try
		{
			Engine.PrefsPath = prefs;
			World.MainMenu();
			UserData.AddProp(PropId.PROP_KEY, 2);
			UserData.PushNotificationToggle = true;
			PlayLevel3();
			Restart(prefs);
			World.MainMenu();
			Assert.True(ContinueEnabled());
			Assert.True(UserData.PushNotificationToggle);
			Assert.Equal("3", UserData.CurrentLevel);
			Assert.Equal(2, UserData.GetPropCount(PropId.PROP_KEY));
			// Another user: its own prefixed keys; MainControl drops the cached counts.
			DataManager.UserId = "u2";
			Assert.Equal(0, UserData.GetPropCount(PropId.PROP_KEY));
			UserData.AddProp(PropId.PROP_KEY);
			Assert.Equal("1", PlayerPrefs.GetString("u2_PROP_KEY", null));
			DataManager.UserId = "";
			Assert.Equal(2, UserData.GetPropCount(PropId.PROP_KEY));
		}
		finally { File.Delete(prefs); }
	}

	[Fact]
	public void WithICloudTheDataGoesToTheStoreAndOtherDevicesResync()
	{
		// With the store available, saved values go to it and not to PlayerPrefs, and an outside
		// change of CurrentLanguage applies at once.
		ICloudKeyValueStore.Available = true;
		World.MainMenu();
		PlayLevel3();
		Assert.Equal("3", ICloudKeyValueStore.GetString("CurrentLevel"));
		Assert.Null(PlayerPrefs.GetString("CurrentLevel", null));
		Assert.True(ContinueEnabled());
		ICloudKeyValueStore.ChangeExternally(new Dictionary<string, string> { { "CurrentLanguage", ((int)LanguageId.France).ToString() } });
		Assert.Equal(LanguageId.France, UserData.CurrentLanguage);
	}

	// A PS4 start of the host: its first scene's save loader loads the slot, then the main menu comes up.
	static void StartSony(string store)
	{
		// StorePath points the saved-game slot at a file, and 0.2 s is enough for the loader to
		// finish and the menu to come up.
		Engine.Platform = RuntimePlatform.PS4;
		SaveLoad.StorePath = store;
		Scenes.Register();
		Application.LoadLevel(0);
		Engine.Advance(0.2f);
		Assert.NotNull(GameObject.Find("SonyPrefsObject"));
		Assert.NotNull(GameObject.Find("Main"));
	}

	[Fact]
	public void PlayStationSavesAndLoadsThroughTheSavedGameSlot()
	{
		string store = TempFile();
		try
		{
			StartSony(store);
			Assert.Equal("", PlayerPrefsPS4.GetString("Level"));
			PlayerPrefsPS4.SetString("Level", "3");
			PlayerPrefsPS4.SetInt("Tries", 2);
			// Save plus a frame writes the slot. Restart(null) leaves PlayerPrefs with no file, so
			// the values read after the second start come from the slot.
			PlayerPrefsPS4.Save();
			Engine.Frame();
			Restart(null);
			StartSony(store);
			Assert.Equal("3", PlayerPrefsPS4.GetString("Level"));
			Assert.Equal(2, PlayerPrefsPS4.GetInt("Tries"));
		}
		finally { File.Delete(store); }
	}

	[Fact]
	public void OffPlayStationTheSaveObjectLoadsSceneOne()
	{
		// Off PS4 the save object loads scene 1, whose builder makes Menu, and is itself no longer
		// found.
		Engine.RegisterScene(1, "Main", () => World.Go("Menu"));
		Engine.Build(() => World.Add<SonyPrefsObject>("Sony"));
		Engine.Advance(0.2f);
		Assert.NotNull(GameObject.Find("Menu"));
		Assert.Null(GameObject.Find("Sony"));
	}

	[Fact]
	public void AndroidCallsReachTheDevice()
	{
		Inbox inbox = World.Add<Inbox>("Inbox");
		Ego.ShowTipsInUiThread("hi");
		Ego.ShowSystemDialog("t", "m");
		Ego.CloseSystemDialog();
		Ego.OpenAppstore("url");
		AppUtil.SendEmail("a@b", "t", "m");
		AppUtil.PushNotification("t", "m", 60);
		AppUtil.PushNotification("t", "n", 120);
		AppUtil.CancleLastNotification();
		AppUtil.CleanNotifications();
		PayAndroid.getInstance().Login();
		PayAndroid.getInstance().GameExit();
		Assert.False(AppUtil.IsPackageInstalled("com.x"));
		// Notifications are numbered from 1 in order. CancleLastNotification cancels the latest,
		// 2, and CleanNotifications the rest, 1. IsPackageInstalled is passed on yet answers
		// false.
		Assert.Equal(new[] { "showToast(hi,0)", "showDialog(t,m)", "hideDialog()", "openStore(url)", "sendEmail(a@b,t,m)",
			"scheduleNotification(1,t,m,60)", "scheduleNotification(2,t,n,120)", "cancleNotification(2)",
			"cancleNotification(1)", "Login()", "ExitGame()", "isPackageInstalled(com.x)" }, AndroidDevice.Calls);
		// SimpleArgs hands an empty argument to Answer on the object named Inbox.
		new SimpleArgs().SendMessage("Inbox", "Answer");
		Assert.Equal("", inbox.got);
	}

	[Fact]
	public void OffAndroidNoDeviceCallIsMade()
	{
		Engine.Platform = RuntimePlatform.WindowsPlayer;
		Ego.ShowTipsInUiThread("hi");
		AppUtil.PushNotification("t", "m", 60);
		PayAndroid.getInstance().Login();
		Assert.False(AppUtil.IsPackageInstalled("com.x"));
		Assert.Empty(AndroidDevice.Calls);
	}

	[Fact]
	public void AnalyticsSendsTheChannelOnceAndLabelsScenes()
	{
		string prefs = TempFile();
		try
		{
			Engine.PrefsPath = prefs;
			World.MainMenu();
			// The channel is reported once; after the restart on the same prefs it is not sent
			// again.
			Assert.Equal("default", Umeng.Analytics.ChannelId);
			Assert.Contains("Event(channel,default)", Umeng.Analytics.Calls);
			Assert.Contains("channel(1,param=default;version=1.0)", CountlyManager.Calls);
			PlayLevel3();
			// Scene events carry the level and whether it is the first visit, here level3_first.
			Assert.Contains("EventBegin(enterScene,level3_first)", Umeng.Analytics.Calls);
			Assert.Contains("EventEnd(exitScene,level3_first)", Umeng.Analytics.Calls);
			Umeng.Analytics.Calls.Clear();
			// The engine also reports "not paused" at launch.
			Engine.ApplicationPause(false);
			Engine.ApplicationPause(true);
			Engine.ApplicationPause(false);
			// With the list cleared, the three calls show up as resume, pause, resume in that
			// order.
			Assert.Equal(new[] { "onResume(,default)", "onPause()", "onResume(,default)" }, Umeng.Analytics.Calls);
			Restart(prefs);
			World.MainMenu();
			Assert.DoesNotContain("Event(channel,default)", Umeng.Analytics.Calls);
		}
		finally { File.Delete(prefs); }
	}

	[Fact]
	public void CountlyHearsEventsOnlyOnAndroid()
	{
		Engine.Platform = RuntimePlatform.WindowsPlayer;
		// On WindowsPlayer the event goes only to Umeng, with empty as its value, and Countly gets
		// nothing.
		EgoCountly.SendEvent(EgoCountly.Diary_Event);
		Assert.Equal(new[] { "Event(riji,empty)" }, Umeng.Analytics.Calls);
		Assert.Empty(CountlyManager.Calls);
	}

	[Fact]
	public void NoAdIsShownAndTheBackKeyStillWorks()
	{
		World.MainMenu();
		bool finished = false;
		// No ad is shown and the finished callback never runs, yet Escape still reaches the device
		// and opens the quit alert.
		Ego.ShowAd(() => finished = true);
		Assert.False(finished);
		Assert.False(Ego.IsAdShowing());
		Engine.KeyDown(KeyCode.Escape);
		Engine.Frame();
		Assert.Contains("ExitGame()", AndroidDevice.Calls);
		Assert.True(GameObject.Find("AlertWindow").activeSelf);
	}
}
