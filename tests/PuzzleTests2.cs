/*
 * Drives puzzle mini games end to end. Each test builds a scene inside Engine.Build and runs at
 * least one frame before any input. It then plays touches, drags or taps through World and
 * FingerGestures and checks UserData.GameIsUnLock for the game's id. The static helpers supply the
 * shared pieces: box-collided drag areas, template objects with no parent, a DrawLine wired to a
 * template, and single-finger paths over grid cells. Cell strings use one digit per column and
 * row, so paths and tap lists reach only cells 0 to 9 in each direction.
 */
using System;
using UnityEngine;
using Xunit;

/// <summary>Puzzles: chain, blocks and beams, 2x2 rotation, sliding blocks, hex tiles, dials.</summary>
public class PuzzleTests2 : GameTest
{
	// A drag area under the game whose box covers w x h cells around (x, y).
	static void Area<T>(Component game, float x, float y, float w, float h) where T : Component
	{
		// The box is centred on (x, y). For example, Area(game, 1.5f, -1.5f, 4, 4) spans x -0.5 to
		// 3.5 and y -3.5 to 0.5, which holds the centres of cells 00 to 33 when the grid origin is
		// (0, 0).
		World.Add<T>("DragArea", game.transform, x, y).gameObject.AddComponent<Collider2D>().size = new Vector2(w, h);
	}

	// A template object off screen (as a prefab, never touched).
	static T Prefab<T>() where T : Component
	{
		// With a null parent the template sits outside the game's hierarchy, so it is not among
		// the game's children.
		return World.Add<T>("Prefab", null, 50, 50);
	}

	/// <summary>
	/// Builds a DrawLine whose line template is a template Transform object and whose parent field
	/// points at its own transform.
	/// </summary>
	static DrawLine Lines()
	{
		DrawLine d = World.Add<DrawLine>("Lines");
		d.lineInstance = Prefab<Transform>().gameObject;
		d.parent = d.transform;
		return d;
	}

	// One finger drag through the given cells "ij ij ..." (cell (i,j) at o + (i, -j)).
	static void Path(Vector3 o, string cells)
	{
		string[] c = cells.Split(' ');
		for (int k = 0; k < c.Length; k++)
		{
			// Subtracting '0' turns each digit into 0 to 9, and '0' minus the row digit negates
			// the row so rows run downward. For example, "23" with o = (0, 0) goes to world (2,
			// -3) before conversion to screen space.
			Vector2 p = World.Screen(o + new Vector3(c[k][0] - '0', '0' - c[k][1]));
			// Finger 0 touches at the first cell and moves through every later cell, with one
			// frame per step so the game sees each cell in between and not only the end point.
			if (k == 0) FingerGestures.Touch(0, p); else FingerGestures.Move(0, p);
			Engine.Frame();
		}
		// The release repeats the last cell after its Move, so a one-cell string touches and
		// releases in place.
		FingerGestures.Release(0, World.Screen(o + new Vector3(c[c.Length - 1][0] - '0', '0' - c[c.Length - 1][1])));
		Engine.Frame();
	}

	[Fact]
	public void Game7_1_ChainSolvesWhenColoursMatch()
	{
		Engine.Build(() =>
		{
			World.Camera();
			Game7_1 game = World.Game<Game7_1>(GameId.GAME7_1);
			game.terrainList = World.Add<QuetzalTerrain>("Terrain", game.transform);
			game.terrainList.parent = game.terrainList.transform;
			game.quetzalList = World.Add<QuetzalList>("Chain", game.transform);
			game.quetzalList.terrain = game.terrainList;
			game.quetzalList.terrainObj = Prefab<QuetzalItem>().gameObject;
			game.quetzalList.parent = World.Go("Pieces").transform;
			game.quetzalList.drawLine = Lines();
			Area<DragArea>(game, 1.5f, -1.5f, 4, 4);
		});
		// One frame runs before input so the game's own startup has run against the wiring above.
		Engine.Frame();
		Vector3 o = Vector3.zero;
		Path(o, "00 11");                            // diagonal: refused
		Path(o, "10 11");                            // a middle piece: not draggable
		Path(o, "00 01 02 03 13 12 22 23 33 32");    // the head leads the chain round
		Assert.False(UserData.GameIsUnLock(GameId.GAME7_1));
		Path(o, "01 11 21");                         // the red tail onto the red cell
		Assert.True(UserData.GameIsUnLock(GameId.GAME7_1));
	}

