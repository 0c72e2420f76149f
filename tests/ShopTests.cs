/*
 * Checks the shop, tape balance, hint window, restore and achievements through the UI. Helpers
 * find objects by name, send them the messages their buttons would send, and read UILabel text,
 * where localised strings appear as the key plus " (English)" and any arguments. Store requests
 * are recorded in AndroidDevice.Calls. BuyPaid sends the BuySuccess answer itself after the test
 * has set Engine.Platform to WindowsPlayer. Type runs a line through the console host, so typed
 * commands go through the same parsing as real input.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

// Tapes, hint window, shop and billing, restore, achievements.
public class ShopTests : GameTest
{
	/// <summary>
	/// The enum value is used as the list index, so WindowState order must match windowList order.
	/// </summary>
	static GameObject Window(WindowState w) { return MainControl.current.GetComponent<MainControl>().windowList[(int)w]; }

	static GameObject Obj(GameObject root, string name)
	{
		// Passing true includes inactive children, so objects on hidden pages are found; First
		// throws if no name matches.
		return root.GetComponentsInChildren<Transform>(true).First(t => t.name == name).gameObject;
	}

	/// <summary>
	/// GameObject.Find returns only active objects, so an inactive object counts as not shown, the
	/// same as a missing one.
	/// </summary>
	static bool Shown(string name) { return GameObject.Find(name) != null; }

	static string Text(string name) { return GameObject.Find(name).GetComponent<UILabel>().text; }

	static void Send(string name, string method) { GameObject.Find(name).SendMessage(method); }

	// A line typed into the console host.
	static void Type(string line) { Program.Run(line.Split(' ')); }

	static Texture AnswerImage() { return GameObject.Find("AnswerImage").GetComponent<UITexture>().mainTexture; }

	// Buys a shop item; the test plays the paid answer as the Android side would. On a platform
	// without the Java side (set by the caller) nothing else answers the purchase.
	static void BuyPaid(string itemId)
	{
		GUIControl.OpenWindow(WindowState.Shop);
		Send("ShopItem" + itemId, "BuyBtnHandle");
		// RequireReceiver makes the call throw if nothing on that object handles BuySuccess.
		GameObject.Find("AndroidPayObject").SendMessage("BuySuccess", itemId, SendMessageOptions.RequireReceiver);
	}

	[Fact]
	public void UnpaidPurchaseShowsFailureAndItemsShowShopConfig()
	{
		World.MainMenu();
		GUIControl.OpenWindow(WindowState.Shop);
		Engine.Frame();
		// Item 1: 1 tape for 2, no discount; item 3: 10 tapes for 16 instead of 20, tagged.
		Assert.Equal("x1", Text("Count1"));
		Assert.Equal("PriceDesc (English) 2", Text("Price1"));
		Assert.False(Shown("OldPrice1") || Shown("DiscountTag1") || Shown("Discount1") || Shown("Tag1"));
		Assert.Equal("x10", Text("Count3"));
		Assert.Equal("DiscountPriceDesc (English) 16", Text("Price3"));
		Assert.Equal("OldPriceDesc (English) 20", Text("OldPrice3"));
		Assert.Equal("DiscountDesc (English) 8", Text("Discount3"));
		Assert.Equal("ShopHotTag (English)", Text("TagText3"));

		Send("ShopItem3", "BuyBtnHandle");
		// The purchase request is recorded with item 3, price 16 and the localised tape name, but
		// with no answer from the store it fails.
		Assert.Contains("BuyProduct(3,1,16,Tape (English)X10,Tape (English)X10)", AndroidDevice.Calls);
		Assert.Equal("BuyFail (English)(3)", Text("BuyFailText"));
		Assert.False(Shown("BuySuccess"));
		Assert.Equal(0, UserData.TotalTapeCount);
		Engine.Advance(1f);
		// One second after the failure the state panel is gone.
		Assert.False(Shown("ShopStatePanel"));
	}

	[Fact]
	public void PaidAnswerAddsTapesStoredEncodedAndUseTapeSpends()
	{
		Engine.Platform = RuntimePlatform.WindowsPlayer;
		World.MainMenu();
		BuyPaid("2");
		Assert.Equal(5, UserData.TotalTapeCount);
		Assert.Equal("BuyComplete (English)", Text("BuySuccessText"));
		Assert.False(Shown("BuyFailure"));
		// The stored string is neither empty nor "5", so the count is not saved as plain digits,
		// yet it still reads back as 5.
		string stored = PlayerPrefs.GetString("TapeCount", "");
		Assert.NotEqual("", stored);
		Assert.NotEqual("5", stored);
		UserData.DeleteAccountInfo(); // drops the cache: the count is read back from storage
		Assert.Equal(5, UserData.TotalTapeCount);
		Assert.True(UserData.UseTape(3));
		// With 2 tapes left after spending 3, a second spend of 3 fails and changes nothing.
		Assert.False(UserData.UseTape(3));
		Assert.Equal(2, UserData.TotalTapeCount);
	}

	[Fact]
	public void PropHintAnswersArePaidRememberedAndTooFewTapesOpenTheShop()
	{
		Engine.Platform = RuntimePlatform.WindowsPlayer;
		World.MainMenu();
		UserData.AddProp(PropId.PROP_KNIFE);
		UserData.AddProp(PropId.PROP_SCISSORS);
		BuyPaid("2");
		GUIControl.ChangeSceneUI(SceneState.Game);
		Send("PropHintBtn", "ShowPropHintWindow");
		Engine.Frame();
		GameObject w = Window(WindowState.TVHintWindow);
		Assert.False(Window(WindowState.Shop).activeSelf);
		Assert.Equal("x5", Text("TapeCount"));
		// 34 hint icons, six per page; only held props are enabled (and sorted first).
		Assert.Equal(6, GameObject.Find("HintPages").transform.childCount);
		Assert.True(Obj(w, "000_1002").GetComponent<UIButton>().isEnabled);
		Assert.False(Obj(w, "1004").GetComponent<UIButton>().isEnabled);
		Send("PropList", "MoveRight");
		Assert.Equal("lightPoint", Obj(w, "2").GetComponent<UISprite>().spriteName);
		Assert.True(GameObject.Find("HintLeftBtn").GetComponent<UIButton>().isEnabled);

		Obj(w, "000_1002").SendMessage("ClickItem");
		Assert.Equal("simpleAnswerCostAlert (English) 2", Text("SimpleCost"));
		Assert.True(Shown("SimplePayBtn") && Shown("HintBackBtn"));
		// With 5 tapes, the simple answer costs 2, leaving 3, and the full answer then costs the
		// remaining 3, leaving 0.
		Send("TVHintWindow", "BuySimpleAnswer");
		Assert.Equal("prop_Hint2 (English)", Text("AnswerText"));
		Assert.Equal("x3", Text("TapeCount"));
		Send("TVHintWindow", "BuyFullAnswer");
		Assert.True(Shown("FullAnswer"));
		Assert.NotNull(AnswerImage());
		Assert.Equal(0, UserData.TotalTapeCount);

		// Bought answers are free afterwards.
		Send("TVHintWindow", "ClickBackBtn");
		Obj(w, "000_1002").SendMessage("ClickItem");
		Assert.True(Shown("SimpleFreeBtn") && Shown("FullFreeBtn"));
		Assert.False(Shown("SimplePayBtn") || Shown("FullPayBtn"));
		Send("TVHintWindow", "ShowSimpleAnswer");
		Assert.True(Shown("SimpleAnswer"));

		Send("TVHintWindow", "ClickBackBtn");
		Obj(w, "000_1003").SendMessage("ClickItem");
		// With 0 tapes, asking for another simple answer opens the shop and records no purchase.
		Send("TVHintWindow", "BuySimpleAnswer");
		Assert.True(Shown("ShopWindow"));
		Assert.False(UserData.HasBoughtProduct("simple-1003"));
	}

	[Fact]
	public void GameHintShowsThePuzzleHintAndKeysAnswersByLevel()
	{
		Engine.Platform = RuntimePlatform.WindowsPlayer;
		World.MainMenu();
		Engine.Build(() =>
		{
			BaseMiniGame game = World.Add<BaseMiniGame>("Game6_1");
			game.gameId = GameId.GAME6_1;
			game.gameHintText = DialogId.prop_Hint9990;
		});
		BuyPaid("2");
		GUIControl.ChangeSceneUI(SceneState.Game);
		Send("GameHintBtn", "ShowGameHintWindow");
		Engine.Frame();
		Assert.False(Shown("PropList") || Shown("HintBackBtn"));
		Send("TVHintWindow", "BuySimpleAnswer");
		Assert.Equal("prop_Hint9990 (English)", Text("AnswerText"));
		// Game hints are keyed by the current level ("simple-" plus the level), while prop hints
		// are keyed by prop id, as in "simple-1003".
		Assert.True(UserData.HasBoughtProduct("simple-" + UserData.CurrentLevel));
		Assert.False(UserData.HasBoughtProduct("full-" + UserData.CurrentLevel));
		Send("TVHintWindow", "BuyFullAnswer");
		Assert.NotNull(AnswerImage());
	}

	[Fact]
	public void TypedCommandsAndMessagesBuyNoAnswerWithoutTapes()
	{
		World.MainMenu();
		Type("send Main NewGame");
		Type("send StartBtn NewGame");
		Type("wait 4");
		UserData.AddProp(PropId.PROP_SILVER);
		Type("send PropHintBtn ShowPropHintWindow");
		Type("send 000_1007 ClickItem");
		Assert.True(Shown("HintAlert"));
		// Only touch messages and public handlers: no private method, no argument turned into another type.
		foreach (string line in new[] { "send TVHintWindow SetBounght", "send TVHintWindow SetBounght true",
			"send TVHintWindow ShowStep 2", "send TVHintWindow ShowHint 1007" })
			Assert.ThrowsAny<System.Exception>(() => Type(line));
		GameObject w = GameObject.Find("TVHintWindow");
		// The same messages sent directly raise nothing and, as the next check shows, buy nothing.
		w.SendMessage("SetBounght");
		w.SendMessage("SetBounght", "true", SendMessageOptions.DontRequireReceiver);
		w.SendMessage("ShowStep", "2", SendMessageOptions.DontRequireReceiver);
		Assert.False(UserData.HasBoughtProduct("simple-1007") || UserData.HasBoughtProduct("full-1007"));
		Assert.True(Shown("HintAlert"));
		// With no tapes, the typed buy opens the shop instead of spending.
		Type("send TVHintWindow BuySimpleAnswer");
		Assert.True(Shown("ShopWindow"));
		Assert.Equal(0, UserData.TotalTapeCount);
	}

	[Fact]
	public void RestoreAgainstTheUnpaidStoreRestoresNothing()
	{
		World.MainMenu();
		Send("RestoreBtn", "Restore");
		Assert.Contains("IsIAPSupported()", AndroidDevice.Calls);
		Assert.Contains("RestoreProduct()", AndroidDevice.Calls);
		// None of the shop items 1 to 4 is marked bought after the restore.
		Assert.DoesNotContain(new[] { "1", "2", "3", "4" }, UserData.HasBoughtProduct);
	}

	[Fact]
	public void AchievementsCapCompleteOnceAndQueueNotices()
	{
		World.MainMenu();
		List<AchievementId> done = new List<AchievementId>();
		AchievementManager.On_AchievementCompleteHandle += done.Add;
		AchievementManager m = AchievementManager.GetInstance();
		m.ReportProgress(AchievementId.engineer, 60, false);
		// Passing true adds to the progress: 60 + 30 = 90.
		m.ReportProgress(AchievementId.engineer, 30, true);
		Assert.Equal(90f, m.GetAchieveProgress(AchievementId.engineer));
		m.ReportProgress(AchievementId.bestSailor, 100, false);
		m.ReportProgress(AchievementId.engineer, 30, true);
		// Further additions stop at 100, and engineer is reported complete only once even though
		// two reports pass the cap.
		m.ReportProgress(AchievementId.engineer, 10, true);
		Assert.Equal(new[] { AchievementId.bestSailor, AchievementId.engineer }, done);
		Assert.Equal(100f, m.GetAchieveProgress(AchievementId.engineer));

		// One notice at a time, each closing after 3 s.
		Assert.Equal("achievement_Title_4 (English)", Text("AchieveTitle"));
		Engine.Advance(3.1f);
		// The second queued notice appears only after the first closes.
		Assert.Equal("achievement_Title_6 (English)", Text("AchieveTitle"));
		Engine.Advance(3.1f);
		Assert.False(Shown("AchieveNotice"));

		m.Clean();
		// Clean returns progress to 0 and clears completion flags.
		Assert.Equal(0f, m.GetAchieveProgress(AchievementId.engineer));
		Assert.False(m.IsFinish(AchievementId.bestSailor));
	}
}
