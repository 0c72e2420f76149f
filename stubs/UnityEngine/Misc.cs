// Stand-in for small UnityEngine helpers (Unity 5.x): TextEditor (clipboard copy), GUIContent, Gizmos.
namespace UnityEngine
{
	public class GUIContent
	{
		public string text;
		public GUIContent() { text = ""; }
		public GUIContent(string text) { this.text = text; }
	}

	public class TextEditor
	{
		// The system clipboard: what the last Copy put there.
		public static string Clipboard = "";

		public GUIContent content = new GUIContent();
		private bool selected;

		public void SelectAll() { selected = true; }

		public void Copy()
		{
			if (selected && content != null) Clipboard = content.text ?? "";
		}
	}

	public static class Gizmos
	{
		// Editor-only drawing: nothing to draw here.
		public static void DrawLine(Vector3 from, Vector3 to) { }
	}
}
