/*
 * One cell of the light-flipping board: it keeps its lit state in step with the Animator's isLight
 * flag and, on tap, only reports its grid position upward as OnBlockClick, leaving the parent list
 * to flip it and its neighbours.
 */
using UnityEngine;

/// <summary>
/// 彩虹切面小游戏的单个节点脚本
/// </summary>
public class Block6_1 : MouseArea {

	[HideInInspector]
	public int hIndex;
	[HideInInspector]
	public int vIndex;
	
	private Animator animtor;
	
	public bool isLight = true;
	
	protected override void OnAwake()
	{
		base.OnAwake();
		animtor = GetComponent<Animator>();
	}
	
	protected override void OnStart()
	{
		base.OnStart();
		SetLight(isLight);
	}
	
	public void Flip()
	{
		SetLight(!isLight);
	}
	
	private void SetLight(bool value)
	{
		isLight = value;
		animtor.SetBool("isLight", value);
	}
	
	protected override void OnTapDown (Vector2 fingerPos)
	{
		base.OnTapDown (fingerPos);
		Vector2 index = new Vector2(hIndex, vIndex);
		SendMessageUpwards("OnBlockClick", index, SendMessageOptions.DontRequireReceiver);
	}
}
