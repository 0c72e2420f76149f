/*
 * Scene behaviour with a static WechatSDK slot and login entry points for Wechat, QQ and guest.
 */
using UnityEngine;

public class WechatScene : BaseObject 
{
    public static WechatSDK wechatSDK;

    protected override void OnAwake()
    {
        base.OnAwake();
    }

    public void LoginWechat() 
    {
    }

    public void LoginQQ()
    {
    }

    public void LoginGuest()
    {
    }
}
