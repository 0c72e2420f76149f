/*
 * Builds small puzzle scenes, drives them by taps, swipes or OnBlockClick messages, and advances
 * game time so tweens and animations can finish. Each test then checks component state and
 * UserData unlocks. Area wires a box-collided ClickArea to a list of triggers, Swipe makes a
 * vertical drag and waits, and SkAnim creates an object that holds a SkeletonAnimation beside the
 * requested component. The phone and meta-puzzle tests are theories, and each data row is a
 * separate scenario.
 */
using System;
using UnityEngine;
using Xunit;

/// <summary>Puzzles: strips, number switches, phone, levers, triangles, meta puzzles, taps.</summary>
public class PuzzleTests3 : GameTest
{
	// A ClickArea (box collider at (x, y)) whose TriggerControll lists the triggers.
	static ClickArea Area(float x, float y, params TriggerObject[] triggers)
	{
		ClickArea area = World.Add<ClickArea>("Area", null, x, y);
		area.gameObject.AddComponent<Collider2D>();
		// No TriggerControll is added here, so this relies on one already being on the object once
		// ClickArea is added; its triggers are what a tap on the box reaches.
		area.GetComponent<TriggerControll>().triggers = triggers;
		return area;
	}

	/// <summary>
	/// Drags from (x, 0) to (x, dy), where a positive dy is up and a negative one is down. The 1.1
	/// s advance lets a strip's movement finish before the next swipe.
	/// </summary>
	static void Swipe(float x, float dy) { World.Drag(new Vector3(x, 0), new Vector3(x, dy)); Engine.Advance(1.1f); }

	[Fact]
	public void Game20_2_StripsSolveBySwipeAndTap()
	{
		Element20_2[] e = new Element20_2[2];
		Engine.Build(() =>
		{
			World.Camera();
			Game20_2 game = World.Game<Game20_2>(GameId.GAME20_2);
			for (int i = 0; i < 2; i++)
			{
				e[i] = World.Add<Element20_2>("Strip", game.transform, i * 4 - 2);
				e[i].gameObject.AddComponent<Collider2D>();
				e[i].picture = World.Go("Picture", e[i].transform).transform;
				e[i].totalCount = 3;
				// Strip 0 (at x = -2) starts at index 0 and strip 1 (at x = 2) starts at index 1.
				// Each strip has three positions, 0 to 2.
				e[i].startIndex = i;
			}
			// Only strip 0 gets a position tween on its picture.
			e[0].tweenPos = e[0].picture.gameObject.AddComponent<TweenPosition>();
			game.elements = e;
			// Strip 0 must reach 2 and strip 1 must reach 0, so the swipe up, one tap, and the
			// swipe down on strip 1 solve it.
			game.answers = new[] { 2, 0 };
		});
		Engine.Frame();
		Swipe(-2, 2);                  // up: 0 -> 1
		Swipe(2, -2);                  // down: 1 -> 0
		Swipe(2, -2);                  // down at the end stays 0
		Assert.Equal(new[] { 1, 0 }, new[] { e[0].Index, e[1].Index });
		Assert.Equal(2f, e[0].picture.localPosition.y);
		Assert.False(UserData.GameIsUnLock(GameId.GAME20_2));
		World.Tap(new Vector3(-2, 0));  // tap: 1 -> 2
		Engine.Advance(1.1f);
		Assert.True(UserData.GameIsUnLock(GameId.GAME20_2));
	}

	[Fact]
	public void Game22_1_NumberSwitchesSolveByTaps()
	{
		NumberSwitch[] s = new NumberSwitch[2];
		Engine.Build(() =>
		{
			World.Camera();
			Game22_1 game = World.Game<Game22_1>(GameId.GAME22_1);
			for (int i = 0; i < 2; i++)
			{
				s[i] = World.Add<NumberSwitch>("Switch", game.transform);
				// Each switch gets four frame children, and the child at CurrentIndex is the
				// active one.
				for (int f = 0; f < 4; f++) World.Go("Frame" + f, s[i].transform);
				Area(i * 4 - 2, 0, s[i]);
			}
			game.switches = s;
			game.answers = new[] { 1, 3 };
		});
		Engine.Frame();
		World.Tap(new Vector3(-2, 0));
		Assert.Equal(1, s[0].CurrentIndex);
		Assert.True(s[0].transform.GetChild(1).gameObject.activeSelf);
		Assert.False(UserData.GameIsUnLock(GameId.GAME22_1));
		// Switch 1 needs three taps to go from 0 to its answer of 3, and that completes both
		// answers.
		for (int i = 0; i < 3; i++) World.Tap(new Vector3(2, 0));
		Assert.True(UserData.GameIsUnLock(GameId.GAME22_1));
	}

