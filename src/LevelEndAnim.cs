/*
 * Shows gameobjects one at a time. Each ActiveHandle call waits one second, then moves on to the
 * next object with Ego.DarkToLight, or calls Finished after the last one.
 */
using UnityEngine;
/// <summary>
/// Played when finished Alduin's Scene
/// </summary>
public class LevelEndAnim : BaseObject 
{
	public GameObject[] gameobjects;
	private int index;
	protected override void OnStart()
	{
		base.OnStart();
		
		PlayOne();
	}
	void ActiveHandle(bool show)
	{
		// Every call schedules Dismiss after one second, whatever the value of show.
		Invoke("Dismiss",1);
	}
	void NextOne()
	{
		gameobjects[index].SetActive(false);
		++index;
		PlayOne();
	}
	void PlayOne()
	{
		gameobjects[index].SetActive(true);
	}
	void Dismiss()
	{
		if(index>=gameobjects.Length-1)
		{
			Finished();
		}
		else
		{
			NextOne();
			Ego.DarkToLight(1);
		}
	}
	void Finished()
	{
		Debug.Log("finished");
	}
}
