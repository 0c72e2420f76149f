/*
 * Checks animation-driven game components on simulated time. Most tests build a scene inside
 * Engine.Build with World helpers and run Engine.Frame or Engine.Advance so the components start.
 * They then drive the components with TurnOn and TurnOff, SendMessage, taps, drags or touches,
 * advancing time past each delay before asserting. Sk gives an object a SkeletonAnimation with an
 * empty SkeletonDataAsset, and Anim reads back the animation name a component set on it. Said and
 * Dialog compare the main dialog label with configured text, and Log captures console output to
 * check the reported sounds. Unlocking a game through UserData changes later behaviour, so in
 * several tests the unlock must come between two checks.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

// Spine controllers, ambience, reading, counters, tutorial, gesture receivers.
public class AnimationTests : GameTest
{
	/// <summary>
	/// Adds a SkeletonAnimation on a new object of that name, gives it a new, empty
	/// SkeletonDataAsset and stores loop as given.
	/// </summary>
	static SkeletonAnimation Sk(string name, bool loop = false)
	{
		SkeletonAnimation sk = World.Add<SkeletonAnimation>(name);
		sk.skeletonDataAsset = new SkeletonDataAsset();
		sk.loop = loop;
		return sk;
	}

	/// <summary>
	/// Adds T on the object Sk creates and returns it, so Anim(T) reads the animation that T sets
	/// on its own object.
	/// </summary>
	static T Sk<T>(string name, bool loop = false) where T : Component { return Sk(name, loop).gameObject.AddComponent<T>(); }

	static string Anim(Component c) { return c.GetComponent<SkeletonAnimation>().AnimationName; }

	/// <summary>
	/// Text now on the main control's dialog label; compared with Dialog(id) to see which line was
	/// spoken.
	/// </summary>
	static string Said() { return Ego.MainControl.dialogUI.dialogText.text; }

	static string Dialog(DialogId id) { return ConfigManager.GetDialogConfig(id).dialog; }

	// Console lines written while act runs (the NGUI stand-in logs sounds).
	static string Log(Action act)
	{
		// Console.Out is restored in finally, so an act that throws cannot leave later output
		// going into this writer.
		TextWriter old = Console.Out, w = new StringWriter();
		Console.SetOut(w);
		try { act(); } finally { Console.SetOut(old); }
		return w.ToString();
	}

	/// <summary>
	/// Turning on plays open and speaks the turn-on dialog. With autoTurnOff, the end of that
	/// animation fires onCompleteTriggers, plays close and speaks the turn-off dialog.
	/// </summary>
	[Fact]
	public void SKAnimTrigger_DialogsAndChain()
	{
		World.MainMenu();
		SKAnimTrigger t = null;
		TriggerObject done = null;
		Engine.Build(() =>
		{
			World.Camera();
			t = Sk<SKAnimTrigger>("Door");
			t.turnOn = "open"; t.turnOff = "close";
			t.turnOnDialog = DialogId.newGame; t.turnOffDialog = DialogId.option;
			t.dialogAnchor = World.Add<DialogAnchor>("Anchor");
			done = World.Add<TriggerObject>("Done");
			t.onCompleteTriggers = new TriggerObject[] { done };
			t.autoTurnOff = true;
		});
		Engine.Frame();
		t.TurnOn();
		Assert.Equal("open", Anim(t));
		Assert.Equal(Dialog(DialogId.newGame), Said());
		// 1.05 s is just past the one second the test allows for the open animation.
		Engine.Advance(1.05f);
		Assert.True(done.IsTurnOn);
		Assert.Equal("close", Anim(t));
		Assert.Equal(Dialog(DialogId.option), Said());
		// Turned off before a delayed turn-on: it stays off.
		t.turnOnDelay = 0.5f;
		t.TurnOn();
		t.TurnOff();
		// 0.6 s is past the 0.5 s delay, so a pending turn-on would have played by now.
		Engine.Advance(0.6f);
		Assert.Equal("close", Anim(t));
	}

	/// <summary>
	/// A doctor cycles its xiaoJieAnims on a1, and a Man_Action switches from action1 to action2
	/// once action2GameId is unlocked.
	/// </summary>
	[Fact]
	public void Sequence_Doctor_ManAction()
	{
		// Set before the build. After the first frame the test expects a1's object to be renamed
		// sk1, the name of assets[1]'s skeleton JSON, and to be playing idle.
		CachePool.data_26_1_type = 1;
		SequenceSKAnimTrigger a1 = null, a2 = null;
		Man_Action man = null;
		Engine.Build(() =>
		{
			a1 = Sk<SequenceSKAnimTrigger>("Npc");
			a1.turnOff = "idle"; a1.autoTurnOff = true;
			a2 = Sk<SequenceSKAnimTrigger>("Npc2");
			a2.skAnimsParam.anim1 = "later";
			DoctorAnimCtl doc = World.Add<DoctorAnimCtl>("Doctor");
			doc.skAnim = a1.GetComponent<SkeletonAnimation>(); doc.seqAnimTrigger = a1;
			doc.assets = doc.gameObject.AddComponent<SkeletonDataAssets>();
			doc.assets.assets = new SkeletonDataAsset[2];
			for (int i = 0; i < 2; i++)
				doc.assets.assets[i] = new SkeletonDataAsset { skeletonJSON = new TextAsset { name = "sk" + i } };
			// The empty middle entry is expected to be skipped: three turns give x1, x2 and then
			// x1 again.
			doc.xiaoJieAnims = new[] { "x1", "", "x2" };
			man = World.Add<Man_Action>("Man");
			man.action1 = a1; man.action2 = a2; man.action2GameId = GameId.GAME26_1;
		});
		Engine.Frame();
		Assert.Equal(("sk1", "idle"), (a1.name, Anim(a1)));
		string played = "";
		for (int i = 0; i < 3; i++)
		{
			man.TurnOn();
			played += Anim(a1) + ",";
			Engine.Advance(1.05f);
		}
		Assert.Equal(("x1,x2,x1,", "idle"), (played, Anim(a1)));
		UserData.UnlockGame(GameId.GAME26_1);
		// Now that the game is unlocked, the same TurnOn is expected to play a2's anim1 instead.
		man.TurnOn();
		Assert.Equal("later", Anim(a2));
	}

	/// <summary>
	/// Each turn moves both talkers on by one line, and man.man must be back on idle after every
	/// 1.05 s.
	/// </summary>
	[Fact]
	public void ManTalk_NextThenIdle()
	{
		Man man = null;
		ManTalkAction act = null;
		Engine.Build(() =>
		{
			man = World.Add<Man>("Man");
			Man_Level4[] m = new Man_Level4[2];
			for (int i = 0; i < 2; i++)
			{
				m[i] = Sk<Man_Level4>("M" + i, true);
				m[i].idle = "idle"; m[i].talk = "t0"; m[i].talkpassword = "t1"; m[i].losekey = "t2"; m[i].fisheat = "t3";
			}
			man.man = m[0]; man.dialog = m[1];
			act = Sk<ManTalkAction>("Act");
			act.idle = "idle"; act.talk1 = "a"; act.talk3 = "c";
		});
		Engine.Frame();
		string said = "", acted = "";
		for (int i = 0; i < 5; i++)
		{
			man.TurnOn(); act.TurnOn();
			said += Anim(man.dialog);
			acted += Anim(act);
			Engine.Advance(1.05f);
			Assert.Equal("idle", Anim(man.man));
		}
		// The dialog steps through t0, t1, t2 and t3 and wraps to t0 on the fifth turn; the action
		// alternates a and c.
		Assert.Equal(("t0t1t2t3t0", "acaca"), (said, acted));
	}

	/// <summary>
	/// One-shot controllers each end on a resting animation. The pyramid and simple controller
	/// start only after GAME18_PYRAMID is unlocked, the on-off controller returns to idle, and the
	/// bird flies out and back.
	/// </summary>
	[Fact]
	public void OneShots_Settle()
	{
		Pyramid_Level18 pyr = null;
		SKSimpleAnimCtl simple = null;
		SKAnimIdleOnOff onOff = null;
		Bird_Level1 bird = null;
		TriggerObject lamp = null;
		Engine.Build(() =>
		{
			pyr = World.Add<Pyramid_Level18>("Pyramid");
			pyr.skAnimation = Sk("PyrSk"); pyr.fly = "fly"; pyr.flash = "flash";
			simple = Sk<SKSimpleAnimCtl>("Simple");
			simple.turnOn = "on"; simple.turnOnAnim = "opening"; simple.turnOff = "off";
			AnimationControll ctl = World.Add<AnimationControll>("Ctl");
			ctl.gameId = GameId.GAME18_PYRAMID; ctl.animId = AnimationId.ANIM_GAME2_DOOR;
			ctl.triggers = new AnimTrigger[] { pyr, simple };
			onOff = Sk<SKAnimIdleOnOff>("OnOff", true);
			onOff.idle = "idle"; onOff.turnOn = "up"; onOff.turnOff = "down";
			lamp = World.Add<TriggerObject>("Lamp");
			onOff.triggers = new[] { lamp };
			bird = World.Add<Bird_Level1>("Bird");
			bird.skAnimation = Sk("BirdSk"); bird.idle = "idle"; bird.flyout = "out"; bird.flyin = "in";
		});
		Engine.Frame();
		Assert.Equal(("off", "idle"), (Anim(simple), Anim(onOff)));
		// Before this unlock, simple rests on off. After it, the pyramid flies and then flashes,
		// and simple plays its opening.
		UserData.UnlockGame(GameId.GAME18_PYRAMID);
		onOff.TurnOn();
		bird.TurnOn();
		Engine.Advance(0.6f);
		// 0.6 s in, the on-off controller is playing up and has turned its lamp on; by 1.6 s it is
		// back on idle.
		Assert.Equal(("fly", "opening", "up", true), (Anim(pyr.skAnimation), Anim(simple), Anim(onOff), lamp.IsTurnOn));
		Engine.Advance(1f);
		Assert.Equal(("flash", "idle"), (Anim(pyr.skAnimation), Anim(onOff)));
		Engine.Advance(5f);
		// Five seconds after flying out, the bird's skeleton is expected to have no animation set.
		Assert.Null(Anim(bird.skAnimation));
		bird.TurnOff();
		Assert.Equal("in", Anim(bird.skAnimation));
		// 3.05 s lets the fly-in end before the bird goes back to idle.
		Engine.Advance(3.05f);
		Assert.Equal("idle", Anim(bird.skAnimation));
	}

	/// <summary>
	/// The rain system moves its lightning to an anchor and plays the bolt animation, whose flash
	/// and thunder events at 0.1 s and 0.2 s start the flash trigger and the sounds. It stops when
	/// its stop game is unlocked.
	/// </summary>
	[Fact]
	public void SpineEvents_Rain()
	{
		RainSystem rain = null;
		SKAnimTrigger flash = null;
		Engine.Build(() =>
		{
			SkeletonAnimation sk = Sk("Lightning");
			sk.skeletonDataAsset.AddEvent("bolt", "flash", 0.1f);
			sk.skeletonDataAsset.AddEvent("bolt", "thunder", 0.2f);
			SKAnimTrigger bolt = sk.gameObject.AddComponent<SKAnimTrigger>();
			bolt.turnOff = "none"; bolt.autoTurnOff = true;
			SkAnimAudioEvent sound = sk.gameObject.AddComponent<SkAnimAudioEvent>();
			sound.events = new[] { new SkEventParam { eventName = "thunder", audio = new AudioClip { name = "rumble" } } };
			flash = Sk<SKAnimTrigger>("Flash");
			flash.turnOn = "white";
			rain = World.Add<RainSystem>("Rain");
			rain.skAnim = sk; rain.muliAnimParam.skAnim = sk; rain.muliAnimParam.anim1 = "bolt";
			rain.lightningTrigger = bolt; rain.flashTrigger = flash; rain.lightningTrans = sk.transform;
			rain.flashEvent = "flash"; rain.flashAudioEvent = "thunder"; rain.flashAudio = new AudioClip { name = "thunder" };
			rain.anchorParent = World.Go("Anchors").transform;
			// This is the only anchor, at (3, 2), so any strike must land there.
			World.Go("A", rain.anchorParent, 3, 2);
			rain.stopAfterGameId = GameId.GAME26_1;
		});
		Engine.Frame();
		// 10.3 s is the time the test allows for at least one strike.
		string log = Log(() => Engine.Advance(10.3f));
		Assert.Equal(new Vector3(3, 2, 0), rain.lightningTrans.position);
		Assert.Equal("white", Anim(flash));
		// The rain's own flashAudio plays at volume 0.5, and the clip of the SkAnimAudioEvent on
		// the thunder event plays at volume 1.
		Assert.Contains("PlaySound thunder volume 0.5", log);
		Assert.Contains("PlaySound rumble volume 1", log);
		UserData.UnlockGame(GameId.GAME26_1);
		// No frame runs after the unlock, so the deactivation is expected straight away.
		Assert.False(rain.gameObject.activeSelf);
	}

	/// <summary>
	/// LevelEndAnim shows its pages one after another and starts the camera fade.
	/// </summary>
	[Fact]
	public void LevelEndAnim()
	{
		World.MainMenu();
		GameObject[] pages = new GameObject[3];
		GameObject spark = null;
		Engine.Build(() =>
		{
			LevelEndAnim end = World.Add<LevelEndAnim>("End");
			for (int i = 0; i < 3; i++)
			{
				(pages[i] = World.Go("Page" + i, end.transform)).AddComponent<ActiveAfter>().show = true;
				pages[i].SetActive(false);
			}
			(spark = World.Go("Spark", pages[0].transform)).AddComponent<DestroyAfter>().delay = 0.5f;
			end.gameobjects = pages;
		});
		Engine.Advance(1f);
		// spark still holds its reference, so this passes only through Object's == counting a
		// destroyed object as null; its 0.5 s delay has passed.
		Assert.True(spark == null);
		Engine.Advance(1.1f);
		// After 2.1 s only the second page is shown; after 6.1 s only the third.
		Assert.Equal(new[] { false, true, false }, Array.ConvertAll(pages, p => p.activeSelf));
		TweenAlpha fade = Ego.MainControl.cameraFade.GetComponent<TweenAlpha>();
		// The camera fade's TweenAlpha is expected to be running from alpha 1 to 0.
		Assert.Equal((true, 1f, 0f), (fade.enabled, fade.from, fade.to));
		Engine.Advance(4f);
		Assert.Equal(new[] { false, false, true }, Array.ConvertAll(pages, p => p.activeSelf));
	}

	/// <summary>
	/// Covers four small components: a cloud tween, a camera that follows a target, a generated
	/// sphere mesh and lines drawn from points.
	/// </summary>
	[Fact]
	public void Cloud_CameraFollow_SphereMesh_DrawLine()
	{
		Cloud cloud = null;
		CameraFollow cam = null;
		SphereMesh sphere = null;
		DrawLine draw = null;
		Engine.Build(() =>
		{
			cloud = World.Add<Cloud>("Cloud", null, 0, 1);
			(cloud.tweener = cloud.gameObject.AddComponent<TweenPosition>()).to = new Vector3(10, 0, 0);
			cam = World.Camera().gameObject.AddComponent<CameraFollow>();
			cam.target = World.Go("Hero", null, 5, 1);
			sphere = World.Add<MeshFilter>("Sphere").gameObject.AddComponent<SphereMesh>();
			sphere.radius = 2;
			draw = World.Add<DrawLine>("Lines");
			draw.lineInstance = World.Add<LineRenderer>("Line").gameObject;
			draw.parent = World.Go("Holder").transform;
		});
		Engine.Advance(0.1f);
		// The tween keeps the cloud's height: the target (10, 0, 0) becomes (10, 1, 0), starting
		// from the cloud's (0, 1, 0).
		Assert.Equal((new Vector3(0, 1, 0), new Vector3(10, 1, 0), 1f), (cloud.tweener.from, cloud.tweener.to, cloud.transform.position.y));
		Assert.InRange(cloud.tweener.duration, 1f, 5f);
		Assert.Equal(new Vector3(3, 0, -10), cam.transform.position);
		cam.target.transform.position = new Vector3(-1, 4, 0);
		Engine.Advance(0.1f);
		Assert.Equal(new Vector3(1, 2, -10), cam.transform.position);
		Mesh mesh = sphere.GetComponent<MeshFilter>().mesh;
		Assert.All(mesh.vertices, v => Assert.Equal(2f, v.magnitude, 3));
		// 1080 indices make 360 triangles. Vertex 180 must have an upward normal and vertex 181 a
		// downward one, and every vertex lies at distance 2 from the centre.
		Assert.True(mesh.triangles.Length == 1080 && mesh.normals[180].y > 0.9f && mesh.normals[181].y < -0.9f);
		draw.DrawByPoints(new[] { new DrawLineVO { to = Vector3.one, color = Color.red } });
		// The drawn line is expected as the first child of parent, ending at the point's to, with
		// the point's colour and a start width of 0.1.
		LineRenderer line = draw.parent.GetChild(0).GetComponent<LineRenderer>();
		Assert.Equal((Vector3.one, Color.red, 0.1f), (line.positions[1], line.endColor, line.startWidth));
	}

	/// <summary>
	/// Flips pages of a NumberSwitch: the flip animation plays while the page fades, then the digit
	/// steps on. Drags and taps on the WatchBook collider move it too.
	/// </summary>
	[Fact]
	public void FlipPage_WatchBook()
	{
		FlipPage fp = null;
		NumberSwitch num = null;
		Engine.Build(() =>
		{
			World.Camera();
			num = World.Add<NumberSwitch>("Digit");
			for (int i = 0; i < 3; i++) World.Go("F" + i, num.transform);
			fp = World.Add<FlipPage>("Flip");
			fp.switcher = num; fp.btn = World.Go("Btn"); fp.btnOther = World.Go("Other");
			fp.skAnimCtl = Sk<SimpleSkAnimCtl>("FlipSk");
			fp.skAnimCtl.idle = "idle"; fp.skAnimCtl.click = "flip";
			fp.tweenAlpha = World.Add<SpriteRenderer>("Page").gameObject.AddComponent<EgoTweenAlpha>();
			World.Add<Collider2D>("Book", null, 3).gameObject.AddComponent<WatchBook>().triggers = new TriggerObject[] { num };
		});
		Engine.Advance(1f);
		SpriteRenderer page = fp.tweenAlpha.GetComponent<SpriteRenderer>();
		// At rest, the button shows, the page is opaque and the flip animation's object is hidden.
		Assert.Equal((true, 1f, false), (fp.btn.activeSelf, page.color.a, fp.skAnimCtl.gameObject.activeSelf));
		fp.TurnOn();
		Engine.Advance(0.5f);
		Assert.Equal(("flip", false), (Anim(fp.skAnimCtl), fp.btn.activeSelf));
		Assert.True(page.color.a < 0.1f);
		Engine.Advance(1.5f);
		Assert.Equal((1, true, 1f), (num.CurrentIndex, num.transform.GetChild(1).gameObject.activeSelf, page.color.a));
		fp.TurnOn();
		Engine.Advance(1.1f);
		// On the third and last face, the button is expected to stay hidden.
		Assert.Equal((2, false), (num.CurrentIndex, fp.btn.activeSelf));
		World.Drag(new Vector3(3, 0), new Vector3(3, 3));
		World.Drag(new Vector3(3, 0), new Vector3(0, 0));
		// Both drags start on the Book at x 3. After them the digit is back at 1 and the button
		// shows again.
		Assert.Equal((1, true), (num.CurrentIndex, fp.btn.activeSelf));
		// A tap on the Book runs WatchBook's triggers, here the NumberSwitch, stepping it to 2.
		World.Tap(new Vector3(3, 0));
		Assert.Equal(2, num.CurrentIndex);
	}

	/// <summary>
	/// Diary pages and buttons follow the PageReadyOpen and NextPage messages, and a letter opens
	/// and closes on alternate turn-ons.
	/// </summary>
	[Fact]
	public void Diary_Letter()
	{
		Game24_1 diary = null;
		GameObject[] pages = new GameObject[3];
		Letter0_1 letter = null;
		Engine.Build(() =>
		{
			diary = World.Add<Game24_1>("Diary");
			for (int i = 0; i < 3; i++) { pages[i] = World.Go("P" + i, diary.transform); World.Go("Text", pages[i].transform); pages[i].SetActive(false); }
			diary.pages = pages; diary.leftBtn = World.Go("L"); diary.rightBtn = World.Go("R");
			letter = World.Add<Letter0_1>("Letter");
			letter.animId = AnimationId.ANIM_GAME2_DOOR;
			letter.playTweens = letter.gameObject.AddComponent<PlayUITweens>();
			letter.gameObject.AddComponent<UISprite>().gameObject.AddComponent<TweenAlpha>().to = 0;
		});
		Engine.Advance(0.5f);
		Assert.Equal((true, false, true), (pages[0].activeSelf, diary.leftBtn.activeSelf, diary.rightBtn.activeSelf));
		diary.gameObject.SendMessage("PageReadyOpen");
		Engine.Advance(0.5f);
		Assert.Equal((false, false), (pages[0].activeSelf, diary.rightBtn.activeSelf));
		diary.gameObject.SendMessage("NextPage");
		Engine.Advance(0.5f);
		Assert.Equal((true, true, true), (pages[1].activeSelf, diary.leftBtn.activeSelf, diary.rightBtn.activeSelf));
		for (int i = 0; i < 2; i++)
		{
			letter.TurnOn(); // open, then closed again
			Engine.Advance(1.1f);
			// The tween value is expected to equal i, so 0 after the first turn-on and 1 after the
			// second. The animation counts as played only after the first.
			Assert.Equal((i == 0, 1f - i), (UserData.IsAnimationPlayed(AnimationId.ANIM_GAME2_DOOR), 1f - letter.GetComponent<TweenAlpha>().value));
		}
	}

	/// <summary>
	/// Records CountDown and CountDownFinish calls, in the form CountTime is expected to send them
	/// by name.
	/// </summary>
	class Rec : MonoBehaviour
	{
		public string log = "";
		void CountDown(float t) { log += t + ","; }
		void CountDownFinish() { log += "end"; }
	}

	/// <summary>
	/// Counting down from 2 logs 1, 0 and end. CountLabel shows a new value after a yellow phase,
	/// or at once when asked.
	/// </summary>
	[Fact]
	public void CountTime_CountLabel()
	{
		CountTime count = null;
		CountLabel label = null;
		Engine.Build(() =>
		{
			count = World.Add<CountTime>("Count");
			count.startValue = 2; count.inversion = true;
			count.gameObject.AddComponent<Rec>();
			label = World.Add<UILabel>("Label").gameObject.AddComponent<CountLabel>();
			label.leftFix = "x";
		});
		Engine.Frame();
		count.Play();
		Engine.Advance(2.05f);
		Assert.Equal("1,0,end", count.GetComponent<Rec>().log);
		label.UpdateValue(10, 1);
		Engine.Advance(0.5f);
		UILabel text = label.GetComponent<UILabel>();
		// 0.5 s into the update the label is yellow; after 1.1 s in all it reads x10 in white.
		Assert.Equal(Color.yellow, text.color);
		Engine.Advance(0.6f);
		Assert.Equal(("x10", Color.white), (text.text, text.color));
		label.UpdateValue(3, 1, false);
		// With false as the third argument, the text changes without any time being advanced.
		Assert.Equal("x3", text.text);
	}

	/// <summary>
	/// A two-step guide. Step 0 answers only a tap on the hand area and leads to step 1; step 1
	/// ends the guide on a dark-area tap.
	/// </summary>
	[Fact]
	public void Guide()
	{
		World.MainMenu();
		GuideManager mgr = null;
		TriggerObject tapped = null;
		Engine.Build(() =>
		{
			World.Camera();
			mgr = World.Add<GuideManager>("Guide");
			GuideUI ui = mgr.guideUI = World.Add<GuideUI>("GuideUI");
			ui.labelObj = World.Go("LabelObj"); ui.handObj = World.Go("Hand").transform;
			ui.handColl = ui.handObj.gameObject.AddComponent<Collider>();
			ui.guideLabel = World.Add<SceneLabel>("Text"); ui.guideLabel.label = ui.guideLabel.gameObject.AddComponent<UILabel>();
			ui.guideBg = World.Add<UISprite>("Bg");
			tapped = World.Add<TriggerObject>("Tapped");
			for (int i = 0; i < 2; i++)
			{
				GuideStep step = World.Add<GuideStep>("Step" + i);
				step.handObj = World.Go("H");
				step.guideParam = new GuideParam { index = i, nextStep = i == 0 ? 1 : -1, tapByHandArea = i == 0,
					dialogId = i == 0 ? DialogId.newGame : DialogId.option, handAnchor = step.transform, labelAnchor = step.transform,
					tapTriggers = i == 0 ? new[] { tapped } : null };
			}
		});
		Engine.Frame();
		mgr.gameObject.SendMessage("GuideStart");
		Assert.Equal((true, 0, Dialog(DialogId.newGame)), (mgr.guideUI.IsShowing, mgr.CurrentParam.index, mgr.guideUI.guideLabel.CurrentText));
		// A tap on the dark area does not advance step 0, which sets tapByHandArea.
		mgr.guideUI.OnTapDarkHandle();
		Assert.Equal(0, mgr.CurrentParam.index);
		// The hand tap turns on the step's tapTriggers and moves to step 1, keeping the guide UI
		// active.
		mgr.guideUI.OnTapHandle();
		Assert.Equal((true, 1, true), (tapped.IsTurnOn, mgr.CurrentParam.index, mgr.guideUI.gameObject.activeSelf));
		mgr.guideUI.OnTapDarkHandle();
		// Step 1 has no next step (-1), so the dark tap ends the guide and hides its UI.
		Assert.Equal((false, false), (mgr.InGuide, mgr.guideUI.gameObject.activeSelf));
	}

	/// <summary>
	/// Assorted toolbox components: CheckInstance hides another camera, AutoFixUIRoot sets the UI
	/// height, MoveToFinger follows a touch, and item scripts equip from an InvDatabase.
	/// </summary>
	[Fact]
	public void Toolbox()
	{
		MoveToFinger mover = null;
		Camera other = null;
		UIRoot root = null;
		InvBaseItem sword = new InvBaseItem { id16 = 5, slot = InvBaseItem.Slot.Weapon, minItemLevel = 3, maxItemLevel = 3 };
		Engine.Build(() =>
		{
			World.Camera();
			mover = World.Add<MoveToFinger>("Mover");
			other = World.Add<Camera>("Other");
			World.Add<CheckInstance>("Check").camera = other;
			root = World.Add<AutoFixUIRoot>("Root").gameObject.AddComponent<UIRoot>();
			World.Add<InvDatabase>("Db").items.Add(sword);
			World.Add<EquipItems>("Hero").itemIDs = new[] { 5 };
			World.Add<EquipRandomItem>("Btn");
		});
		Engine.Frame();
		// 1080, and after the screen height changes to 960, 1440, are both 1.5 times the screen
		// height at width 1280.
		Assert.Equal((false, 1080), (other.gameObject.activeSelf, root.manualHeight));
		Screen.height = 960;
		root.GetComponent<AutoFixUIRoot>().refreshRightNow = true;
		FingerGestures.Touch(0, World.Screen(new Vector3(2, 1)));
		Engine.Frame();
		// One frame after the touch at the screen point of world (2, 1), the mover is there to
		// three decimals.
		Assert.Equal((1440, 0f), (root.manualHeight, (float)Math.Round((mover.transform.position - new Vector3(2, 1, 0)).magnitude, 3)));
		InvEquipment eq = GameObject.Find("Hero").GetComponent<InvEquipment>();
		InvGameItem first = eq.Equip(new InvGameItem(0, sword)); // the probe returns what EquipItems put on
		Assert.Equal((5, 3, false), (first.id, first.itemLevel, eq.GetComponent<EquipItems>() != null));
		EquipRandomItem btn = GameObject.Find("Btn").GetComponent<EquipRandomItem>();
		btn.equipment = eq;
		btn.gameObject.SendMessage("OnClick");
		Assert.Equal(0, eq.Equip(first).id);
	}

	/// <summary>
	/// Finger gesture receivers on a 2D collider at x -2 and a 3D collider at x 2.
	/// </summary>
	[Fact]
	public void TBReceivers()
	{
		string log = "";
		Engine.Build(() =>
		{
			World.Camera();
			World.Add<TBInputManager>("Input");
			GameObject a = World.Go("A", null, -2), b = World.Go("B", null, 2);
			a.AddComponent<Collider2D>(); b.AddComponent<Collider>();
			a.AddComponent<TBFingerDown>().OnFingerDown += s => log += "down" + s.FingerIndex + ",";
			a.AddComponent<TBFingerUp>().OnFingerUp += s => log += "up" + (s.TimeHeldDown < 1) + ",";
			a.AddComponent<TBTap>().OnTap += s => log += "tap,";
			b.AddComponent<TBLongPress>().OnLongPress += s => log += "long" + s.FingerIndex;
		});
		Engine.Frame();
		World.Tap(new Vector3(-2, 0));
		Vector2 p = World.Screen(new Vector3(2, 0));
		FingerGestures.Touch(1, p);
		Engine.Advance(2f); // held still: one long press (2D collider on A, 3D on B)
		FingerGestures.Release(1, p);
		// The tap on A gives down, tap and a short up with finger 0; B logs only the long press of
		// finger 1.
		Assert.Equal("down0,tap,upTrue,long1", log);
	}

	[Fact]
	public void CheckPointResetsMarkedObjectsOnce()
	{
		GameObject o = World.Add<EgoObject>("Marked").gameObject;
		CheckPointManager points = CheckPointManager.getInstance;
		o.SendMessage("Marked");
		// The second Marked adds nothing, so the list holds one entry.
		o.SendMessage("Marked");
		Assert.Single(points.objectList);
		points.Reset();
		Assert.Empty(points.objectList);
		o.SendMessage("Marked"); // reset: it marks itself again
		Assert.Single(points.objectList);
	}
}