	// Taps digit blocks to (a, b); unsolved the answer unlocks, solved a code picks the doctor's visitor.
	[Theory]
	[InlineData(false, 1, 0, -1, false)]
	[InlineData(false, 1, 2, 0, false)]
	[InlineData(true, 0, 1, 2, true)]
	[InlineData(true, 3, 3, 3, false)]
	public void Game26_1_PhoneDigits(bool solved, int a, int b, int type, bool achieve)
	{
		// Starts from the main menu, so the last assertion can tell the starting level "0" from
		// "26".
		World.MainMenu();
		if (solved) UserData.UnlockGame(GameId.GAME26_1);
		// The static cache keeps its value between theory rows, so it is reset to -1 (no code
		// matched) before each row.
		CachePool.data_26_1_type = -1;
		Block26_1[] blocks = new Block26_1[2];
		Engine.Build(() =>
		{
			Game26_1 game = World.Game<Game26_1>(GameId.GAME26_1, "26");
			for (int i = 0; i < 2; i++)
			{
				blocks[i] = World.Add<Block26_1>("Block", game.transform);
				blocks[i].sprites = new SpriteRenderer[3];
				for (int k = 0; k < 3; k++) blocks[i].sprites[k] = World.Add<SpriteRenderer>("Tally", blocks[i].transform);
			}
			game.blocks = blocks;
			game.answers = new[] { 1, 2 };
			// Per the rows: taps of (1, 2) match answers and give type 0 with an unlock, (0, 1)
			// match lionCodes and give type 2 with the lion achievement, and (3, 3) match
			// ticketCodes and give type 3.
			game.xiaojieCodes = new[] { 2, 0 };
			game.lionCodes = new[] { 0, 1 };
			game.ticketCodes = new[] { 3, 3 };
			game.lionAchId = AchievementId.lionCode;
			game.unlockAchieve = World.Add<UnlockAchievementTrigger>("Achieve");
		});
		Engine.Frame();
		for (int i = 0; i < a; i++) blocks[0].gameObject.SendMessage("OnBlockClick");
		for (int i = 0; i < b; i++) blocks[1].gameObject.SendMessage("OnBlockClick");
		// Block 0's first tally sprite is active only if block 0 was tapped at least once.
		Assert.Equal(a > 0, blocks[0].sprites[0].gameObject.activeSelf);
		Assert.Equal(type, CachePool.data_26_1_type);
		// The game is unlocked if it started solved, or if the taps matched answers (type 0).
		Assert.Equal(solved || type == 0, UserData.GameIsUnLock(GameId.GAME26_1));
		Assert.Equal(achieve, AchievementManager.GetInstance().IsFinish(AchievementId.lionCode));
		Engine.Advance(1f);
		// After 1 s, rows with no code match stay on level "0" and every other row is on "26", the
		// level passed to World.Game.
		Assert.Equal(type == -1 ? "0" : "26", UserData.CurrentLevel);
	}

