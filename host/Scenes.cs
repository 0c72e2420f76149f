// The two scenes the Unity editor would hold, built in code with the game's own classes. Fields are set
// inside Engine.Build, before Awake, as a loaded scene has them. Levels ("Level<id>") are not registered:
// the engine gives them an empty scene whose only object is "LevelObject".
using UnityEngine;

/// <summary>
/// Builders for the two registered scenes: each helper creates objects through Obj, wires the game
/// components' fields, and returns what its caller stores in MainControl or Logo.
/// </summary>
public static class Scenes
{
	/// <summary>
	/// Must run before Application.LoadLevel(0), as Program.Main does; build indices 0 and 1 are
	/// tied to their builder delegates here.
	/// </summary>
	public static void Register()
	{
		Engine.RegisterScene(0, "Logo", BuildLogo);
		Engine.RegisterScene(1, "Main", BuildMain);
	}

	// Scene 0: the logo fades in, and Logo loads scene 1 after 2 + 1.5 seconds (on a PlayStation the save load may first).
	static void BuildLogo()
	{
		// The logo scene's fade overlay sits at the scene's root, unlike the main scene's, which
		// hangs under UI Root.
		CameraFade fade = Fade(null);
		GameObject go = Obj("Logo", null);
		Logo logo = go.AddComponent<Logo>();
		logo.cameraFade = fade;
		// All three platform logos are built active as children of Logo on every platform; none is
		// hidden here.
		logo.wiiuLogo = Obj("WiiULogo", go.transform);
		logo.androidLogo = Obj("AndroidLogo", go.transform);
		logo.iosLogo = Obj("IOSLogo", go.transform);
		// A PlayStation build's first scene also holds the save loader (elsewhere it would load scene 1 at once).
		RuntimePlatform[] sony = { RuntimePlatform.PS4, RuntimePlatform.PSP2, RuntimePlatform.PSM, RuntimePlatform.PS3 };
		// Array.IndexOf returns -1 for any platform outside the four, so only those builds get
		// SonyPrefsObject, as a separate root object rather than a child of Logo.
		if (System.Array.IndexOf(sony, Application.platform) >= 0)
			Obj("SonyPrefsObject", null).AddComponent<SonyPrefsObject>();
	}

	// Scene 1: the UI Root with MainControl, its scene roots (by SceneState) and windows (by WindowState).
	static void BuildMain()
	{
		// MainControl and UIRoot share the root object, so every screen and window built below
		// belongs to one hierarchy under it.
		GameObject rootGo = Obj("UI Root", null);
		Transform root = rootGo.transform;
		MainControl main = rootGo.AddComponent<MainControl>();
		rootGo.AddComponent<UIRoot>();

		// The only camera in the scene; it carries UICamera and is the single entry of
		// mainCameras.
		GameObject camGo = Obj("Camera", root);
		Camera cam = camGo.AddComponent<Camera>();
		camGo.AddComponent<UICamera>();
		main.mainCameras = new Camera[] { cam };
		// A second CameraFade, this one under UI Root; the logo scene builds its own.
		main.cameraFade = Fade(root);
		main.dialogUI = Dialog(root);
		// The name must stay AndroidPayObject: Program.Run refuses send commands addressed to that
		// exact name.
		Obj("AndroidPayObject", root).AddComponent<AndroidPayObject>();
		Obj("EgoCountly", root).AddComponent<EgoCountly>();
		Board(root);
		// UmengManager, TBInputManager and CheckAppValid get no parent, so they are separate scene
		// roots and Show lists them apart from UI Root.
		Obj("UmengManager", null).AddComponent<UmengManager>();
		Obj("TBInputManager", null).AddComponent<TBInputManager>();
		Obj("ICloudControl", root).AddComponent<ICloudControl>();
		Obj("CheckAppValid", null).AddComponent<CheckAppValid>();

		// Templates that the screens clone (prefabs in Unity); their holder stays inactive.
		Transform prefabs = Obj("Prefabs", root, false).transform;

		// Positions follow the SceneState values: the null in slot 5 keeps Achievement at index 6,
		// so entries can only be reordered together with that enum.
		main.totalScene = new GameObject[] {
			MainScene(root), GameScene(root, main), About(root), Start(root), Instrution(root),
			null /* Option: the options are a window */, Achievements(root, prefabs) };
		// Nine slots in WindowState order; GameAnswer and Hint at 3 and 4 stay null, while
		// TVHintWindow and ShopWindow sit at 7 and 8.
		main.windowList = new GameObject[] {
			NewGameAlert(root), Options(root), Map(root), null /* GameAnswer */, null /* Hint */,
			Trail(root), Alert(root), TVHint(root, prefabs), Shop(root) };
	}

