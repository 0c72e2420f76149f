/*
 * Serializable parameter block pairing a SkeletonAnimation with up to ten animation names and
 * per-index dialog ids and delays. Init collects the non-empty names once into animNames, and
 * callers then read them by index or at random. SetAnims replaces that list. Dialog lookups fall
 * back to DialogId.none and 0 when the index is past the end of their arrays.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

/// <summary>
/// 播放多个动画的参数。
/// </summary>
[System.Serializable]
public class MuliSkAnimParam 
{
	public SkeletonAnimation skAnim;
	[SpineAnimation("", "skAnim", "")] public string anim1 = string.Empty;
	[SpineAnimation("", "skAnim", "")] public string anim2 = string.Empty;
	[SpineAnimation("", "skAnim", "")] public string anim3 = string.Empty;
	[SpineAnimation("", "skAnim", "")] public string anim4 = string.Empty;
	[SpineAnimation("", "skAnim", "")] public string anim5 = string.Empty;
	[SpineAnimation("", "skAnim", "")] public string anim6 = string.Empty;
	[SpineAnimation("", "skAnim", "")] public string anim7 = string.Empty;
	[SpineAnimation("", "skAnim", "")] public string anim8 = string.Empty;
	[SpineAnimation("", "skAnim", "")] public string anim9 = string.Empty;
	[SpineAnimation("", "skAnim", "")] public string anim10 = string.Empty;

    public DialogId[] dialogs;
    public float[] dialogDelays;

    /// <summary>
    /// Holds only non-empty names, so indexes shift past blank slots. Example: with anim1 and anim3
    /// set, GetName(1) returns anim3.
    /// </summary>
    private List<string> animNames = new List<string>();

	public void Init()
	{
		// Skips rebuilding once filled, so repeated Init calls don't duplicate names, and a list
		// set through SetAnims is kept.
		if (animNames.Count == 0) {
			AddAnimName(anim1);
			AddAnimName(anim2);
			AddAnimName(anim3);
			AddAnimName(anim4);
			AddAnimName(anim5);
			AddAnimName(anim6);
			AddAnimName(anim7);
			AddAnimName(anim8);
			AddAnimName(anim9);
			AddAnimName(anim10);
		}
	}

	private void AddAnimName(string name)
	{
		if (!string.IsNullOrEmpty(name)) {
			animNames.Add(name);
		}
	}

	public int Count {
		get {
			return animNames.Count;
		}
	}

	public string GetName(int index)
	{
		return animNames[index];
	}

	public string RandomName()
	{
		// The integer overload of Random.Range excludes the maximum, so with Count 3 this picks 0,
		// 1 or 2.
		int index = UnityEngine.Random.Range (0, Count);
		return animNames [index];
	}

	public void SetAnims(string[] anims)
	{
		// Clears first, and empty entries in anims are dropped just as in Init.
		animNames.Clear();
		for (int i = 0; i < anims.Length; i++) {
			AddAnimName(anims[i]);
		}
	}

    public DialogId GetDialog(int index)
    {
        // Example: with two dialogs, index 2 returns DialogId.none instead of going out of range.
        if (index > dialogs.Length - 1) {
            return DialogId.none;
        }
        return dialogs[index];
    }

    public float GetDialogDelay(int index)
    {
        // Same fallback for delays: a missing entry means no delay.
        if (index > dialogDelays.Length - 1) {
            return 0f;
        }
        return dialogDelays[index];
    }
}
