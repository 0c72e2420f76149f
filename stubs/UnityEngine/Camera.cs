// Stand-in for UnityEngine.Camera (Unity 5.x): an orthographic camera looking along +z, rotation ignored.
namespace UnityEngine
{
	public class Camera : Behaviour
	{
		// Half the view height in world units.
		public float orthographicSize = 5f;
		public float nearClipPlane = 0.3f;
		public int targetDisplay;

		// The first enabled Camera on an active object (Unity uses the "MainCamera" tag; there are no tags here).
		public static Camera main
		{
			get
			{
				foreach (Object o in Object.FindObjectsOfType(typeof(Camera)))
				{
					Camera c = o as Camera;
					if (c != null && c.enabled) return c;
				}
				return null;
			}
		}

		public float aspect { get { return Screen.height > 0 ? (float)Screen.width / Screen.height : 1f; } }

		// Screen (0,0) bottom-left, (Screen.width, Screen.height) top-right; z = world distance in front of the camera.
		public Vector3 WorldToScreenPoint(Vector3 position)
		{
			Vector3 p = transform.position;
			float h = orthographicSize, w = orthographicSize * aspect;
			float sx = (position.x - p.x + w) / (2f * w) * Screen.width;
			float sy = (position.y - p.y + h) / (2f * h) * Screen.height;
			return new Vector3(sx, sy, position.z - p.z);
		}

		public Vector3 ScreenToWorldPoint(Vector3 position)
		{
			Vector3 p = transform.position;
			float h = orthographicSize, w = orthographicSize * aspect;
			float wx = p.x + (position.x / Screen.width * 2f - 1f) * w;
			float wy = p.y + (position.y / Screen.height * 2f - 1f) * h;
			return new Vector3(wx, wy, p.z + position.z);
		}

		// Starts on the near plane under the screen point, pointing along +z.
		public Ray ScreenPointToRay(Vector3 position)
		{
			return new Ray(ScreenToWorldPoint(new Vector3(position.x, position.y, nearClipPlane)), Vector3.forward);
		}
	}
}
