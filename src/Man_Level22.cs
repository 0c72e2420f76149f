/*
 * ManTalk with seven inspector talk animations, used in field order so that SayNext cycles from
 * talk1 to talk7 and then wraps.
 */
using UnityEngine;
using Spine;

public class Man_Level22 : ManTalk {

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

    protected override void OnAwake ()
    {
        base.OnAwake ();
        // Every slot is kept, including unset ones, so the cycle length is always seven.
        talkList = new string[]{
            talk1,
            talk2,
            talk3,
            talk4,
            talk5,
            talk6,
            talk7
        };
    }
}