	[Fact]
	public void Game10_1_BeamReachesTargetOnceColumnIsCleared()
	{
		TriggerObject target = null;
		Engine.Build(() =>
		{
			World.Camera();
			Game10_1 game = World.Game<Game10_1>(GameId.GAME10_1);
			// Both fields are layer masks and must match the layers set below: 1 << 8 for the
			// blocks on layer 8 and 1 << 9 for the target on layer 9.
			game.checkLayer = 1 << 8;
			game.endLayer = 1 << 9;
			Terrain10_1 t = World.Add<Terrain10_1>("Blocks", game.transform);
			t.terrain = World.Add<BaseTerrain>("Grid");
			t.terrain.parent = t.terrain.transform;
			t.parent = t.transform;
			GameObject block = Prefab<Block10_1Item>().gameObject;
			block.AddComponent<Collider2D>();
			block.layer = 8;
			// The same block template fills all five terrain entries.
			t.terrainObj = new[] { block, block, block, block, block };
			game.terrain = t;
			game.drawLine = Lines();
			// The emitter at (3, -4.5) and the target at (3, 1.5) share x = 3, so the beam has to
			// pass column 3, cells 30 to 33.
			game.bottomPoints = new[] { World.Go("Emitter", null, 3, -4.5f).transform };
			target = World.Add<TriggerObject>("Target", null, 3, 1.5f);
			target.gameObject.AddComponent<Collider2D>();
			target.gameObject.layer = 9;
			game.triggers = new[] { target };
			Area<DragArea>(game, 1.5f, -1.5f, 4, 4);
		});
		Engine.Frame();
		Vector3 o = Vector3.zero;
		Path(o, "33 23");            // column 3 still blocked at (3,1)
		Path(o, "20 10");
		Path(o, "21 20");            // a disabled block stays
		Assert.False(target.IsTurnOn);
		Assert.False(UserData.GameIsUnLock(GameId.GAME10_1));
		// This path ends at cell 20, the cell the earlier "20 10" drag started from; only after it
		// does the target turn on.
		Path(o, "31 30 20");
		Assert.True(target.IsTurnOn);
		Assert.True(UserData.GameIsUnLock(GameId.GAME10_1));
	}

	[Fact]
	public void ChessmanGame_RotationsMakeThePlus()
	{
		Engine.Build(() =>
		{
			World.Camera();
			ChessmanGame game = World.Game<ChessmanGame>(GameId.GAME21_1);
			game.terrain = World.Add<BaseTerrain>("Grid", game.transform, -2, 2);
			game.terrain.parent = game.terrain.transform;
			// A 5x5 grid with its origin at (-2, 2) fits inside the 5x5 drag area centred on (0,
			// 0), which spans -2.5 to 2.5.
			game.terrain.hCount = game.terrain.vCount = 5;
			GameObject piece = Prefab<ChessmanItem>().gameObject;
			piece.GetComponent<ChessmanItem>().tweenPos = piece.AddComponent<TweenPosition>();
			game.quetzalList = World.Add<ChessmanList>("Pieces", game.transform);
			game.quetzalList.terrain = game.terrain;
			game.quetzalList.itemPrefab = piece;
			game.frame = World.Go("Frame").transform;
			Area<DragArea>(game, 0, 0, 5, 5);
		});
		Engine.Frame();
		Vector3 o = new Vector3(-2, 2);
		string taps = "00 44 10 10 44 21 21 12 12 01 01 03 03 11 11 02 02 30 30 33 33 32 32 23 23 23 31 31";
		foreach (string c in taps.Split(' '))
		{
			// With o = (-2, 2), the cell "ij" is tapped at (-2 + i, 2 - j); for example, "44" is
			// (2, -2).
			World.Tap(o + new Vector3(c[0] - '0', '0' - c[1]));
			// "44" appears twice in the list, and after each of those taps the puzzle must still
			// be locked.
			if (c == "44") Assert.False(UserData.GameIsUnLock(GameId.GAME21_1));
		}
		// The unlock is checked only after 0.5 s of game time has passed since the last tap.
		Engine.Advance(0.5f);
		Assert.True(UserData.GameIsUnLock(GameId.GAME21_1));
	}