	/// <summary>
	/// The main menu root is built inactive, like every other screen and window root in this scene.
	/// </summary>
	static GameObject MainScene(Transform root)
	{
		GameObject go = Obj("Main", root, false);
		MainUI ui = go.AddComponent<MainUI>();
		Text("Title", go.transform, DialogId.isoland);
		// NewGameBtn gets no handler component of its own; only its UIButton and its localised
		// caption are set up here.
		Button("NewGameBtn", go.transform, DialogId.newGame);
		ui.continueBtn = Button("ContinueBtn", go.transform, DialogId.continueGame);
		// The continue button is both MainUI's continueBtn and a SimpleButton, so send can reach
		// SimpleButton's public handlers on it.
		ui.continueBtn.gameObject.AddComponent<SimpleButton>();
		// Button returns the UIButton, so the chain adds WindowControll to that same object and
		// sets its window field to Option.
		Button("OptionBtn", go.transform, DialogId.option).gameObject.AddComponent<WindowControll>().window = WindowState.Option;
		Button("AboutBtn", go.transform, DialogId.credit).gameObject.AddComponent<SceneControll>().scene = SceneState.About;
		Button("AchievementBtn", go.transform, DialogId.achievement).gameObject.AddComponent<SceneControll>().scene = SceneState.Achievement;
		Button("RestoreBtn", go.transform, DialogId.restoreBtn).gameObject.AddComponent<SimpleButton>();
		// Buttonless controllers held by MainUI, one set to WindowState.NewGameAlert and one to
		// SceneState.Instrution; neither has a UIButton or a label.
		ui.newGameCtl = Obj("NewGameCtl", go.transform).AddComponent<WindowControll>();
		ui.newGameCtl.window = WindowState.NewGameAlert;
		ui.instrutionCtl = Obj("InstrutionCtl", go.transform).AddComponent<SceneControll>();
		ui.instrutionCtl.scene = SceneState.Instrution;
		return go;
	}

	static GameObject GameScene(Transform root, MainControl main)
	{
		GameObject go = Obj("Game", root, false);
		// HUD buttons: ShowPropHintWindow, ShowGameHintWindow, BacktoMainScene, Show (the map).
		Button("PropHintBtn", go.transform, "Prop hints").gameObject.AddComponent<SimpleButton>();
		Button("GameHintBtn", go.transform, "Game hint").gameObject.AddComponent<SimpleButton>();
		Button("MenuBtn", go.transform, "Menu").gameObject.AddComponent<SimpleButton>();
		Button("MapBtn", go.transform, "Map").gameObject.AddComponent<WindowControll>().window = WindowState.Map;

		// PropUI's object also holds its texture, tween player, background toggle and background
		// button; widget and texture are the very same UITexture.
		GameObject pGo = Obj("PropUI", go.transform);
		PropUI p = pGo.AddComponent<PropUI>();
		p.texture = pGo.AddComponent<UITexture>();
		p.widget = p.texture;
		p.playTween = pGo.AddComponent<PlayUITweens>();
		p.bgToggle = pGo.AddComponent<UIToggle>();
		// The toggle's onChange calls PropUI.SelectedChange, so a "set PropUI true" or "set PropUI
		// false" command runs it.
		EventDelegate.Add(p.bgToggle.onChange, p.SelectedChange);
		p.bgBtn = pGo.AddComponent<UIButton>();
		p.leftBtn = Button("PropLeftBtn", pGo.transform, "<");
		p.rightBtn = Button("PropRightBtn", pGo.transform, ">");
		GameObject use = Obj("UseItem", pGo.transform);
		// UseItem gets a Collider and DragToUseItem, whose texture is a second UITexture separate
		// from PropUI's.
		use.AddComponent<Collider>();
		p.useItem = use.AddComponent<DragToUseItem>();
		p.useItem.texture = use.AddComponent<UITexture>();
		p.propNameLabel = Text("PropName", pGo.transform, DialogId.none);
		p.propNameTween = p.propNameLabel.gameObject.AddComponent<UIPlayTween>();
		// The name fades in when shown and is switched off after fading out.
		p.propNameTween.ifDisabledOnPlay = AnimationOrTween.EnableCondition.EnableThenPlay;
		p.propNameTween.disableWhenFinished = AnimationOrTween.DisableCondition.DisableAfterReverse;
		// Left disabled so the fade does not start at load; once played it runs from alpha 0 over
		// 0.5 seconds.
		TweenAlpha fade = p.propNameLabel.gameObject.AddComponent<TweenAlpha>();
		fade.from = 0f;
		fade.duration = 0.5f;
		fade.enabled = false;
		// Hands the prop bar to MainControl, which is why GameScene takes main as a parameter.
		main.propUI = p;
		return go;
	}

