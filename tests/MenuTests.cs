/*
 * Drives the main menu and its windows the way a player would. Each test brings up the menu,
 * either through the registered scenes or World.Menu's builder, then sends the handler messages
 * that buttons send and advances engine frames or time. It then checks which objects exist and
 * what the labels, PlayerPrefs and UserData report. Send pairs each message with one frame, and
 * Saved seeds the two prefs that mark an earlier run. Labels are compared in the "key (Language)"
 * form the texts take here.
 */
using System;
using System.Reflection;
using UnityEngine;
using Xunit;

// Start, menus, windows, options, language, texts, map/about/achievements, expiry checks.
// The menu comes from the host's own scene builders (Scenes.Register).
public class MenuTests : GameTest
{
	/// <summary>
	/// Tests use a null result to check that a window, scene or level is gone.
	/// </summary>
	static GameObject Find(string name) { return GameObject.Find(name); }

	// What NGUI does for a button: SendMessage of its handler name, then a frame.
	static void Send(string name, string method)
	{
		Find(name).SendMessage(method);
		// The frame lets changes that a handler leaves for the next update show before the test
		// asserts.
		Engine.Frame();
	}

	/// <summary>
	/// Throws if the object is missing or has no UILabel, which fails the test at the call.
	/// </summary>
	static string Text(string name) { return Find(name).GetComponent<UILabel>().text; }

	// What an earlier run left saved.
	static void Saved(string level)
	{
		// HasData "1" is what enables Continue, and CurrentLevel is read back through
		// UserData.CurrentLevel.
		PlayerPrefs.SetString("HasData", "1");
		PlayerPrefs.SetString("CurrentLevel", level);
	}

	[Theory]
	[InlineData(false)]
	[InlineData(true)]
	public void StartShowsMainMenu_ContinueOnlyWithData(bool hasData)
	{
		// Data is saved before the scenes are registered and scene 0 is loaded, so the menu sees
		// it from its first frame.
		if (hasData) Saved("3");
		Scenes.Register();
		Application.LoadLevel(0);
		Engine.Frame();
		Assert.NotNull(Find("Logo"));
		// The logo shows on the first frame and is gone after 4 seconds of engine time, when the
		// main scene is current.
		Engine.Advance(4f);
		Assert.Null(Find("Logo"));
		Assert.Equal(SceneState.Main, GUIControl.currentScene);
		Assert.Equal("title (English)", Text("Title"));
		// Continue is enabled only when an earlier run left data.
		Assert.Equal(hasData, Find("ContinueBtn").GetComponent<UIButton>().isEnabled);
		Assert.Null(Find("Game"));
	}

	[Theory]
	[InlineData(false, "StartBtn")]
	[InlineData(true, "NewGameConfirmBtn")]
	public void NewGame_DeletesGameData_LoadsLevel0(bool hasData, string startButton)
	{
		// With saved data, New Game first asks for confirmation (NewGameAlert). Without it, New
		// Game goes straight to the instructions, and the matching start button is pressed next.
		if (hasData)
		{
			Saved("5");
			PlayerPrefs.SetString("GAME2_1", "1");
			PlayerPrefs.SetString("CurrentLanguage", "1002");
		}
		World.MainMenu();
		Send("Main", "NewGame");
		Assert.NotNull(Find(hasData ? "NewGameAlert" : "Instrution"));
		Send(startButton, "NewGame");
		Assert.NotNull(Find("Start"));
		// At 2.5 s the data is already wiped to level "0", and by 4 s the level object and Game
		// exist.
		Engine.Advance(2.5f);
		// The game data is deleted, the level is not loaded yet.
		Assert.Equal("0", UserData.CurrentLevel);
		Engine.Advance(1.5f);
		Assert.NotNull(Find("LevelObject"));
		Assert.NotNull(Find("Game"));
		Assert.Null(Find("NewGameAlert"));
		Assert.Equal("0", UserData.CurrentLevel);
		Assert.True(UserData.HasData);
		Assert.False(UserData.GameIsUnLock(GameId.GAME2_1));
		// The language saved above survives the wipe as German; with nothing saved, English stays.
		Assert.Equal(hasData ? LanguageId.German : LanguageId.English, UserData.CurrentLanguage);
	}

