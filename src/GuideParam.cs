/*
 * Serializable settings for one tutorial prompt. index identifies the step, and nextStep names the
 * step that follows, with -1 ending the guide.
 */
using UnityEngine;
using System;

[Serializable]
public class GuideParam
{
    public int index;
    public Transform handAnchor;
    public float handRotZ;
    public Transform labelAnchor;
    public DialogId dialogId;
    public TriggerObject[] tapTriggers;
    public int nextStep = -1;
    public bool showHand = true;
    public bool tapByHandArea = true;
    public bool isWorldPos = true;//是否使用世界坐标
}
