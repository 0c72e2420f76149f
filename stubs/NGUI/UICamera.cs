// Stand-in for NGUI 3.x: UICamera (the UI camera and the object under the pointer).
using System.Collections.Generic;
using UnityEngine;

public class UICamera : MonoBehaviour
{
	static readonly List<UICamera> mList = new List<UICamera>();

	// The object under the pointer; the host or tests set it before sending drag messages.
	public static GameObject hoveredObject;

	// The Camera on the first enabled UICamera of an active object.
	public static Camera mainCamera
	{
		get
		{
			for (int i = 0; i < mList.Count; i++)
			{
				UICamera ui = mList[i];
				if (ui != null && ui.enabled)
				{
					Camera cam = ui.GetComponent<Camera>();
					if (cam != null) return cam;
				}
			}
			return null;
		}
	}

	void OnEnable()
	{
		if (!mList.Contains(this)) mList.Add(this);
	}

	void OnDisable()
	{
		mList.Remove(this);
	}
}