	[Theory]
	[InlineData(false, "4")]
	[InlineData(true, "7")]
	public void Continue_ThenGotoLevelJumpsByUnlock(bool unlock, string expected)
	{
		// Continue loads the saved level 3 at once, with no fade to wait for.
		Saved("3");
		World.MainMenu();
		Send("ContinueBtn", "ContinueGame");
		Assert.NotNull(Find("LevelObject"));
		Assert.Equal(SceneState.Game, GUIControl.currentScene);
		Assert.Equal("3", UserData.CurrentLevel);

		GotoLevel door = null;
		// The door hangs under LevelObject, so it goes away with the level, and its gameId ties it
		// to GAME2_1.
		Engine.Build(() =>
		{
			door = World.Add<GotoLevel>("Door", Find("LevelObject").transform);
			door.level = "4";
			door.unlockLevel = "7";
			door.gameId = GameId.GAME2_1;
		});
		Engine.Frame();
		// Unlocking GAME2_1 before TurnOn sends the door to unlockLevel 7 instead of level 4; a
		// second later the door object is gone.
		if (unlock) UserData.UnlockGame(GameId.GAME2_1);
		door.TurnOn();
		Engine.Advance(1f);
		Assert.Equal(expected, UserData.CurrentLevel);
		Assert.Null(GameObject.Find("Door"));
	}

	[Fact]
	public void Escape_WindowThenSceneThenGameThenExit()
	{
		// Escape closes the topmost thing in turn. It closes the options window, then the About
		// scene. From the game it asks to go back to the menu, and at the menu it asks to quit.
		Saved("2");
		World.MainMenu();
		Send("OptionBtn", "Show");
		Engine.KeyDown(KeyCode.Escape);
		Engine.Frame();
		Assert.Null(Find("OptionWindow"));
		Assert.NotNull(Find("Main"));

		Send("AboutBtn", "OnClick");
		Engine.KeyDown(KeyCode.Escape);
		Engine.Frame();
		Assert.Null(Find("About"));
		Assert.NotNull(Find("Main"));

		Send("ContinueBtn", "ContinueGame");
		Engine.KeyDown(KeyCode.Escape);
		Engine.Frame();
		Assert.Equal("backToMenuDesc (English)", Text("AlertDesc"));
		Send("AlertWindow", "ConfirmHandle");
		Assert.Null(Find("LevelObject"));
		Assert.NotNull(Find("Main"));

		Engine.KeyDown(KeyCode.Escape);
		Engine.Frame();
		// At the main menu, Escape also reaches the Android device as ExitGame() before the quit
		// alert is shown; confirming sets QuitRequested.
		Assert.Contains("ExitGame()", AndroidDevice.Calls);
		Assert.Equal("quitGameDesc (English)", Text("AlertDesc"));
		Send("AlertWindow", "ConfirmHandle");
		Assert.True(Engine.QuitRequested);
	}

	[Fact]
	public void Windows_ArgumentsCallbacksAndEvents()
	{
		World.MainMenu();
		GameObject hud = null;
		Engine.Build(() =>
		{
			// ActiveByWindows hides its targets while one of its activeWindows is open and shows
			// them again once it closes.
			ActiveByWindows by = World.Add<ActiveByWindows>("ByWindows");
			hud = World.Go("Hud", by.transform);
			by.activeWindows = new[] { WindowState.AlertWindow };
			by.targets = new[] { hud };
			// The alert fades: its EgoScreen plays a UIPlayTween (the host's alert has none).
			GameObject alert = Ego.MainControl.windowList[(int)WindowState.AlertWindow];
			// With this tween the alert's close takes time. The window is still found right after
			// the cancel and is gone only after another 1.1 s.
			alert.AddComponent<TweenAlpha>().enabled = false;
			alert.GetComponent<AlertWindow>().playTween = alert.AddComponent<UIPlayTween>();
		});
		int confirmed = 0, cancelled = 0;
		// Only the cancel callback runs on CancleHandle, giving the counts (0, 1).
		AlertWindow.Show(DialogId.newGameAlert, () => confirmed++, () => cancelled++);
		Engine.Advance(1.1f);
		Assert.False(hud.activeSelf);
		Assert.Equal(WindowState.AlertWindow, GUIControl.currentWindow);
		Assert.Equal("newGameAlert (English)", Text("AlertDesc"));
		Send("AlertWindow", "CancleHandle");
		Assert.Equal((0, 1), (confirmed, cancelled));
		Assert.True(hud.activeSelf);
		Assert.NotNull(Find("AlertWindow")); // fading out
		Engine.Advance(1.1f);
		Assert.Null(Find("AlertWindow"));
		Assert.Equal(WindowState.None, GUIControl.currentWindow);

		// The hint window's mode argument: 1 prop hints, 2 the game hint.
		foreach (int mode in new[] { 1, 2 })
		{
			// The third argument picks the content: mode 1 shows PropList and mode 2 shows
			// HintAlert. CloseAllWindow removes the window after a frame.
			GUIControl.OpenWindow(WindowState.TVHintWindow, true, mode);
			Engine.Frame();
			Assert.Equal(mode == 1, Find("PropList") != null);
			Assert.Equal(mode == 2, Find("HintAlert") != null);
			GUIControl.CloseAllWindow();
			Engine.Frame();
			Assert.Null(Find("TVHintWindow"));
		}
	}