	/// <summary>
	/// Credits screen: SimpleButton sits on the screen root itself, MoreGameBtn and InfoBtn are
	/// bare objects without UIButton, and InfoUI starts active with an empty label.
	/// </summary>
	static GameObject About(Transform root)
	{
		GameObject go = Obj("About", root, false);
		AboutScene about = go.AddComponent<AboutScene>();
		go.AddComponent<SimpleButton>();
		Text("CreditTitle", go.transform, DialogId.creditTitle);
		Text("CreditName", go.transform, DialogId.creditName);
		about.moreGameBtn = Obj("MoreGameBtn", go.transform);
		about.infoGameBtn = Obj("InfoBtn", go.transform);
		about.infoUI = Obj("InfoUI", go.transform);
		about.infoLabel = Label("InfoLabel", about.infoUI.transform, "");
		return go;
	}

	static GameObject Start(Transform root)
	{
		GameObject go = Obj("Start", root, false);
		Text("StartTitle", go.transform, DialogId.startTitle);
		return go;
	}

	// Shown by New Game without saved data; its button starts the game (SimpleButton.NewGame).
	static GameObject Instrution(Transform root)
	{
		GameObject go = Obj("Instrution", root, false);
		Text("Guide", go.transform, DialogId.guide_1);
		Button("StartBtn", go.transform, DialogId.newGame).gameObject.AddComponent<SimpleButton>();
		return go;
	}

	static GameObject Achievements(Transform root, Transform prefabs)
	{
		// The achievement grid starts empty; its item template lives under the inactive Prefabs
		// holder.
		GameObject go = Obj("Achievement", root, false);
		AchievementUI ui = go.AddComponent<AchievementUI>();
		go.AddComponent<SimpleButton>();
		ui.grid = Obj("AchievementGrid", go.transform).AddComponent<UIGrid>();

		GameObject item = Obj("AchievementItem", prefabs);
		AchievementItem a = item.AddComponent<AchievementItem>();
		a.eyeTex = Obj("Eye", item.transform).AddComponent<UITexture>();
		// eyeTexs holds two null textures, and the title and description labels start empty with
		// DialogId.none.
		a.eyeTexs = new Texture[2];
		a.titleLabel = Text("Title", item.transform, DialogId.none);
		a.descLabel = Text("Desc", item.transform, DialogId.none);
		ui.achieveItemPrefab = item;
		return go;
	}

	// A window without a class: GUIControl shows and hides it with SetActive. Windows close with Escape.
	static GameObject NewGameAlert(Transform root)
	{
		GameObject go = Obj("NewGameAlert", root, false);
		Text("NewGameDesc", go.transform, DialogId.newGameAlert);
		Button("NewGameConfirmBtn", go.transform, DialogId.confirm).gameObject.AddComponent<SimpleButton>();
		return go;
	}

