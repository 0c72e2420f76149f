using UnityEngine;

public class AndroidPayObject : BaseObject 
{
    public static string SPLIT_SYMBOL = "#ego#";
    
    protected override void OnAwake()
    {
        base.OnAwake();
        gameObject.name = "AndroidPayObject";
    }
    /// <summary>
    /// 登陆成功回调
    /// </summary>
    /// <param name="arg"></param>
    void LoginSuccess(string arg)
    {
    }
    /// <summary>
    /// 登出回调
    /// </summary>
    /// <param name="arg"></param>
    void UserLogout(string arg)
    {
    }
    /// <summary>
    /// 购买成功
    /// </summary>
    /// <param name="arg"></param>
    void BuySuccess(string arg)
    {
        AndroidPayControl.PayComplete(arg);
    }
    /// <summary>
    /// 购买取消
    /// </summary>
    /// <param name="arg"></param>
    void BuyCancle(string arg)
    {
        AndroidPayControl.PayCancel(arg);
    }
    /// <summary>
    /// 购买失败
    /// </summary>
    /// <param name="arg"></param>
    void BuyFail(string arg)
    {
        AndroidPayControl.PayFail(arg);
    }
    

    void GameExit()
    {
        AlertWindow.Show(DialogId.quitGameDesc, Exit);
    }

    void Exit()
    {
        EgoTool.Quit();
    }

}