	[Fact]
	public void MusicSliderSaved_PauseQuietsAndResumeRestores()
	{
		World.MainMenu();
		Send("OptionBtn", "Show");
		UISlider slider = Find("MusicSlider").GetComponent<UISlider>();
		Assert.Equal(1f, slider.value);
		// Moving the slider saves the value under Music at once, with no save call.
		slider.value = 0.8f;
		Assert.Equal(0.8f, PlayerPrefs.GetFloat("Music", 1f));
		// Pausing stops time and sets the music volume to 0.5. Resuming restores time scale 1 and
		// the slider's 0.8, not a fixed full volume.
		Ego.PauseGame();
		Assert.Equal((0f, 0.5f), (Time.timeScale, EgoTool.musicVolume));
		Ego.ResumeGame();
		Assert.Equal((1f, 0.8f), (Time.timeScale, EgoTool.musicVolume));
	}

	[Fact]
	public void LanguageToggle_ChangesEveryLabel_AndIsSaved()
	{
		World.MainMenu();
		Send("OptionBtn", "Show");
		Assert.True(Find("LangEnglish").GetComponent<UIToggle>().value);
		// The click switches the language, unticks English, saves the choice and relabels labels
		// already shown. The instructions opened afterwards are in German too.
		Send("LangGerman", "OnClick");
		Assert.Equal(LanguageId.German, UserData.CurrentLanguage);
		Assert.False(Find("LangEnglish").GetComponent<UIToggle>().value);
		Assert.Equal("1002", PlayerPrefs.GetString("CurrentLanguage", ""));
		Assert.Equal("musicTitle (German)", Text("MusicTitle"));
		Assert.Equal("newGame (German)", Text("NewGameBtn"));
		Send("Main", "NewGame"); // a label shown later
		Assert.Equal("guide_1 (German)", Text("Guide"));
	}

	[Theory]
	[InlineData(SystemLanguage.ChineseTraditional, "Taiwan")]
	[InlineData(SystemLanguage.Russian, "English")]
	public void FirstStart_PicksSystemLanguage(SystemLanguage system, string shown)
	{
		// With no saved language the system language decides: traditional Chinese gives the Taiwan
		// texts and Russian gives English.
		Engine.SystemLanguage = system;
		World.MainMenu();
		Assert.Equal("title (" + shown + ")", Text("Title"));
	}

	[Fact]
	public void DialogBubble_SizedAndSided_ClosedOnlyByItsId()
	{
		World.MainMenu();
		// LEFT_BOTTOM mirrors the mark (x scale -1), and the bubble is sized 10 wider than its
		// text.
		Ego.ShowDialog(DialogId.manTalk2, new DialogParam { position = new Vector3(1, 2, 0), direction = DialogUI.Direction.LEFT_BOTTOM });
		Engine.Frame();
		UILabel text = Find("DialogText").GetComponent<UILabel>();
		Assert.Equal("manTalk2 (English)", text.text);
		Assert.Equal(text.width + 10, Find("DialogBubble").GetComponent<UISprite>().width);
		Assert.Equal(-1f, Find("DialogMark").transform.localScale.x);
		Assert.Equal(new Vector3(1, 2, 0), Find("DialogUI").transform.position);
		// Closing a different id leaves the bubble up; only its own id, manTalk2, removes it after
		// a frame.
		Ego.CloseDialog(DialogId.manTalk1);
		Assert.NotNull(Find("DialogUI"));
		Ego.CloseDialog(DialogId.manTalk2);
		Engine.Frame();
		Assert.Null(Find("DialogUI"));
		// Localize fills [#1#] and [#2#] with the arguments in order, so 3 and 5 give "3 of 5".
		Assert.Equal("3 of 5", Ego.Localize("[#1#] of [#2#]", 3, 5));
	}

