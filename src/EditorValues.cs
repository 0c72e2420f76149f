using UnityEngine;

/// <summary>
/// 游戏内变量设置
/// </summary>
public class EditorValues {
	
}
