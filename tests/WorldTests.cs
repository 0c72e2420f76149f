/*
 * Each test builds a small scene with Engine.Build or a registered scene, plays touches through
 * World.Tap or sends messages straight to UI objects, then asserts on the scene and on saved state
 * in UserData, DataManager, AchievementManager and CachePool. Locals are declared as null before
 * the build lambda and assigned inside it, so the assertions can reach the objects afterwards. An
 * Engine.Frame call usually follows each build before the first tap.
 */
using UnityEngine;
using Xunit;

/// <summary>Triggers, taps on the world, props, unlocks, second playthrough, CachePool.</summary>
public class WorldTests : GameTest
{
	// A tap area at (x, 0) with a collider; its TriggerControll lists the triggers.
	static T Area<T>(float x, params TriggerObject[] triggers) where T : ClickArea
	{
		// The area sits at (x, 0), so Tap(x) lands on it; the name gives each area a distinct
		// object, for example "Area0" and "Area2".
		T area = World.Add<T>("Area" + x, null, x);
		area.gameObject.AddComponent<Collider2D>();
		// T must bring its own TriggerControll, because none is added here; when no triggers are
		// passed, params yields an empty array, not null.
		area.GetComponent<TriggerControll>().triggers = triggers;
		return area;
	}

	static void Tap(float x) { World.Tap(new Vector3(x, 0, 0)); }

	[Fact]
	public void TapRunsATriggerChain()
	{
		ActiveTrigger door = null; Collider2D other = null; SwitchSpriteTrigger sprite = null; RotationTrigger rot = null;
		Engine.Build(() =>
		{
			World.Camera();
			door = World.Add<ActiveTrigger>("Door");
			other = World.Add<Collider2D>("Other", null, 3);
			EnableTrigger enable = World.Add<EnableTrigger>("Enable");
			enable.scripts = new Behaviour[] { other };
			sprite = World.Add<SwitchSpriteTrigger>("Sprite");
			sprite.gameObject.AddComponent<SpriteRenderer>();
			sprite.turnOn = new Sprite();
			rot = World.Add<RotationTrigger>("Rot");
			UnlockTrigger unlock = World.Add<UnlockTrigger>("Unlock");
			unlock.gameId = GameId.GAME3_1;
			unlock.triggers = new TriggerObject[] { rot };
			TriggerByGameId byId = World.Add<TriggerByGameId>("ById");
			byId.gameId = GameId.GAME3_1;
			byId.before = new TriggerObject[] { unlock };
			byId.after = new TriggerObject[] { sprite };
			PlayTriggers play = World.Add<PlayTriggers>("Play");
			play.delay = 1f;
			play.triggers = new TriggerObject[] { door, enable, byId };
			Area<ClickArea>(0, play);
		});
		// GAME3_1 starts locked, so the first tap reaches byId's before list and the second tap
		// reaches its after list.
		Engine.Frame();
		Assert.False(door.gameObject.activeSelf);
		Tap(0);
		// The play trigger waits its 1 second delay, so the door is still inactive right after the
		// tap; advancing 1.1 seconds passes that delay.
		Assert.False(door.gameObject.activeSelf);
		Engine.Advance(1.1f);
		Assert.True(door.gameObject.activeSelf);
		Assert.False(other.enabled);
		// First tap: the unlock trigger opened GAME3_1 and ran rot, turning it 90 degrees, while
		// the sprite was left unset.
		Assert.True(UserData.GameIsUnLock(GameId.GAME3_1));
		Assert.Equal(90f, rot.transform.eulerAngles.z, 3);
		Assert.Null(sprite.GetComponent<SpriteRenderer>().sprite);
		// GAME3_1 is unlocked by now, so this tap takes the after branch and only then is turnOn
		// shown.
		Tap(0);
		Engine.Advance(1.1f);
		Assert.Same(sprite.turnOn, sprite.GetComponent<SpriteRenderer>().sprite);
	}