	[Fact]
	public void Game27_LeversUnlockWhenTweensFinish()
	{
		Stick27[] s = new Stick27[2];
		Engine.Build(() =>
		{
			// Added directly rather than through World.Game, so the game id is set by hand.
			Game27 game = World.Add<Game27>("Game27");
			game.gameId = GameId.Kesulu_27_GAME;
			for (int i = 0; i < 2; i++)
			{
				s[i] = World.Add<Stick27>("Stick", game.transform);
				s[i].target = World.Go("Lever", s[i].transform).transform;
				s[i].positions = new[] { new Vector2(0, 0), new Vector2(0, 1), new Vector2(0, 2) };
				s[i].coll2d = s[i].gameObject.AddComponent<Collider2D>();
				s[i].tweenPos = s[i].target.gameObject.AddComponent<TweenPosition>();
				EventDelegate.Add(s[i].tweenPos.onFinished, s[i].MoveFinished); // wired in the scene
			}
			game.sticks = s;
			game.answers = new[] { 2, 2 };
			// Stick 0 starts at 1 and stick 1 starts at 3, and both must reach 2.
			game.initPos = new[] { 1, 3 };
		});
		Engine.Frame();
		s[0].gameObject.SendMessage("OnBlockClick");
		s[0].gameObject.SendMessage("OnBlockClick"); // dropped: still moving
		Engine.Advance(1.1f);
		// The assertions pair CurNum 2 with y = 1, which is positions[1].
		Assert.Equal(1f, s[0].target.localPosition.y);
		Assert.False(UserData.GameIsUnLock(GameId.Kesulu_27_GAME));
		s[1].gameObject.SendMessage("OnBlockClick"); // 3 turns back to 2
		Engine.Advance(1.1f);
		Assert.Equal(new[] { 2, 2 }, new[] { s[0].CurNum, s[1].CurNum });
		Assert.True(UserData.GameIsUnLock(GameId.Kesulu_27_GAME));
		// Once the puzzle is solved, the stick's collider is switched off, so later clicks have
		// nothing to hit.
		Assert.False(s[0].coll2d.enabled);
	}

	[Fact]
	public void Game11_2_TrianglesInTheirSlots()
	{
		PropId p1 = PropId.Traingle_Prop_1, p2 = PropId.Traingle_Prop_2;
		Engine.Build(() =>
		{
			World.Camera();
			Game11_2 game = World.Game<Game11_2>(GameId.GAME_11_2_GAME);
			game.propAreas = new PropAreaExtra[2];
			for (int i = 0; i < 2; i++)
			{
				PropAreaExtra area = World.Add<PropAreaExtra>("Slot", null, i * 4 - 2);
				area.gameObject.AddComponent<Collider2D>();
				area.allowList = new[] { p1, p2 };
				area.matchGameIds = new[] { GameId.Traingle_1_GAME, GameId.Traingle_2_GAME };
				// Slot 0 stores under Traingle_Place_1 and slot 1 under the key after it.
				area.key = ExtraKey.Traingle_Place_1 + i;
				game.propAreas[i] = area;
			}
			game.answers = new[] { p1, p2 };
		});
		Engine.Frame();
		UserData.AddProp(p1);
		UserData.AddProp(p2);
		UserData.SelectProp(p2);
		World.Tap(new Vector3(-2, 0)); // wrong slot
		// Placing p2 in slot 0 stores it under that slot's key, unlocks Traingle_2_GAME and
		// removes p2 from the held props.
		Assert.Equal(p2, UserData.GetExtraPropArea(ExtraKey.Traingle_Place_1));
		Assert.True(UserData.GameIsUnLock(GameId.Traingle_2_GAME));
		Assert.False(UserData.HasProp(p2));
		World.Tap(new Vector3(-2, 0)); // take it back
		Assert.True(UserData.HasProp(p2));
		Assert.False(UserData.GameIsUnLock(GameId.Traingle_2_GAME));
		// p2 is still selected here and goes into slot 1, its answer slot; p1 then goes into slot
		// 0.
		World.Tap(new Vector3(2, 0));
		UserData.SelectProp(p1);
		Assert.False(UserData.GameIsUnLock(GameId.GAME_11_2_GAME));
		World.Tap(new Vector3(-2, 0));
		Assert.True(UserData.GameIsUnLock(GameId.GAME_11_2_GAME));
	}

	[Theory]
	[InlineData(typeof(Game12_1), GameId.GAME12_1_GOLD, GameId.GAME12_1_COPPER, GameId.GAME12_1_SILVER)]
	[InlineData(typeof(Game16_1), GameId.GAME16_A, GameId.GAME16_B, GameId.GAME16_C)]
	[InlineData(typeof(Game25), GameId.GAME25_STONE1, GameId.GAME25_STONE2, GameId.GAME25_STONE3, GameId.GAME25_EYE)]
	public void MetaPuzzleNeedsAllSubIds(Type type, params GameId[] subIds)
	{
		// A generic argument cannot come from a runtime Type, so AddComponent<T>() is fetched by
		// reflection and closed over the row's type. Every row uses GAME12_1 as the meta puzzle
		// id.
		Engine.Build(() => ((BaseMiniGame)typeof(GameObject).GetMethod("AddComponent", Type.EmptyTypes)
			.MakeGenericMethod(type).Invoke(World.Go("Game"), null)).gameId = GameId.GAME12_1);
		Engine.Frame();
		foreach (GameId id in subIds)
		{
			// Before each sub-id is unlocked the meta puzzle must still be locked, so only the
			// last sub-id unlocks it.
			Assert.False(UserData.GameIsUnLock(GameId.GAME12_1));
			UserData.UnlockGame(id);
		}
		Assert.True(UserData.GameIsUnLock(GameId.GAME12_1));
	}

