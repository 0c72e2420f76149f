/*
 * Tappable counter that shows its first num sprites; each tap raises the count by one, wrapping
 * from sprites.Length back to zero, then calls changeHandle.
 */
using System;
using UnityEngine;

public class Block26_1 : BaseObject {
	
	public Action changeHandle;
	public SpriteRenderer[] sprites;
	private int curNum = 0;
	
	public void ChangeNum (int num) {
		curNum = num;
		int length = sprites.Length;
		for (int i = 0; i < length; i++) {
			SpriteRenderer sprite = sprites[i];
			sprite.gameObject.SetActive(i < num);
		}
	}
	
	private void OnBlockClick () {
		int num = curNum + 1;
		if (num > sprites.Length) {
			num = 0;
		}
		ChangeNum(num);
		if (changeHandle != null) {
			changeHandle();
		}
	}
	
	public int CurNum {
		get { return curNum; }
	}
}