	static GameObject Options(Transform root)
	{
		GameObject go = Obj("OptionWindow", root, false);
		OptionWindow w = go.AddComponent<OptionWindow>();
		Text("MusicTitle", go.transform, DialogId.musicTitle);
		// UISlider derives from UIProgressBar in NGUI, so Program's set command finds this slider,
		// takes a 0..1 value and runs MusicChanged.
		w.musicSlider = Obj("MusicSlider", go.transform).AddComponent<UISlider>();
		EventDelegate.Add(w.musicSlider.onChange, w.MusicChanged);
		Text("AudioTitle", go.transform, DialogId.audioTitle);
		w.audioSlider = Obj("AudioSlider", go.transform).AddComponent<UISlider>();
		// One toggle per LanguageId except None, named "Lang" plus the enum name: an id X gives
		// object "LangX" labelled "X".
		foreach (LanguageId id in System.Enum.GetValues(typeof(LanguageId)))
		{
			if (id == LanguageId.None) continue;
			GameObject lGo = Obj("Lang" + id, go.transform);
			Label(lGo, id.ToString());
			LanguageItem item = lGo.AddComponent<LanguageItem>();
			item.languageId = id;
			item.toggle = lGo.AddComponent<UIToggle>();
			// Group 1 makes the language toggles an NGUI radio group, so switching one on switches
			// the others off; each change runs ToggleChanged.
			item.toggle.group = 1;
			EventDelegate.Add(item.toggle.onChange, item.ToggleChanged);
		}
		return go;
	}

	static GameObject Map(Transform root)
	{
		GameObject go = Obj("MapWindow", root, false);
		MapWindow w = go.AddComponent<MapWindow>();
		w.pointParent = Obj("MapPoints", go.transform).transform;
		// 29 points named "0" to "28", spaced 10 units on x: point 28 sits at local x 280 under
		// MapPoints.
		for (int i = 0; i <= 28; i++)
			Obj(i.ToString(), w.pointParent).transform.localPosition = new Vector3(i * 10, 0, 0);
		w.mapPoint = Obj("MapMarker", go.transform).transform;
		return go;
	}

	static GameObject Trail(Transform root)
	{
		GameObject go = Obj("TrailAlertWindow", root, false);
		TrailAlertWindow w = go.AddComponent<TrailAlertWindow>();
		// TrailMessage is a plain label with empty text, while the OK caption is a localised
		// SceneLabel.
		w.messageLabel = Label("TrailMessage", go.transform, "");
		w.okLabel = Text("TrailOk", go.transform, DialogId.confirm);
		return go;
	}

	static GameObject Alert(Transform root)
	{
		GameObject go = Obj("AlertWindow", root, false);
		AlertWindow w = go.AddComponent<AlertWindow>();
		w.descLabel = Text("AlertDesc", go.transform, DialogId.none);
		// Confirm and cancel are captions only: no UIButton is added to them here.
		Text("AlertConfirm", go.transform, DialogId.confirm);
		Text("AlertCancel", go.transform, DialogId.cancle);
		return go;
	}

