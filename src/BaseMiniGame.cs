/*
 * Base for every mini-game: a subclass restores saved progress in OnReturnDataByAwake or
 * OnReturnLastData during Awake and Start, saves it in SaveLastData whenever the object is
 * disabled, and calls UnLock when solved, which records the unlock in UserData and by default
 * returns to levelFrom after backDelay seconds.
 */
using System;
using UnityEngine;

/// <summary>
/// 小游戏基类
/// </summary>
public class BaseMiniGame : BaseObject {

	public GameId gameId;   //小游戏ID
	protected bool isUnlock = false;
	public string levelFrom = string.Empty;
	public float backDelay = 0.5f;
	public bool isMiniGame = true;
	public DialogId gameHintText;

	/**************************** LifeCycle *******************************/
	#region LifeCycle
	/// <summary>
	/// 在物体awake阶段进行初始化
	/// </summary>
	protected override void OnAwake()
	{
		base.OnAwake();
		OnReturnDataByAwake();
	}

	/// <summary>
	/// 开始时执行
	/// </summary>
	protected override void OnStart()
	{
		base.OnStart();
		
		if (gameId.Equals(GameId.GAME_NONE)) {
			Debug.LogError("必须指定gameId");
		}
		OnReturnLastData();
	}
	
	protected virtual void OnReturnDataByAwake () {
		
	}
	
	protected virtual void OnReturnLastData () {
		
	}
	
	protected virtual void SaveLastData () {
		
	}
	
	/// <summary>
	/// 执行退出操作
	/// </summary>
	protected override void OnDisable()
	{
		base.OnDisable();
		SaveLastData ();
	}
	#endregion
	
	public void UnLock()
	{
		// Only the first call records the unlock and schedules the return, so later solution
		// checks have no further effect.
		if (isUnlock) {
			return;
		}
		isUnlock = true;
		UserData.UnlockGame(gameId);
		BeUnlock();
	}
	
	protected void GotoLevel (string level) {
		Ego.GotoLevel(level);
	}
	
	protected void BackLevel () {
		if (!string.IsNullOrEmpty(levelFrom)) {
			GotoLevel(levelFrom);
		}
	}
	
	protected virtual void BeUnlock()
	{
		Invoke("BackLevel", backDelay);
	}
}
