/*
 * Builds each puzzle by hand inside Engine.Build and then plays it with World.Tap and World.Drag.
 * The game comes from World.Game with its id and "3", the level to go back to, plus the cells,
 * sliders or mirrors it reads. Every test first makes a wrong move and checks that the id is still
 * locked a second later. It then plays the solving moves and checks the unlock, the return to
 * level 3 a second after it and that Puzzle is gone. Cells sit one unit apart behind 0.8-unit
 * colliders, so a tap at a centre hits one cell only.
 */
using UnityEngine;
using Xunit;

/// <summary>Puzzles: a wrong move leaves the game locked, the solving moves unlock it and go back to levelFrom.</summary>
public class PuzzleTests1 : GameTest
{
	// The main menu (MainControl, UI) is up, as when a level was entered from it; then a world camera.
	static void Boot()
	{
		World.MainMenu();
		World.Camera();
	}

	static T Tappable<T>(string name, Transform parent, float x, float y) where T : Component
	{
		GameObject go = World.Go(name, parent, x, y);
		// The collider is what World.Tap hits, and 0.8 leaves gaps between neighbours one unit
		// apart.
		go.AddComponent<Collider2D>().size = new Vector2(0.8f, 0.8f);
		return go.AddComponent<T>();
	}

	// A switch cell: SpriteRenderer + SwitchSpriteTrigger + collider + Block9_1.
	static Block9_1 Cell(Transform parent, float x, float y)
	{
		GameObject go = World.Go("Cell", parent, x, y);
		go.AddComponent<SpriteRenderer>();
		go.AddComponent<SwitchSpriteTrigger>();
		go.AddComponent<Collider2D>().size = new Vector2(0.8f, 0.8f);
		return go.AddComponent<Block9_1>();
	}

	static void AssertLocked(GameId id)
	{
		// A second of engine time lets any delayed check or return run, so a wrong move cannot
		// pass just by being checked too early.
		Engine.Advance(1f);
		Assert.False(UserData.GameIsUnLock(id));
	}

	// Unlocked, then after backDelay the level it came from is loaded (the puzzle is gone).
	static void AssertSolved(GameId id)
	{
		// The unlock is immediate, while the return to level 3 needs the second after it.
		Assert.True(UserData.GameIsUnLock(id));
		Engine.Advance(1f);
		Assert.Equal("3", UserData.CurrentLevel);
		Assert.Null(GameObject.Find("Puzzle"));
	}

	/// <summary>
	/// Maps an index to a 2x2 position: 0 to (0,0), 1 to (1,0), 2 to (0,-1) and 3 to (1,-1).
	/// </summary>
	static Vector3 Cell(int i) { return new Vector3(i % 2, -(i / 2), 0); }

	[Fact]
	public void Game2_1_SlidersDraggedToTheirStepsUnlock()
	{
		Boot();
		Game2_1 game = null;
		EgoDragSlide[] slides = new EgoDragSlide[4];
		Engine.Build(() =>
		{
			game = World.Game<Game2_1>(GameId.GAME2_1, "3");
			for (int i = 0; i < 4; i++)
			{
				// There are four sliders at y 3, 1, -1 and -3. Each runs 3 units from x -1.5 to
				// 1.5, with its handle at the start.
				EgoDragSlide s = slides[i] = World.Add<EgoDragSlide>("Slide" + i, game.transform, 0, 3 - 2 * i);
				s.gameObject.AddComponent<Collider2D>().size = new Vector2(3.4f, 1f);
				s.handle = World.Go("Handle", s.transform, -1.5f, 3 - 2 * i).transform;
				s.startPoint = World.Go("Start", s.transform, -1.5f, 3 - 2 * i).transform;
				s.endPoint = World.Go("End", s.transform, 1.5f, 3 - 2 * i).transform;
			}
			game.slides = slides;
		});
		Engine.Frame();
		// answers {1,3,2,1}: step n sits at x = -1.5 + n
		World.Drag(new Vector3(-1.5f, 3), new Vector3(0.4f, 3));
		// Dragging to x 0.4 snaps to step 2 at x 0.5, which is not slide 0's answer 1.
		Assert.Equal(2, slides[0].CurrentStep);
		AssertLocked(GameId.GAME2_1);
		int[] answers = { 1, 3, 2, 1 };
		for (int i = 0; i < 4; i++)
			World.Drag(slides[i].handle.position, new Vector3(-1.5f + answers[i] + 0.2f, 3 - 2 * i));
		// Step 1 sits at x -0.5, one third of the 3-unit run, so Value is 1/3.
		Assert.Equal(1f / 3, slides[0].Value, 4);
		AssertSolved(GameId.GAME2_1);
	}

