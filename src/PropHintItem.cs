/*
 * Hint slot for one prop. UpdateProperty loads the icon named by the numeric propId from the
 * prop_hint folder. UpdateState shows the icon and enables the button only when the user has the
 * prop. ClickItem sends hintId upward as ShowHint.
 */
using UnityEngine;

public class PropHintItem : BaseObject 
{
	public const string hintFolder = "prop_hint/";

	public UITexture texture;
	public UITexture noTexture;
	public UIButton btn;

	public string hintId;

	[HideInInspector]
	public PropId propId;

	[HideInInspector]
	public bool isUnlock = true;

	protected override void OnAwake()
	{
		base.OnAwake();
	}
	public void UpdateProperty()
	{
		if(!propId.Equals(PropId.PROP_NONE))
		{
			// A propId with value 5 loads "prop_hint/5".
			texture.mainTexture = ConfigManager.GetIcon<Texture2D>(hintFolder+((int)propId));
			texture.MakePixelPerfect();
			
			if(!hintId.Equals(PropId.PROP_NONE))
			{
				hintId = ((int)propId).ToString();
			}
		}
	}
	public void UpdateState()
	{
		if(!propId.Equals(PropId.PROP_NONE))
		{
			bool isShow = UserData.HadProp(propId);
			// isUnlock mirrors the result of the last ownership check.
			isUnlock = isShow;
			texture.gameObject.SetActive(isShow);
			noTexture.gameObject.SetActive(!isShow);
			btn.isEnabled = isShow;
		}
	}
	public void ClickItem()
	{
		SendMessageUpwards("ShowHint",hintId,SendMessageOptions.DontRequireReceiver);
	}
}