	static GameObject TVHint(Transform root, Transform prefabs)
	{
		GameObject go = Obj("TVHintWindow", root, false);
		Transform t = go.transform;
		TVHintWindow w = go.AddComponent<TVHintWindow>();
		w.tapeLabel = Label("TapeCount", t, "");
		w.backBtn = Obj("HintBackBtn", t);

		w.propList = Obj("PropList", t);
		PropHintUI hints = w.propList.AddComponent<PropHintUI>();
		GameObject content = Obj("HintContent", w.propList.transform);
		hints.parentTrans = content.transform;
		hints.grid = content.AddComponent<UIGrid>();
		// Two hints per row, cells 100 units wide; the position tween is added disabled.
		hints.grid.maxPerLine = 2;
		hints.grid.cellWidth = 100;
		hints.tweenPos = content.AddComponent<TweenPosition>();
		hints.tweenPos.enabled = false;
		hints.pointGrid = Obj("HintPages", w.propList.transform).AddComponent<UITable>();
		hints.leftBtn = Obj("HintLeftBtn", w.propList.transform).AddComponent<UIButton>();
		hints.rightBtn = Obj("HintRightBtn", w.propList.transform).AddComponent<UIButton>();
		// Templates under Prefabs: PropHintItem with an empty hintId and two textures, and
		// HintPage, one UISprite per page marker.
		GameObject item = Obj("PropHintItem", prefabs);
		PropHintItem hi = item.AddComponent<PropHintItem>();
		hi.texture = Obj("Icon", item.transform).AddComponent<UITexture>();
		hi.noTexture = Obj("NoIcon", item.transform).AddComponent<UITexture>();
		hi.btn = item.AddComponent<UIButton>();
		hi.hintId = "";
		hints.prefab = item;
		GameObject point = Obj("HintPage", prefabs);
		point.AddComponent<UISprite>();
		hints.pointPrefab = point;

		// The pay and free choices are bare GameObjects without UIButton, whereas HintLeftBtn and
		// HintRightBtn carry one.
		w.alertObj = Obj("HintAlert", t);
		w.simpleCostLabel = Label("SimpleCost", w.alertObj.transform, "");
		w.fullCostLabel = Label("FullCost", w.alertObj.transform, "");
		w.simplePayBtn = Obj("SimplePayBtn", w.alertObj.transform);
		w.simpleFreeBtn = Obj("SimpleFreeBtn", w.alertObj.transform);
		w.fullPayBtn = Obj("FullPayBtn", w.alertObj.transform);
		w.fullFreeBtn = Obj("FullFreeBtn", w.alertObj.transform);
		w.answerObj1 = Obj("SimpleAnswer", t);
		w.answerLabel = Text("AnswerText", w.answerObj1.transform, DialogId.none);
		w.fullCostLabel2 = Label("FullCost2", w.answerObj1.transform, "");
		w.fullPayBtn2 = Obj("FullPayBtn2", w.answerObj1.transform);
		w.fullFreeBtn2 = Obj("FullFreeBtn2", w.answerObj1.transform);
		w.answerObj2 = Obj("FullAnswer", t);
		w.answerTexture = Obj("AnswerImage", w.answerObj2.transform).AddComponent<UITexture>();
		return go;
	}

	static GameObject Shop(Transform root)
	{
		GameObject go = Obj("ShopWindow", root, false);
		ShopWindow w = go.AddComponent<ShopWindow>();
		Text("ShopName", go.transform, DialogId.ShopName);
		w.gridList = Obj("ShopGrid", go.transform).AddComponent<UIGrid>();
		// Four items with ids "1" to "4"; every child name carries the index, for example Price2
		// belongs to item 2, so Program's lookups by name can tell them apart.
		for (int i = 1; i <= 4; i++)
		{
			GameObject iGo = Obj("ShopItem" + i, w.gridList.transform);
			Transform it = iGo.transform;
			ShopItem s = iGo.AddComponent<ShopItem>();
			s.itemId = i.ToString();
			// tapes starts as four null textures.
			s.tapes = new Texture2D[4];
			s.tapeIcon = Obj("Icon" + i, it).AddComponent<UITexture>();
			s.countLabel = Label("Count" + i, it, "");
			s.priceLabel = Text("Price" + i, it, DialogId.none);
			s.oldPriceLabel = Text("OldPrice" + i, it, DialogId.none);
			s.tagObj = Obj("Tag" + i, it);
			s.tagLabel = Text("TagText" + i, s.tagObj.transform, DialogId.none);
			s.line = Obj("Line" + i, it);
			s.discountTag = Obj("DiscountTag" + i, it);
			s.priceOffLabel = Text("Discount" + i, s.discountTag.transform, DialogId.none);
			Text("BuyBtn" + i, it, DialogId.Buy);
			// Item 4 is kept in ShopWindow.item4 as well as in the grid.
			if (i == 4) w.item4 = iGo;
		}

		GameObject sGo = Obj("ShopState", go.transform);
		ShopStateUI st = sGo.AddComponent<ShopStateUI>();
		// The panel both tweens target starts inactive; ShowTween finishing calls PlayShowFinish
		// and CloseTween finishing calls PlayCloseFinish.
		st.target = Obj("ShopStatePanel", sGo.transform, false);
		st.successObj = Obj("BuySuccess", st.target.transform);
		st.successLabel = Text("BuySuccessText", st.successObj.transform, DialogId.none);
		st.failObj = Obj("BuyFailure", st.target.transform);
		st.failLabel = Text("BuyFailText", st.failObj.transform, DialogId.none);
		st.successId = DialogId.BuyComplete;
		st.failId = DialogId.BuyFail;
		st.playShowTween = Obj("ShowTween", sGo.transform).AddComponent<UIPlayTween>();
		st.playShowTween.tweenTarget = st.target;
		EventDelegate.Add(st.playShowTween.onFinished, st.PlayShowFinish);
		st.playCloseTween = Obj("CloseTween", sGo.transform).AddComponent<UIPlayTween>();
		st.playCloseTween.tweenTarget = st.target;
		EventDelegate.Add(st.playCloseTween.onFinished, st.PlayCloseFinish);
		return go;
	}

