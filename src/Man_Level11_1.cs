/*
 * ManTalk with four inspector talk animations, stored in field order so that SayNext cycles from
 * talk1 to talk4.
 */
using UnityEngine;
using Spine;

public class Man_Level11_1 : ManTalk {

	[SpineAnimation("", "", "")] 
    public string talk1;
    [SpineAnimation("", "", "")] 
    public string talk2;
    [SpineAnimation("", "", "")] 
    public string talk3;
    [SpineAnimation("", "", "")] 
    public string talk4;

    protected override void OnAwake ()
    {
        base.OnAwake ();
        // Empty slots stay in the array, unlike in ManTalkAction, which skips them.
        talkList = new string[]{
            talk1,
            talk2,
            talk3,
            talk4
        };
    }
}
