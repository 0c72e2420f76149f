/*
 * ManTalk with two talk animations that SayNext alternates between.
 */
using UnityEngine;
using Spine;

public class Man_Level21 : ManTalk {

	[SpineAnimation("", "", "")] 
    public string talk1;
    [SpineAnimation("", "", "")] 
    public string talk2;


    protected override void OnAwake ()
    {
        base.OnAwake ();
        // Order is talk1 then talk2.
        talkList = new string[]{
            talk1,
            talk2,
        };
    }
}
