using UnityEngine;

/// <summary>
/// Builds the few scene objects a job reads and plays the player's touches on them.
/// </summary>
public static class World
{
	public static GameObject Go(string name, Transform parent = null, float x = 0, float y = 0)
	{
		GameObject go = new GameObject(name);
		if (parent != null)
			go.transform.parent = parent;
		go.transform.position = new Vector3(x, y, 0);
		return go;
	}

	public static T Add<T>(string name, Transform parent = null, float x = 0, float y = 0) where T : Component
	{
		return Go(name, parent, x, y).AddComponent<T>();
	}

	/// <summary>Starts the program as the host does: the logo scene, then the main menu.</summary>
	public static void MainMenu()
	{
		Scenes.Register();
		Application.LoadLevel(0);
		Engine.Advance(4f);
	}

	/// <summary>A puzzle object ("Puzzle") for that game, returning to levelFrom once solved.</summary>
	public static T Game<T>(GameId id, string levelFrom = "") where T : BaseMiniGame
	{
		T game = Add<T>("Puzzle");
		game.gameId = id;
		game.levelFrom = levelFrom;
		return game;
	}

	/// <summary>An orthographic main camera at the origin (size 5 on a 1280x720 screen).</summary>
	public static Camera Camera()
	{
		Camera camera = Add<Camera>("Main Camera");
		camera.transform.position = new Vector3(0, 0, -10);
		return camera;
	}

	public static Vector2 Screen(Vector3 world)
	{
		return UnityEngine.Camera.main.WorldToScreenPoint(world);
	}

	public static void Tap(Vector3 world)
	{
		Vector2 p = Screen(world);
		FingerGestures.Touch(0, p);
		Engine.Frame();
		FingerGestures.Release(0, p);
		Engine.Frame();
	}

	public static void Drag(Vector3 from, Vector3 to)
	{
		Vector2 a = Screen(from), b = Screen(to);
		FingerGestures.Touch(0, a);
		Engine.Frame();
		FingerGestures.Move(0, (a + b) * 0.5f);
		Engine.Frame();
		FingerGestures.Move(0, b);
		Engine.Frame();
		FingerGestures.Release(0, b);
		Engine.Frame();
	}
}
