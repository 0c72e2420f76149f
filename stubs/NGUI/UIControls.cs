// Stand-in for NGUI 3.x: UIButton, UIToggle, UIProgressBar and UISlider (state and onChange lists).
using System.Collections.Generic;
using UnityEngine;

public class UIButton : MonoBehaviour
{
	[SerializeField] bool mIsEnabled = true;

	// A disabled button also switches off the click collider on its object.
	public bool isEnabled
	{
		get { return enabled && mIsEnabled; }
		set
		{
			mIsEnabled = value;
			Collider c = GetComponent<Collider>();
			if (c != null) c.enabled = value;
			Collider2D c2 = GetComponent<Collider2D>();
			if (c2 != null) c2.enabled = value;
		}
	}
}

public class UIToggle : MonoBehaviour
{
	public List<EventDelegate> onChange = new List<EventDelegate>();

	// Toggles of one non-zero group form a radio group.
	public int group = 0;

	[SerializeField] bool mIsActive;

	// Setting a different value turns the other active toggles of its group off when on, then runs
	// onChange.
	public bool value
	{
		get { return mIsActive; }
		set
		{
			if (mIsActive == value) return;
			if (value && group != 0)
				foreach (UIToggle other in (UIToggle[])FindObjectsOfType(typeof(UIToggle)))
					if (other != this && other.group == group) other.value = false;
			mIsActive = value;
			EventDelegate.Execute(onChange);
		}
	}

	// NGUI's click message flips the toggle.
	void OnClick()
	{
		if (enabled) value = !value;
	}
}

public class UIProgressBar : MonoBehaviour
{
	// The bar whose onChange is running.
	public static UIProgressBar current;

	public List<EventDelegate> onChange = new List<EventDelegate>();

	[SerializeField] float mValue = 1f;

	// 0..1; setting a different value runs onChange with current set to this bar.
	public float value
	{
		get { return mValue; }
		set
		{
			float v = Mathf.Clamp01(value);
			if (mValue == v) return;
			mValue = v;
			UIProgressBar before = current;
			current = this;
			EventDelegate.Execute(onChange);
			current = before;
		}
	}
}

public class UISlider : UIProgressBar
{
}