	[Fact]
	public void TapSendsOnAreaClickUpward()
	{
		LoopActive loop = null; DragSlide slide = null; RotationScript rot = null; MouseArea point = null;
		Engine.Build(() =>
		{
			World.Camera();
			GameObject parent = World.Go("Widget");
			loop = parent.AddComponent<LoopActive>();
			loop.objects = new[] { World.Go("A", parent.transform), World.Go("B", parent.transform) };
			rot = parent.AddComponent<RotationScript>();
			slide = parent.AddComponent<DragSlide>();
			slide.dragSp = World.Go("Handle");
			// Only the child at x = 2 has a collider, so the tap hits the child, while the asserts
			// read components on the parent.
			point = World.Add<MouseArea>("Point", parent.transform, 2);
			point.gameObject.AddComponent<Collider2D>();
			slide.points = new[] { parent.transform, point.transform };
		});
		Engine.Frame();
		Tap(2);
		// One tap moves the loop from index 0 to 1, shows B and hides A, rotates the parent 90
		// degrees and moves the handle to the point's x of 2.
		Assert.Equal(1, loop.curIndex);
		Assert.True(loop.objects[1].activeSelf && !loop.objects[0].activeSelf);
		Assert.Equal(90f, rot.transform.eulerAngles.z, 3);
		Assert.Equal(2f, slide.dragSp.transform.position.x);
		// Nothing is at x = -2, so the index stays at 1.
		Tap(-2);
		Assert.Equal(1, loop.curIndex);
	}

	/// <summary>
	/// The key at x = 1 is itself the trigger of the area at the same x, so tapping there picks it
	/// up.
	/// </summary>
	static PropResource Pickup()
	{
		PropResource res = World.Add<PropResource>("Key", null, 1);
		res.propId = PropId.PROP_KEY;
		res.gameId = GameId.GAME2_1;
		Area<ClickArea>(1, res);
		return res;
	}

	[Fact]
	public void TapPicksUpAPropOnce()
	{
		PropResource res = null;
		Engine.Build(() => { World.Camera(); res = Pickup(); });
		Engine.Frame();
		Tap(1);
		Engine.Frame();
		Assert.Equal(1, UserData.GetPropCount(PropId.PROP_KEY));
		// Unity's overloaded == makes a destroyed object compare equal to null.
		Assert.True(res == null);
		// Building the pickup again after the key was taken must leave it destroyed within a
		// frame, so a prop can be collected only once.
		Engine.Build(() => res = Pickup());
		Engine.Frame();
		Assert.True(res == null);
	}

	// The prop bar of the host's Game scene, with those props held.
	static PropUI PropBar(params PropId[] props)
	{
		// Starts from the main menu and adds the props before switching to the Game UI, so the bar
		// shows them from the start.
		World.MainMenu();
		foreach (PropId p in props) UserData.AddProp(p);
		GUIControl.ChangeSceneUI(SceneState.Game);
		Engine.Frame();
		return Ego.MainControl.propUI;
	}

	[Fact]
	public void PropBarMovesSelectsAndShowsTheName()
	{
		PropUI ui = PropBar(PropId.PROP_KEY, PropId.PROP_KNIFE);
		Assert.True(ui.rightBtn.isEnabled);
		ui.gameObject.SendMessage("MoveRight");
		Assert.Equal(PropId.PROP_KNIFE, ui.useItem.propId);
		// With two props, a second MoveRight wraps from the knife back to the key.
		ui.gameObject.SendMessage("MoveRight");
		Assert.Equal(PropId.PROP_KEY, ui.useItem.propId);
		ui.bgToggle.gameObject.SendMessage("OnClick");
		Assert.Equal(PropId.PROP_KEY, UserData.SelectedProp);
		Assert.Equal(ConfigManager.GetDialogText(ConfigManager.GetPropName(PropId.PROP_KEY)), ui.propNameLabel.label.text);
		Assert.True(ui.propNameTween.gameObject.activeSelf);
		// The name tween is expected to be hidden again after 3 seconds.
		Engine.Advance(3f);
		Assert.False(ui.propNameTween.gameObject.activeSelf);
		// Moving off the selected prop clears the selection to PROP_NONE.
		ui.gameObject.SendMessage("MoveLeft");
		Assert.Equal(PropId.PROP_NONE, UserData.SelectedProp);
	}

