/*
 * Drives the about screen. The info panel and both buttons are hidden on awake, and the panel is
 * hidden again whenever the screen is disabled.
 */
using UnityEngine;

public class AboutScene : BaseObject
{
	public GameObject moreGameBtn;
	public GameObject infoGameBtn;
	public GameObject infoUI;
	public UILabel infoLabel;
	protected override void OnAwake ()
	{
		base.OnAwake ();
		CloseInfoUI();
		moreGameBtn.SetActive(false);
		infoGameBtn.SetActive(false);

	}
	protected override void OnDisable ()
	{
		base.OnDisable ();
		infoUI.SetActive(false);
	}
	public void MoreGame(){
	}
	public void ShowInfoUI(){
		infoUI.SetActive(true);
	}
	public void CloseInfoUI(){
		infoUI.SetActive(false);
	}
}