	[Fact]
	public void Game19_2_HeroEscapesOnceThePathIsCleared()
	{
		Terrain19_2 t = null;
		Engine.Build(() =>
		{
			World.Camera();
			Game19_2 game = World.Game<Game19_2>(GameId.Door_19_GAME);
			game.terrain = t = World.Add<Terrain19_2>("Board", game.transform, -4, 3);
			t.hCount = 8;
			t.vCount = 6;
			// The 8x6 board: first cell (column + row * 8), H/V and length; * hero, lower case hidden walls.
			t.blocks = Array.ConvertAll("17H2* 3V3 34H3 24V2 4H2 29V2 6v2 7v2 30v3 31v3".Split(' '), s =>
			{
				// The digits before the first H/V letter give the cell index, the letter's case
				// sets showSp, and the digit after it gives the length. For example, "17H2*" is
				// index 17 = column 1 + row 2 * 8, horizontal, length 2, shown, hero, which is why
				// the hero is looked up at EgoPoint2(1, 2).
				int n = s.IndexOfAny("HVhv".ToCharArray());
				return new BlockValue19_2
				{
					index = int.Parse(s.Substring(0, n)), direction = char.ToUpper(s[n]) == 'H' ? Block19_2.Direction.Horizontal : Block19_2.Direction.Vertical,
					count = s[n + 1] - '0', isHero = s.EndsWith("*"), showSp = char.IsUpper(s[n])
				};
			});
			Block19_2 b = Prefab<Block19_2>();
			GameObject block = b.gameObject;
			b.spRender = World.Add<SpriteRenderer>("Sprite", block.transform);
			b.wugong = World.Go("Wugong", block.transform);
			b.wugongEffect = b.wugong.AddComponent<TweenPosition>();
			b.wugongEffect.enabled = false;
			// Both sprite arrays are one shared array of three null entries.
			b.hSprites = b.vSprites = new Sprite[3];
			t.terrainObj = block;
			Area<DragAreaNew>(game, 0, 0, 8, 6);
		});
		Engine.Frame();
		Engine.Frame();
		// Two frames have passed by now, and the hero is fetched by its board cell.
		Block19_2 hero = t.GetItemByIndex(new EgoPoint2(1, 2));
		EventDelegate.Add(hero.wugongEffect.onFinished, hero.MoveOutFinish); // wired as in the scene
		// The board origin (-4, 3) plus half a cell, so "12" lands on the centre of column 1, row
		// 2: (-2.5, 0.5).
		Vector3 o = new Vector3(-3.5f, 2.5f);        // cell centres
		Path(o, "12 62");                            // blocked by the bar in column 3
		Assert.Equal(new EgoPoint2(1, 2), hero.index);
		Path(o, "03 00");
		Path(o, "24 04");
		Path(o, "30 33");
		Path(o, "12 62");
		Assert.Equal(new EgoPoint2(6, 2), hero.index);
		Assert.False(UserData.GameIsUnLock(GameId.Door_19_GAME));  // waits for the exit tween
		// Advancing 1.5 s lets the hero's exit tween finish and call MoveOutFinish, and only after
		// that is the door game unlocked.
		Engine.Advance(1.5f);
		Assert.True(UserData.GameIsUnLock(GameId.Door_19_GAME));
	}

