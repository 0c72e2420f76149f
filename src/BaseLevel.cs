/*
 * Base of the level-scene objects that react to solved puzzles: IsUnlock asks UserData whether a
 * game has been unlocked.
 */
using UnityEngine;

/// <summary>
/// 关卡对象基类
/// </summary>
public class BaseLevel : BaseObject {

	/// <summary>
	/// 指定的游戏是否已解锁
	/// </summary>
	protected bool IsUnlock(GameId id){
		return UserData.GameIsUnLock(id);
	}
}