	[Fact]
	public void Game3_1_FlowersTappedToTheAnswerUnlock()
	{
		Boot();
		LoopActive[] flowers = new LoopActive[4];
		Engine.Build(() =>
		{
			Game3_1 game = World.Game<Game3_1>(GameId.GAME3_1, "3");
			for (int i = 0; i < 4; i++)
			{
				// Flowers sit at x -3, -1, 1 and 3. Each tap moves a flower to its next variant,
				// so one tap on flower 1 shows variant 1.
				flowers[i] = Tappable<LoopActive>("Flower" + i, game.transform, 2 * i - 3, 0);
				flowers[i].gameObject.AddComponent<MouseArea>();
				flowers[i].objects = new GameObject[4];
				for (int k = 0; k < 4; k++)
					flowers[i].objects[k] = World.Go("Variant" + k, flowers[i].transform);
			}
			game.flowers = flowers;
		});
		Engine.Frame();
		World.Tap(flowers[1].transform.position);
		Assert.True(flowers[1].objects[1].activeSelf);
		AssertLocked(GameId.GAME3_1);
		// answer "1,4,2,3": indices 0,3,1,2
		int[] taps = { 0, 2, 1, 2 };
		for (int i = 0; i < 4; i++)
			for (int k = 0; k < taps[i]; k++)
				World.Tap(flowers[i].transform.position);
		// Once solved, the flowers stop taking taps.
		Assert.False(flowers[0].canClick);
		AssertSolved(GameId.GAME3_1);
	}

	[Fact]
	public void Game5_1_BeamsSplitAtMirrorsTurnedTo45DegreesReachTheEnd()
	{
		Boot();
		Game5_1 game = null;
		Transform[] mirrors = new Transform[2];
		Engine.Build(() =>
		{
			game = World.Game<Game5_1>(GameId.GAME5_1, "3");
			// The beams start at (-4, 1) and (-4, -1). End lies across y -4 on layer 9, and the
			// mirrors are on layer 8, which is checkLayer.
			game.greenPoint = World.Go("Green", game.transform, -4, 1).transform;
			game.redPoint = World.Go("Red", game.transform, -4, -1).transform;
			game.checkLayer = 1 << 8;
			game.endLayer = 1 << 9;
			GameObject end = World.Go("End", game.transform, 0, -4);
			end.layer = 9;
			end.AddComponent<Collider2D>().size = new Vector2(10, 1);
			game.lights = new[] { World.Go("L0", game.transform), World.Go("L1", game.transform), World.Go("L2", game.transform) };
			game.drawLine = World.Add<DrawLine>("Lines", game.transform);
			game.drawLine.parent = game.drawLine.transform;
			game.drawLine.lineInstance = World.Go("Line");
			game.drawLine.lineInstance.AddComponent<LineRenderer>();
			// Thin mirrors in the beams turning 45 degrees a tap: green's upright, red's flat (both block).
			for (int m = 0; m < 2; m++)
			{
				// Mirror 0 sits at (-2, 1) in green's row and mirror 1 at (2, -1) in red's row,
				// starting at 0 and 90 degrees.
				MouseArea mirror = Tappable<MouseArea>("Mirror" + m, game.transform, 4 * m - 2, 1 - 2 * m);
				mirror.GetComponent<Collider2D>().size = new Vector2(0.2f, 1.2f);
				mirror.gameObject.layer = 8;
				RotationScript turn = mirror.gameObject.AddComponent<RotationScript>();
				turn.speed = 45;
				turn.initRotation = new Vector3(0, 0, 90 * m);
				mirrors[m] = mirror.transform;
			}
		});
		Engine.Frame();
		Assert.DoesNotContain(game.lights, l => l.activeSelf);
		// "/" splits the red beam up and away from the end
		World.Tap(mirrors[1].position);
		// One 45-degree tap takes mirror 1 from 90 to 135 degrees.
		Assert.Equal(135, mirrors[1].eulerAngles.z);
		AssertLocked(GameId.GAME5_1);
		Assert.DoesNotContain(game.lights, l => l.activeSelf);
		// "\" splits both down onto the end
		World.Tap(mirrors[1].position);
		// Two more taps bring mirror 1 to 225 degrees and light 1 comes on; one tap then takes
		// mirror 0 from 0 to 45 degrees for light 2.
		World.Tap(mirrors[1].position);
		Assert.True(game.lights[1].activeSelf);
		World.Tap(mirrors[0].position);
		Assert.True(game.lights[2].activeSelf);
		AssertSolved(GameId.GAME5_1);
	}

