/*
 * ManTalk with four named talk animations, played in a fixed order that differs from their
 * declaration order.
 */
using UnityEngine;
using Spine;

public class Man_Level4 : ManTalk {

	[SpineAnimation("", "", "")] 
    public string fisheat;
    [SpineAnimation("", "", "")] 
    public string losekey;
    [SpineAnimation("", "", "")] 
    public string talk;
    [SpineAnimation("", "", "")] 
    public string talkpassword;

    protected override void OnAwake ()
    {
        base.OnAwake ();
        // SayNext order is talk, talkpassword, losekey, fisheat, then back to talk.
        talkList = new string[]{
            talk,
            talkpassword,
            losekey,
            fisheat
        };
    }
}