	static T SkAnim<T>(string name) where T : Component
	{
		GameObject go = World.Go(name);
		// The SkeletonAnimation is added first, so it is already present when T is added.
		go.AddComponent<SkeletonAnimation>();
		return go.AddComponent<T>();
	}

	[Fact]
	public void Hole17_1_CracksOpenAfterOneTapPerSprite()
	{
		Hole17_1 hole = null;
		Engine.Build(() =>
		{
			World.Camera();
			hole = World.Add<Hole17_1>("Hole");
			hole.spRender = hole.gameObject.AddComponent<SpriteRenderer>();
			hole.sprites = new[] { new Sprite(), new Sprite(), new Sprite() };
			hole.unlockId = GameId.Hole_17_1_GAME;
			hole.moveTrigger = SkAnim<SKAnimTrigger>("Move");
			hole.moveTrigger.turnOn = "move";
			hole.emptyTrigger = SkAnim<SKAnimTrigger>("Empty");
			Area(0, 0, hole);
		});
		Engine.Frame();
		World.Tap(Vector3.zero);
		World.Tap(Vector3.zero);
		Assert.Equal("move", hole.moveTrigger.skAnim.AnimationName);
		// Two taps show the third sprite (index 2); the third tap is what unlocks the hole.
		Assert.Same(hole.sprites[2], hole.spRender.sprite);
		Assert.False(UserData.GameIsUnLock(GameId.Hole_17_1_GAME));
		World.Tap(Vector3.zero);
		Assert.True(UserData.GameIsUnLock(GameId.Hole_17_1_GAME));
	}

	[Fact]
	public void ClickUnlockWaitsForItsGate()
	{
		Engine.Build(() =>
		{
			World.Camera();
			ClickUnlock unlock = World.Add<ClickUnlock>("Unlock");
			unlock.gameId = GameId.GAME16_A;
			unlock.gameIdParam.unlockGameId = GameId.GAME16_B;
			Area(0, 0, unlock);
		});
		Engine.Frame();
		World.Tap(Vector3.zero);
		Assert.False(UserData.GameIsUnLock(GameId.GAME16_A));
		// The first tap did nothing while GAME16_B was locked; after it is unlocked, the same tap
		// unlocks GAME16_A.
		UserData.UnlockGame(GameId.GAME16_B);
		World.Tap(Vector3.zero);
		Assert.True(UserData.GameIsUnLock(GameId.GAME16_A));
	}

	[Fact]
	public void SKAnimPlayUnlockCountsPlayedClicks()
	{
		Engine.Build(() =>
		{
			World.Camera();
			SimpleSkAnimCtl ctl = SkAnim<SimpleSkAnimCtl>("Npc");
			ctl.idle = "idle";
			ctl.click = "click";
			SKAnimPlayUnlock unlock = World.Add<SKAnimPlayUnlock>("Unlock");
			unlock.gameId = GameId.GAME16_A;
			unlock.skAnimCtl = ctl;
			Area(0, 0, ctl);
		});
		Engine.Frame();
		for (int i = 0; i < 3; i++)
		{
			Assert.False(UserData.GameIsUnLock(GameId.GAME16_A));
			World.Tap(Vector3.zero);
			// The tap during the click animation is ignored, and the 1.1 s advance lets the
			// animation end, so each loop counts one click and three loops unlock the game.
			World.Tap(Vector3.zero); // still playing: not counted
			Engine.Advance(1.1f);
		}
		Assert.True(UserData.GameIsUnLock(GameId.GAME16_A));
	}
}