	[Fact]
	public void MapMarksLevel_AboutInfo_AchievementList()
	{
		// Level 12 is where the map marker is expected at the end.
		Saved("12");
		World.MainMenu();
		Send("AboutBtn", "OnClick");
		Assert.Null(Find("InfoUI"));
		// InfoUI appears only when About gets ShowInfoUI, not with the About scene itself.
		Send("About", "ShowInfoUI");
		Assert.NotNull(Find("InfoUI"));
		Engine.KeyDown(KeyCode.Escape);
		Engine.Frame();

		Texture[] eyes = { new Texture2D(8, 8), new Texture2D(16, 16) }; // the art the host leaves blank
		// Hidden items take their eye texture from the prefab's eyeTexs: item 12 gets the first
		// and item 13 the second.
		Ego.MainControl.transform.FindChild("Prefabs").FindChild("AchievementItem").GetComponent<AchievementItem>().eyeTexs = eyes;
		AchievementManager.GetInstance().ReportProgress(AchievementId.lionCode, 100, false);
		Send("AchievementBtn", "OnClick");
		Transform grid = Find("AchievementGrid").transform;
		// The grid holds 14 items, and item 12 shows the hidden title.
		Assert.Equal(14, grid.childCount);
		Assert.Equal("achievement_Title_1 (English)", grid.FindChild("item-1").FindChild("Title").GetComponent<UILabel>().text);
		Assert.Equal("achievement_title_Hidden (English)", grid.FindChild("item-12").FindChild("Title").GetComponent<UILabel>().text);
		Assert.Equal(eyes[0], grid.FindChild("item-12").GetComponent<AchievementItem>().eyeTex.mainTexture);
		Assert.Equal(eyes[1], grid.FindChild("item-13").GetComponent<AchievementItem>().eyeTex.mainTexture);
		Engine.KeyDown(KeyCode.Escape);
		Engine.Frame();

		Send("ContinueBtn", "ContinueGame");
		Send("MapBtn", "Show");
		// The marker sits on the map point named after the current level, 12.
		Assert.Equal(Find("MapPoints").transform.FindChild("12").position, Find("MapMarker").transform.position);
	}

	[Theory]
	[InlineData(typeof(CheckAppValid), "isTimeLimit", false, 40, " This APP is Invalid!")]
	[InlineData(typeof(CopyrightProtection), "protectionMode", false, 40, "Beta版本已过期~")]
	[InlineData(typeof(CopyrightProtection), "protectionMode", true, 1, "Beta版本已过期~")]
	[InlineData(typeof(CheckAppValid), "isTimeLimit", false, 1, null)]
	[InlineData(typeof(CopyrightProtection), "protectionMode", false, 1, null)]
	public void ExpiredBetaHidesUIRoot_ValidRunStarts(Type check, string mode, bool forceExpire, int daysOld, string notice)
	{
		World.MainMenu();
		Engine.Build(() =>
		{
			GameObject go = World.Go("Check");
			// Only one of the two checkers is added. Its mode, its optional forceExpire and its
			// private buildTime are set by reflection before its first frame.
			Component c = check == typeof(CheckAppValid) ? go.AddComponent<CheckAppValid>() : (Component)go.AddComponent<CopyrightProtection>();
			check.GetField(mode).SetValue(c, true);
			if (forceExpire) check.GetField("forceExpire").SetValue(c, true);
			// buildTime is a local time string daysOld days back. At 40 days both modes expire; at
			// 1 day the run goes on unless forceExpire is set.
			check.GetField("buildTime", BindingFlags.NonPublic | BindingFlags.Instance)
				.SetValue(c, DateTime.Now.AddDays(-daysOld).ToString("yyyy-MM-dd HH:mm:ss"));
		});
		Engine.Frame();
		// An expired build leaves no UI Root to find and draws its notice as a GUI label. A valid
		// one keeps the menu working.
		Assert.Equal(notice == null, Find("UI Root") != null);
		Assert.Equal(notice != null, Engine.GuiLabels.Contains(notice ?? ""));
		if (notice != null) return;
		Send("Main", "NewGame");
		Assert.NotNull(Find("Instrution"));
	}
}
