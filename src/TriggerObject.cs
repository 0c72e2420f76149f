/*
 * Base of every switchable scene object: TurnOn/TurnOff keep the on flag that subclasses read
 * (isTurnOn) and outsiders query (IsTurnOn); Flip turns it the other way through the virtual calls,
 * so a subclass's sprite, audio or chained triggers run as well.
 */
using UnityEngine;

/// <summary>
/// 触发器基类
/// </summary>
public class TriggerObject : BaseObject {

	/// <summary>
	/// 是否已触发
	/// </summary>
	protected bool isTurnOn = false;

	public virtual void TurnOn(){
		isTurnOn = true;
	}

	public virtual void TurnOff(){
		isTurnOn = false;
	}

	/// <summary>
	/// 开关切换
	/// </summary>
	public void Flip(){
		if(isTurnOn){
			TurnOff();
		}else{
			TurnOn();
		}
	}

	public bool IsTurnOn{
		get{return isTurnOn;}
	}
}