	[Fact]
	public void SelectedPropOpensTheArea()
	{
		UserData.AddProp(PropId.PROP_KEY);
		UserData.AddProp(PropId.PROP_KNIFE);
		ActiveTrigger used = null;
		Engine.Build(() =>
		{
			World.Camera();
			used = World.Add<ActiveTrigger>("Used");
			PropArea area = Area<PropArea>(0);
			area.propId = PropId.PROP_KEY;
			area.gameId = GameId.GAME2_1;
			area.usedTriggers = new TriggerObject[] { used };
		});
		Engine.Frame();
		// The wrong prop (knife) must leave the area shut; only the key unlocks GAME2_1, uses up
		// the key, keeps the knife and activates the used triggers.
		UserData.SelectProp(PropId.PROP_KNIFE);
		Tap(0);
		Assert.False(UserData.GameIsUnLock(GameId.GAME2_1));
		UserData.SelectProp(PropId.PROP_KEY);
		Tap(0);
		Assert.True(UserData.GameIsUnLock(GameId.GAME2_1));
		Assert.False(UserData.HasProp(PropId.PROP_KEY));
		Assert.True(UserData.HasProp(PropId.PROP_KNIFE));
		Assert.True(used.gameObject.activeSelf);
	}

	[Fact]
	public void DraggedPropIsUsedOnTheArea()
	{
		PropUI ui = PropBar(PropId.PROP_KEY);
		PropArea area = null;
		Engine.Build(() =>
		{
			World.Camera();
			area = Area<PropArea>(0);
			area.propId = PropId.PROP_KEY;
			area.gameId = GameId.GAME2_1;
		});
		Engine.Frame();
		ui.useItem.gameObject.SendMessage("OnDragStart");
		// Setting hoveredObject between drag start and drag end marks the area as the drop target.
		UICamera.hoveredObject = area.gameObject;
		ui.useItem.gameObject.SendMessage("OnDragEnd");
		Assert.True(UserData.GameIsUnLock(GameId.GAME2_1));
		Assert.False(UserData.HasProp(PropId.PROP_KEY));
		// The empty bar's item, dragged and let go, comes back opaque.
		ui.useItem.gameObject.SendMessage("OnDragStart");
		ui.useItem.gameObject.SendMessage("OnDragEnd");
		Assert.Equal(1f, ui.useItem.texture.alpha);
	}

