/*
 * Options window whose music slider starts from, and writes back to, EgoTool.musicVolume.
 */
using UnityEngine;

public class OptionWindow : EgoScreen 
{
	public UISlider musicSlider;
	public UISlider audioSlider;
	
	void Start () 
	{
		musicSlider.value = EgoTool.musicVolume;

	}

	public void MusicChanged()
	{
		EgoTool.musicVolume = UIProgressBar.current.value;
		}
	}