	[Fact]
	public void Game6_1_LightsOutTapsLightEveryCell()
	{
		Boot();
		Engine.Build(() =>
		{
			Game6_1 game = World.Game<Game6_1>(GameId.GAME6_1, "3");
			BlockList6_1 list = game.blockList = World.Add<BlockList6_1>("List", game.transform, -1, 1);
			// 3x3, the centre cross dark
			list.states = new[] { true, false, true, false, false, false, true, false, true };
			list.prefab = World.Go("Template");
			list.prefab.SetActive(false);
			list.prefab.AddComponent<Animator>();
			list.prefab.AddComponent<Collider2D>().size = new Vector2(0.8f, 0.8f);
			list.prefab.AddComponent<Block6_1>();
		});
		Engine.Frame();
		World.Tap(new Vector3(-1, 1));
		AssertLocked(GameId.GAME6_1);
		World.Tap(new Vector3(-1, 1));
		// The second corner tap undoes the first. The centre tap toggles the centre and its four
		// neighbours, exactly the dark cross, so every cell is lit.
		World.Tap(Vector3.zero);
		AssertSolved(GameId.GAME6_1);
	}

	// 2x2 switches all off, answer: cells 0 and 3 on (Game19_1: panel 1 = cells 0,1, panel 2 = cells 2,3).
	// Leaving after a wrong move and coming back keeps the switches (CachePool).
	[Theory]
	[InlineData("Game9_1", GameId.GAME9_1)]
	[InlineData("Game15_1", GameId.GAME15_1)]
	[InlineData("Game7_3", GameId.GAME7_3)]
	[InlineData("Game19_1", GameId.GAME19_1)]
	[InlineData("Game20_2_1", GameId.GAME20_2)]
	public void SwitchPuzzles_TheAnswerPatternUnlocks(string kind, GameId id)
	{
		Boot();
		// The switches start all off, and the answer turns on cells 0 and 3.
		bool[] off = new bool[4], answers = { true, false, false, true };
		void Build()
		{
			BaseMiniGame game = kind switch
			{
				"Game9_1" => World.Game<Game9_1>(id, "3"), "Game15_1" => World.Game<Game15_1>(id, "3"), "Game7_3" => World.Game<Game7_3>(id, "3"),
				"Game19_1" => World.Game<Game19_1>(id, "3"), _ => World.Game<Game20_2_1>(id, "3")
			};
			Block9_1[] cells = new Block9_1[4];
			// Only Game7_3 and Game19_1 are given prebuilt cells; Game9_1 and Game20_2_1 make
			// theirs from a prefab.
			for (int i = 0; i < 4 && (game is Game7_3 || game is Game19_1); i++)
				cells[i] = Cell(game.transform, Cell(i).x, Cell(i).y);
			if (game is Game9_1 g9)
			{
				g9.answers = answers;
				g9.blockList = World.Add<BlockList9_1>("List", game.transform);
				g9.blockList.hCount = g9.blockList.vCount = 2;
				g9.blockList.states = off;
				// The inactive prefab at the origin is only a template for the list's cells.
				g9.blockList.prefab = Cell(null, 0, 0).gameObject;
				g9.blockList.prefab.SetActive(false);
			}
			else if (game is Game7_3 g7)
			{
				g7.blocks = cells;
				g7.answers = answers;
			}
			else if (game is Game19_1 g19)
			{
				g19.blocks1 = new[] { cells[0], cells[1] };
				g19.blocks2 = new[] { cells[2], cells[3] };
				g19.states1 = g19.states2 = new bool[2];
				g19.answers1 = new[] { true, false };
				g19.answers2 = new[] { false, true };
			}
			else if (game is Game20_2_1 g20)
			{
				// The prefab is built at (100, 100), away from every tap, and copies go to the
				// four childList places.
				g20.prefab = Cell(null, 100, 100).gameObject;
				g20.childList = new Transform[4];
				for (int i = 0; i < 4; i++)
					g20.childList[i] = World.Go("Place", game.transform, Cell(i).x, Cell(i).y).transform;
				g20.states = off;
				g20.answers = answers;
			}
		}
		Engine.Build(Build);
		Engine.Frame();
		World.Tap(Cell(1));
		AssertLocked(id);
		// Destroying the puzzle and building it again is the leave-and-return.
		Object.Destroy(GameObject.Find("Puzzle"));
		Engine.Frame();
		Engine.Build(Build);
		Engine.Frame();
		// Cell 1 is still on from before the rebuild, so this tap turns it off. Cell 0 alone still
		// fails, and adding cell 3 matches the answer.
		World.Tap(Cell(1));
		World.Tap(Cell(0));
		AssertLocked(id);
		World.Tap(Cell(3));
		AssertSolved(id);
	}
}