	[Fact]
	public void ExtraSlotKeepsThePlacedProp()
	{
		UserData.AddProp(PropId.PROP_GOLD);
		PropAreaExtra slot = null;
		Engine.Build(() =>
		{
			World.Camera();
			slot = Area<PropAreaExtra>(0);
			slot.gameId = GameId.GAME_11_2_GAME;
			slot.key = ExtraKey.Traingle_Place_2;
			slot.allowList = new[] { PropId.PROP_COPPER, PropId.PROP_GOLD };
			slot.matchGameIds = new[] { GameId.GAME12_1_COPPER, GameId.GAME12_1_GOLD };
		});
		Engine.Frame();
		UserData.SelectProp(PropId.PROP_GOLD);
		Tap(0);
		// The placed prop is stored as its int value under the slot key's name; gold is second in
		// allowList and pairs with the second matchGameIds entry, GAME12_1_GOLD.
		Assert.Equal((int)PropId.PROP_GOLD, DataManager.GetData("Traingle_Place_2", 0));
		Assert.True(UserData.GameIsUnLock(GameId.GAME12_1_GOLD));
		Assert.False(UserData.HasProp(PropId.PROP_GOLD));
		// Tapping the filled slot takes the prop back, re-locks its match game and returns gold to
		// the player.
		Tap(0);
		Assert.Equal(PropId.PROP_NONE, slot.CurrentProp);
		Assert.False(UserData.GameIsUnLock(GameId.GAME12_1_GOLD));
		Assert.True(UserData.HasProp(PropId.PROP_GOLD));
	}
	/// <summary>
	/// Per the rows, the tap fires only when unlockGameId is unlocked and untilGameId is not:
	/// (false, false) does not fire, (true, false) fires, (true, true) does not.
	/// </summary>
	[Theory]
	[InlineData(false, false, false)]
	[InlineData(true, false, true)]
	[InlineData(true, true, false)]
	public void GameIdParamGatesTheTap(bool afterUnlocked, bool untilUnlocked, bool fires)
	{
		if (afterUnlocked) UserData.UnlockGame(GameId.GAME2_1);
		if (untilUnlocked) UserData.UnlockGame(GameId.GAME3_1);
		StageClearTrigger clear = null;
		Engine.Build(() =>
		{
			World.Camera();
			clear = World.Add<StageClearTrigger>("Clear");
			ClickArea area = Area<ClickArea>(0, clear);
			area.gameIdParam.unlockGameId = GameId.GAME2_1;
			area.gameIdParam.untilGameId = GameId.GAME3_1;
		});
		Engine.Frame();
		Tap(0);
		Assert.Equal(fires, clear.IsTurnOn);
	}

	[Fact]
	public void SolvedGamesPlayTheUnlockAnimationOnce()
	{
		ActiveTrigger door = null, light = null;
		// Scene index 5 is named "Level12" and is loaded twice to compare a first visit with a
		// later one.
		Engine.RegisterScene(5, "Level12", () =>
		{
			door = World.Add<ActiveTrigger>("Door");
			light = World.Add<ActiveTrigger>("Light");
			PlayAnimTrigger first = World.Add<PlayAnimTrigger>("First");
			first.triggers = new TriggerObject[] { light };
			AnimationControll anim = World.Add<AnimationControll>("Anim");
			anim.gameId = GameId.GAME12_1;
			anim.animId = AnimationId.ANIM_GAME2_DOOR;
			anim.triggers = new AnimTrigger[] { door, first };
			var ids = new System.Collections.Generic.List<GameId> { GameId.GAME12_1_GOLD, GameId.GAME12_1_SILVER };
			UnlockByGameIds all = World.Add<UnlockByGameIds>("All");
			all.gameIds = ids;
			all.unlockGameId = GameId.GAME12_1;
			AchieveUnlock achieve = World.Add<AchieveUnlock>("Achieve");
			achieve.gameIds = ids;
			achieve.achieveId = AchievementId.helper;
		});
		Application.LoadLevel(5);
		Engine.Frame();
		// Gold alone is not enough; only when both listed ids are unlocked do GAME12_1 and the
		// helper achievement follow.
		UserData.UnlockGame(GameId.GAME12_1_GOLD);
		Assert.False(UserData.GameIsUnLock(GameId.GAME12_1));
		UserData.UnlockGame(GameId.GAME12_1_SILVER);
		Assert.True(UserData.GameIsUnLock(GameId.GAME12_1));
		Assert.True(AchievementManager.GetInstance().IsFinish(AchievementId.helper));
		Assert.False(door.gameObject.activeSelf);
		// The door appears only after 0.6 seconds, not at the moment GAME12_1 unlocks.
		Engine.Advance(0.6f);
		Assert.True(door.gameObject.activeSelf && light.gameObject.activeSelf);
		Assert.True(UserData.IsAnimationPlayed(AnimationId.ANIM_GAME2_DOOR));
		// On reload the animation is already recorded as played, so within two frames the door is
		// shown at once and the PlayAnimTrigger's light stays off.
		Application.LoadLevel(5);
		Engine.Frame();
		Engine.Frame();
		Assert.True(door.gameObject.activeSelf);
		Assert.False(light.gameObject.activeSelf);
	}

