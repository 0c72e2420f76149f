// Plays the engine's part: registers the scenes, loads scene 0, runs frames and reads commands from stdin.
//   send <Object> <Method> [arg]   SendMessage to the active object of that name, only what a touch reaches: UICamera's
//                                  event messages (OnClick, OnPress, ...) and public handler methods, as a button's
//                                  EventDelegate calls them; refused for a disabled UIButton and for AndroidPayObject
//   set <Object> <value>           set a UIToggle (true/false) or UISlider (0..1) value, running its onChange
//   key <KeyCode>                  a key press (Escape is the Android back button)
//   tap <x> <y>                    a finger touch and release at that screen position
//   wait <seconds>                 let that much game time pass
//   show                           the active objects with their label texts, buttons and GUI labels
// End of input quits (OnApplicationQuit, PlayerPrefs written). PlayerPrefs file: $UNITY_PLAYERPREFS or
// ~/.local/share/unity-standin/PlayerPrefs.txt.
using System;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Text;
using UnityEngine;

public static class Program
{
	// The messages UICamera sends to the touched object.
	static readonly string[] touchMessages = { "OnHover", "OnPress", "OnSelect", "OnClick", "OnDoubleClick",
		"OnDragStart", "OnDrag", "OnDragOver", "OnDragOut", "OnDragEnd", "OnDrop", "OnKey", "OnScroll", "OnTooltip" };

	static void Main()
	{
		CultureInfo.DefaultThreadCurrentCulture = CultureInfo.InvariantCulture;
		CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
		string prefs = Environment.GetEnvironmentVariable("UNITY_PLAYERPREFS");
		if (string.IsNullOrEmpty(prefs))
			prefs = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile),
				".local", "share", "unity-standin", "PlayerPrefs.txt");
		Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(prefs)));
		Engine.PrefsPath = prefs;
		Console.WriteLine("# PlayerPrefs: " + prefs + ", platform " + Engine.Platform + ", language " + Engine.SystemLanguage);

		Scenes.Register();
		Application.LoadLevel(0);
		Engine.Frame();
		Console.WriteLine("# scene 0 (logo)");
		Show();
		Engine.Advance(4f);
		Console.WriteLine("# scene 1 (main menu)");
		Show();

		string line;
		while (!Engine.QuitRequested && (line = Console.ReadLine()) != null)
		{
			line = line.Trim();
			if (line.Length == 0 || line.StartsWith("#")) continue;
			Console.WriteLine("> " + line);
			try { Run(line.Split((char[])null, StringSplitOptions.RemoveEmptyEntries)); }
			catch (Exception e) { Console.WriteLine("! " + e.Message); }
		}
		Console.WriteLine(Engine.QuitRequested ? "# Application.Quit" : "# end of input: quit");
		Engine.ApplicationQuit();
	}

	// One typed command; a refused one throws with the reason.
	public static void Run(string[] a)
	{
		switch (a[0])
		{
			case "send":
				// AndroidPayObject hears the device's answers (login, purchases): the player cannot give them
				if (a[1] == "AndroidPayObject") throw new Exception("only the device speaks to AndroidPayObject");
				GameObject go = Need(a[1]);
				UIButton b = go.GetComponent<UIButton>();
				if (b != null && !b.isEnabled) throw new Exception(a[1] + " is a disabled button: NGUI sends it no clicks");
				if (!Reachable(go, a[2])) throw new Exception(a[2] + " is neither a touch message nor a public handler of " + a[1]);
				if (a.Length > 3) go.SendMessage(a[2], (object)string.Join(" ", a, 3, a.Length - 3), SendMessageOptions.RequireReceiver);
				else go.SendMessage(a[2]);
				break;
			case "set":
				GameObject t = Need(a[1]);
				UIToggle toggle = t.GetComponent<UIToggle>();
				UIProgressBar bar = t.GetComponent<UIProgressBar>();
				if (toggle != null) toggle.value = bool.Parse(a[2]);
				else if (bar != null) bar.value = float.Parse(a[2]);
				else throw new Exception(a[1] + " has no UIToggle or UISlider");
				break;
			case "key":
				Engine.KeyDown((KeyCode)Enum.Parse(typeof(KeyCode), a[1], true));
				break;
			case "tap":
				Vector2 p = new Vector2(float.Parse(a[1]), float.Parse(a[2]));
				Input.mousePosition = p;
				FingerGestures.Touch(0, p);
				Engine.Frame();
				FingerGestures.Release(0, p);
				break;
			case "wait":
				Engine.Advance(float.Parse(a[1]));
				break;
			case "show":
				Show();
				return;
			default:
				throw new Exception("unknown command " + a[0] + " (send, set, key, tap, wait, show)");
		}
		for (int i = 0; i < 5; i++) Engine.Frame();
	}

	static bool Reachable(GameObject go, string method)
	{
		if (Array.IndexOf(touchMessages, method) >= 0) return true;
		foreach (Component c in go.GetComponents<Component>())
			foreach (MethodInfo m in c.GetType().GetMethods(BindingFlags.Public | BindingFlags.Instance))
				if (m.Name == method && !m.DeclaringType.IsAssignableFrom(typeof(MonoBehaviour))) return true;
		return false;
	}

	static GameObject Need(string name)
	{
		GameObject go = GameObject.Find(name);
		if (go == null) throw new Exception("no active object named " + name);
		return go;
	}

	// The tree of active objects: name, label text, button/toggle/slider state.
	static void Show()
	{
		foreach (UnityEngine.Object o in UnityEngine.Object.FindObjectsOfType(typeof(GameObject)))
		{
			GameObject go = (GameObject)o;
			if (go.transform.parent == null) Show(go.transform, 0);
		}
		foreach (string s in Engine.GuiLabels) Console.WriteLine("  GUI: " + s);
	}

	static void Show(Transform t, int depth)
	{
		if (!t.gameObject.activeSelf) return;
		StringBuilder sb = new StringBuilder(new string(' ', 2 + depth * 2)).Append(t.name);
		UILabel label = t.GetComponent<UILabel>();
		if (label != null && !string.IsNullOrEmpty(label.text)) sb.Append(" \"").Append(label.text.Replace("\n", "\\n")).Append('"');
		UIButton button = t.GetComponent<UIButton>();
		if (button != null) sb.Append(button.isEnabled ? " [button]" : " [button disabled]");
		UIToggle toggle = t.GetComponent<UIToggle>();
		if (toggle != null) sb.Append(" [toggle ").Append(toggle.value ? "on]" : "off]");
		UIProgressBar bar = t.GetComponent<UIProgressBar>();
		if (bar != null) sb.Append(" [slider ").Append(bar.value.ToString("0.##")).Append(']');
		Console.WriteLine(sb);
		for (int i = 0; i < t.childCount; i++) Show(t.GetChild(i), depth + 1);
	}
}
