/*
 * Starts Umeng analytics with the Android key and the channel from PayAndroid, and sends the
 * channel as an event once per saved data. SendEvent joins its parameters with underscores and
 * sends them to Umeng; on Android it also emits the event to Countly with the value and app
 * version. EnterScene and ExitScene build "level_param" labels for Umeng timed events. The string
 * constants are the event names that callers pass in.
 */
using System.Collections.Generic;
using System.Runtime.InteropServices;
using UnityEngine;

/// <summary>
///需要邮箱文件夹的Countly
///需要联网
/// </summary>
public class EgoCountly : BaseObject
{
    #region 打点事件
    public const string Diary_Event = "riji";              //日记界面事件
    public const string EnterHint = "jinrumiti";          //开始提示
    public const string ExitHint = "tuichumiti";          //关闭提示
    public const string ShowAd = "mitiguanggao";             //显示广告
    public const string PayForAnswer = "mitidaan";     //购买提示
    public const string TalkNPC = "renwuduihua";             //和NPC触碰多次
    public const string FinishAchievement = "wanchengchengjiu";    //完成指定成就
    public const string ClickScene = "changjingdianji";      //点击场景物体获取提示
    public const string UsePropFail = "daojushiyongshibai"; //道具使用失败
    public const string ClickOtherArea = "feimubiaodianji";  //点击非目标区域
    public const string SkipGame = "tiaoguomiti";          //跳过E关
    public const string EnterShop = "jinrucidaidian";          //开始进入商店
    public const string ExitShop = "tuichucidaidian";          //关闭退出商店
    public const string PayForSimpleAnswer = "qingweidaan";     //购买简易答案
    public const string Channel = "channel";
    #endregion

    #region Countly打点外部jar对应函数
    [DllImport("__Internal")]
    public static extern void CountlySendEvent(string eventName, string version, string value, int count);
    #endregion
    #region AppKey
    public string umengIosAppKey = string.Empty;
    public string umengAndroidAppKey = string.Empty;
    public string umengGooglePlayAppKey = string.Empty;
    public string countlyIosAppKey = string.Empty;
    public string countlyAndroidAppKey = string.Empty;
    #endregion
    #region log
    public bool logEnable = true;
    #endregion

    protected override void OnStart()
    {
        base.OnStart();
        string appKey = null;
        string channelId = string.Empty;
        appKey = umengAndroidAppKey;
        channelId = PayAndroid.getInstance().GetUmengChannel();
        UnityEngine.Debug.Log("当前渠道:" + channelId);
        Umeng.Analytics.StartWithAppKeyAndChannelId(appKey, channelId);
        Umeng.Analytics.SetLogEnabled(logEnable);
        // The flag is saved before sending, so the channel event goes out at most once per saved
        // data, even if the send fails.
        bool ChannelSended = DataManager.GetData("ChannelSended", false);
        if(ChannelSended == false)
        {
            DataManager.SetData("ChannelSended", true);
            SendEvent(EgoCountly.Channel,new string[]{channelId});
        }
    }

    /// <summary>
    /// EnterScene("level3", "a", "b") begins an "enterScene" event labelled "level3_a_b".
    /// </summary>
    public static void EnterScene(string level, params string[] param)
    {
        string msg = level;
        if (param.Length > 0)
        {
            msg += "_" + string.Join("_", param);
        }
        UnityEngine.Debug.Log("进入场景:" + msg);
        Umeng.Analytics.EventBegin("enterScene", msg);
    }

    /// <summary>
    /// Builds the label the same way and ends an Umeng event named "exitScene".
    /// </summary>
    public static void ExitScene(string level, params string[] param)
    {
        string msg = level;
        if (param.Length > 0)
        {
            msg += "_" + string.Join("_", param);
        }
        UnityEngine.Debug.Log("退出场景:" + msg);
        Umeng.Analytics.EventEnd("exitScene", msg);
    }

    public static void SendEvent(string eventName, params string[] param)
    {
        // With no params the join gives an empty string, which becomes "empty"; SendEvent("riji",
        // "a", "b") sends the value "a_b".
        string value = string.Join("_", param);
        string version = Application.version;
        if (string.IsNullOrEmpty(value)) value = "empty";
        UnityEngine.Debug.Log("发送统计事件：" + eventName + "_" + value);
        Umeng.Analytics.Event(eventName, value);
        // Countly gets the event only on Android, with the value and app version as segmentation.
        if (Application.platform == RuntimePlatform.Android)
        {
            Dictionary<string, string> segmentation = new Dictionary<string, string>();
            segmentation.Add("param", value);
            segmentation.Add("version", version);
            CountlyManager.Emit(eventName, 1, segmentation);
        }

    }

    #region 场景
    public static string CurLevel
    {
        // Gives "level0" when no level is stored, since CurrentLevel defaults to "0".
        get { return "level" + UserData.CurrentLevel; }
    }
    #endregion
}