	[Fact]
	public void ClearedStageSwitchesToTheSecondPlaythrough()
	{
		ActiveTrigger first = null, twice = null, again = null;
		Engine.Build(() =>
		{
			World.Camera();
			first = World.Add<ActiveTrigger>("First");
			twice = World.Add<ActiveTrigger>("Twice");
			TwiceTriggerBranch branch = World.Add<TwiceTriggerBranch>("Branch");
			branch.firstPlaying = new TriggerObject[] { first };
			branch.twicePlaying = new TriggerObject[] { twice };
			Area<ClickArea>(0, World.Add<StageClearTrigger>("Clear"));
			Area<ClickArea>(2, branch);
		});
		Engine.Frame();
		// Before any stage clear, the branch runs its first-playing list.
		Tap(2);
		Assert.True(first.gameObject.activeSelf && !twice.gameObject.activeSelf);
		Tap(0);
		// The clear tap raises StageClearCount to 1, and the next branch tap takes the
		// twice-playing list.
		Assert.Equal(1, DataManager.GetData("StageClearCount", 0));
		Tap(2);
		Assert.True(twice.gameObject.activeSelf);
		// A TwiceObject built after the clear runs its list on its own within one frame, with no
		// tap.
		Engine.Build(() => World.Add<TwiceObject>("TwiceObj").twicePlaying = new TriggerObject[] { again = World.Add<ActiveTrigger>("Again") });
		Engine.Frame();
		Assert.True(again.gameObject.activeSelf);
	}

	// Level "3_1": the flower puzzle (its flower tapped at x = 0) and a ticket box.
	static void Flowers()
	{
		// The puzzle sits under a "LevelObject" parent, and the ticket box is its sibling under
		// that same parent.
		Game3_1 game = World.Add<Game3_1>("Game3_1", World.Go("LevelObject").transform);
		game.gameId = GameId.GAME3_1;
		LoopActive flower = World.Add<LoopActive>("Flower", game.transform);
		flower.objects = new[] { World.Go("Bud", flower.transform), World.Go("Bloom", flower.transform) };
		World.Add<MouseArea>("Tap", flower.transform).gameObject.AddComponent<Collider2D>();
		game.flowers = new[] { flower };
		Game2_1 box = World.Add<Game2_1>("TickBox", game.transform.parent);
		box.gameId = GameId.TicketBoxGame_GAME;
		box.isTickBox = true;
		// An empty slides array rather than null.
		box.slides = new EgoDragSlide[0];
	}

	/// <summary>
	/// Flowers creates only one LoopActive, so the first found is the flower.
	/// </summary>
	static int Flower() { return Object.FindObjectOfType<LoopActive>().curIndex; }

	[Fact]
	public void PuzzleProgressSurvivesVisitsUntilNewGame()
	{
		// Scene 40 is registered as "Level3_1" and reached by GotoLevel("3_1").
		Engine.RegisterScene(40, "Level3_1", Flowers);
		World.MainMenu();
		Ego.GotoLevel("3_1");
		Engine.Advance(1f);
		Tap(0);
		Assert.Equal(1, Flower());
		// Going to level "0" and back must keep the bloom, because puzzle state outlives the
		// visit.
		Ego.GotoLevel("0");
		Engine.Advance(1f);
		Ego.GotoLevel("3_1");
		Engine.Advance(1f);
		Assert.Equal(1, Flower());
		Ego.GotoMainScene();
		Engine.Frame();
		// New game takes two steps: Main opens the prompt and the confirm button starts it;
		// waiting 5 seconds lets both cache entries clear.
		GameObject.Find("Main").SendMessage("NewGame");
		Engine.Frame();
		GameObject.Find("NewGameConfirmBtn").SendMessage("NewGame");
		Engine.Advance(5f);
		Assert.Null(CachePool.data_Game3_1);
		Assert.Null(CachePool.data_GameTickBox);
		Ego.GotoLevel("3_1");
		Engine.Advance(1f);
		// After the new game the flower is back at its first state, index 0.
		Assert.Equal(0, Flower());
	}
}
