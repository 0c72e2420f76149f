/*
 * Toggle for one language: switching the toggle on makes languageId the current language, and
 * enabling the item syncs the toggle once Ego is initialized.
 */
using UnityEngine;
/// <summary>
/// LanguageItem used by LanguageUI
/// </summary>
public class LanguageItem : BaseObject 
{
	public UIToggle toggle;

	public LanguageId languageId;
	protected override void OnEnable()
	{
		base.OnEnable();
		if(Ego.inited)
			UpdateToggle();
	}
	/// <summary>
	/// Only switching on writes the language; switching off leaves it unchanged.
	/// </summary>
	public void ToggleChanged()
	{
		if(toggle.value)
		{
			UserData.CurrentLanguage = languageId;
		}
	}
	void UpdateToggle()
	{
		toggle.value = languageId.Equals(UserData.CurrentLanguage);
	}
}
