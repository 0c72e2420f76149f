/*
 * ManTalk variant whose talk list is built from up to nine inspector animation names. Empty slots
 * are skipped, so the talks play in slot order with the gaps closed.
 */
using UnityEngine;
using Spine;
using System.Collections.Generic;

/// <summary>
/// 有动作的人物
/// </summary>
public class ManTalkAction : ManTalk {
    [SpineAnimation("", "", "")]
    public string talk1;
    [SpineAnimation("", "", "")]
    public string talk2;
    [SpineAnimation("", "", "")]
    public string talk3;
    [SpineAnimation("", "", "")]
    public string talk4;
    [SpineAnimation("", "", "")]
    public string talk5;
    [SpineAnimation("", "", "")]
    public string talk6;
    [SpineAnimation("", "", "")]
    public string talk7;
    [SpineAnimation("", "", "")]
    public string talk8;
    [SpineAnimation("", "", "")]
    public string talk9;

    /// <summary>
    /// Example: with only talk1 and talk4 set, talkList is {talk1, talk4}, so SayNext alternates
    /// between them.
    /// </summary>
    protected override void OnAwake ()
    {
        base.OnAwake ();
        var talkLst = new List<string>();
        Collect(ref talkLst, talk1);
        Collect(ref talkLst, talk2);
        Collect(ref talkLst, talk3);
        Collect(ref talkLst, talk4);
        Collect(ref talkLst, talk5);
        Collect(ref talkLst, talk6);
        Collect(ref talkLst, talk7);
        Collect(ref talkLst, talk8);
        Collect(ref talkLst, talk9);
        talkList = talkLst.ToArray();
    }

    /// <summary>
    /// Null or empty names are left out. If every slot is empty, the list is empty and SayIndex
    /// returns without playing anything.
    /// </summary>
    private void Collect(ref List<string> list, string value)
    {
        if (!string.IsNullOrEmpty(value)) {
            list.Add(value);
        }
    }

}
