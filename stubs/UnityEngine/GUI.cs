// Stand-in for UnityEngine.GUI and GUILayout (Unity 5.x immediate-mode GUI): labels are recorded in Engine.GuiLabels.
namespace UnityEngine
{
	public static class GUI
	{
		public static Color color { get; set; } = Color.white;
	}

	public static class GUILayout
	{
		public static void Label(string text, params GUILayoutOption[] options) { Engine.GuiLabels.Add(text); }
		public static void BeginArea(Rect screenRect) { }
		public static void EndArea() { }
	}

	public sealed class GUILayoutOption
	{
	}
}
