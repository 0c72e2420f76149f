/*
 * Runs PlayHandle once, delay seconds after this object becomes active (every time it is enabled).
 * A pending run is cancelled when the object is disabled first, so it never fires on a hidden
 * object or twice after a re-enable. Subclasses decide what happens (ActiveAfter, DestroyAfter).
 */
using UnityEngine;

/// <summary>
/// 延迟执行
/// </summary>
public class PlayAfter : BaseObject {

	/// <summary>
	/// 激活后延迟的秒数
	/// </summary>
	public float delay = 1f;

	protected override void OnEnable(){
		base.OnEnable();
		CancelInvoke("PlayHandle");
		Invoke("PlayHandle", delay);
	}

	protected override void OnDisable(){
		base.OnDisable();
		CancelInvoke("PlayHandle");
	}

	protected virtual void PlayHandle(){

	}
}