	static DialogUI Dialog(Transform root)
	{
		// The dialog bubble is built inactive; the returned component becomes
		// MainControl.dialogUI.
		GameObject go = Obj("DialogUI", root, false);
		DialogUI d = go.AddComponent<DialogUI>();
		d.dialogSp = Obj("DialogBubble", go.transform).AddComponent<UISprite>();
		d.markSp = Obj("DialogMark", go.transform).AddComponent<UISprite>();
		d.dialogText = Label("DialogText", go.transform, "");
		return d;
	}

	static void Board(Transform root)
	{
		// AchieveBoard and its notice are built active, holding two empty labels.
		GameObject go = Obj("AchieveBoard", root);
		AchieveBoard b = go.AddComponent<AchieveBoard>();
		b.target = Obj("AchieveNotice", go.transform);
		b.titleLabel = Text("AchieveTitle", b.target.transform, DialogId.none);
		b.descLabel = Text("AchieveDesc", b.target.transform, DialogId.none);
	}

	// A full-screen overlay whose alpha CameraFade tweens.
	static CameraFade Fade(Transform parent)
	{
		// CameraFade is added last, after the UITexture overlay and its disabled TweenAlpha are
		// already on the object.
		GameObject go = Obj("CameraFade", parent);
		go.AddComponent<UITexture>();
		go.AddComponent<TweenAlpha>().enabled = false;
		return go.AddComponent<CameraFade>();
	}

	static GameObject Obj(string name, Transform parent, bool active = true)
	{
		// The parent is set before deactivating; with active false the object and its subtree are
		// skipped by Show.
		GameObject go = new GameObject(name);
		if (parent != null) go.transform.parent = parent;
		if (!active) go.SetActive(false);
		return go;
	}

	static UILabel Label(GameObject go, string text)
	{
		// Adds a UILabel to an existing object; the overload below creates the object first.
		UILabel l = go.AddComponent<UILabel>();
		l.text = text;
		return l;
	}

	static UILabel Label(string name, Transform parent, string text) { return Label(Obj(name, parent), text); }

	// A UILabel whose text SceneLabel keeps in the current language.
	static SceneLabel Text(string name, Transform parent, DialogId id)
	{
		// The text starts empty, and Show prints only the object's name until something sets the
		// text.
		GameObject go = Obj(name, parent);
		SceneLabel s = go.AddComponent<SceneLabel>();
		s.label = Label(go, "");
		s.dialogId = id;
		return s;
	}

	static UIButton Button(string name, Transform parent, DialogId caption)
	{
		// Caption through SceneLabel from a DialogId; the UIButton on the same object is the one
		// Program.Run checks for isEnabled before a send.
		return Text(name, parent, caption).gameObject.AddComponent<UIButton>();
	}

	static UIButton Button(string name, Transform parent, string caption)
	{
		// Fixed caption: the label text is set once and no SceneLabel is added.
		return Label(name, parent, caption).gameObject.AddComponent<UIButton>();
	}
}