	[Fact]
	public void Game13_1_SwapsLightEveryEdge()
	{
		Engine.Build(() =>
		{
			World.Camera();
			Game13_1 game = World.Game<Game13_1>(GameId.GAME13_LAND);
			game.row = 1;
			game.maxCount = 3;
			// Tiles A (yellow down), C (blue up), B (yellow up, blue down): solved as A, B, C.
			game.states = new System.Collections.Generic.List<string> { "0,0,0,1", "2", "1,0,0,2" };
			CystaluxItem seg = Prefab<CystaluxItem>();
			seg.spRender = seg.gameObject.AddComponent<SpriteRenderer>();
			Block13_1 b = Prefab<Block13_1>();
			GameObject tile = b.gameObject;
			tile.AddComponent<Collider2D>();
			tile.AddComponent<DragCystalux>();
			b.prefab = seg.gameObject;
			b.yellow = new Sprite[2];
			b.blue = new Sprite[2];
			b.background = new Sprite[2];
			b.spRender = tile.AddComponent<SpriteRenderer>();
			b.playTweens = tile.AddComponent<PlayUITweens>();
			b.parent = World.Go("Segments", tile.transform).transform;
			b.child = World.Go("Child", tile.transform);
			game.prefab = tile;
		});
		// 0.2 s of game time passes before the first drag.
		Engine.Advance(0.2f);
		Vector3 o = new Vector3(1, 0);              // tiles at (1,0), (1,-1), (1,-2)
		Path(o, "00 02");                            // A <-> B: B, C, A
		Engine.Advance(0.2f);
		// One swap leaves the order B, C, A, so the game stays locked.
		Assert.False(UserData.GameIsUnLock(GameId.GAME13_LAND));
		Path(o, "00 02");                            // back to A, C, B
		Path(o, "01 02");                            // A, B, C
		Assert.True(UserData.GameIsUnLock(GameId.GAME13_LAND));
	}

	[Fact]
	public void Game20_1_DialsSolveAtTheirAngles()
	{
		RotationTrigger[] d = new RotationTrigger[4];
		Engine.Build(() =>
		{
			World.Camera();
			Game20_1 game = World.Game<Game20_1>(GameId.GAME20_1);
			// Starting angles for red, yellow, green and blue, in that order.
			int[] start = { 270, 0, 180, 270 };
			for (int i = 0; i < 4; i++)
			{
				// The dials sit at x = -3, -1, 1 and 3.
				d[i] = World.Add<RotationTrigger>("Dial", game.transform, i * 2 - 3);
				d[i].transform.eulerAngles = new Vector3(0, 0, start[i]);
				d[i].gameObject.AddComponent<Collider2D>();
				// Each dial's ClickArea lists only that dial, so a tap reaches only its own
				// RotationTrigger.
				d[i].gameObject.AddComponent<ClickArea>().GetComponent<TriggerControll>().triggers = new TriggerObject[] { d[i] };
			}
			// Only the red dial gets a TweenRotation, and it stays disabled until that dial is
			// tapped.
			d[0].tweenRot = d[0].gameObject.AddComponent<TweenRotation>();
			d[0].tweenRot.enabled = false;
			game.red = d[0]; game.yellow = d[1]; game.green = d[2]; game.blue = d[3];
		});
		Engine.Frame();
		World.Tap(d[1].transform.position);          // yellow 0 -> 90, red still 270
		Engine.Advance(1.5f);
		Assert.False(UserData.GameIsUnLock(GameId.GAME20_1));
		World.Tap(d[0].transform.position);          // red 270 -> 360 through its tween
		Engine.Advance(1.5f);
		Assert.True(UserData.GameIsUnLock(GameId.GAME20_1));
	}
}
