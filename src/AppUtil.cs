using UnityEngine;
using System;

public static class AppUtil
{
    public const int TOAST_SHORT = 0;
    public const int TOAST_LONG = 1;
    /**
	 * @method:shows a alert dialog.
	 * @params:context,title a string value of dialog title.
	 * @params:message a string value of dialog message.
	 * @params:dialog positive button name.
	 * @params:dialog neutral button name.
	 * @params:dialog negative button name.
	 */
    public static void ShowAlertDialog(
                               string goName,
                               string title,
                               string message,
                               string positiveLabel,
                               string neutralLabel,
                               string negativeLabel,
                               string positiveHandle,
                               string neutralHandle,
                               string negativeHandle
                               )
    {
        EgoAndroid.getInstance()
            .ShowAlertDialog(goName,
                             title,
                             message,
                             positiveLabel,
                             neutralLabel,
                             negativeLabel,
                             positiveHandle,
                             neutralHandle,
                             negativeHandle);
        UnityEngine.Debug.Log("showAlertDialog:" + message);
    }

    public static void ShowAlertDialog(
                                    string title,
                                    string message,
                                    string positiveLabel,
                                    string neutralLabel,
                                    string negativeLabel)
    {
        ShowAlertDialog(string.Empty, title, message, positiveLabel, neutralLabel,
            negativeLabel, string.Empty, string.Empty, string.Empty);
    }

    /**
     * 用户提示框
     * @method:shows a notify toast.
     * @params:message a string value of toast content.
     */
    public static void ShowToast(string message)
    {
        ShowToast(message, TOAST_LONG);
    }

    /**
     * 用户提示框
     * @method:shows a notify toast.
     * @params:message a string value of toast content.
     * @params:duration a number value of toast duration.
     */
    public static void ShowToast(string message, int duartion)
    {
        UnityEngine.Debug.Log("【系统提示】：" + message);
        EgoAndroid.getInstance().ShowToast(message, duartion);
    }

    /**
     *  显示对话框
     */
    public static void ShowDialog(string title, string message)
    {
        UnityEngine.Debug.Log("【系统弹窗】:" + message);
        EgoAndroid.getInstance().ShowDialog(title, message);
    }

    /**
     *  关闭对话框
     */
    public static void CloseDialog()
    {
        UnityEngine.Debug.Log("【close弹窗】");
        EgoAndroid.getInstance().HideDialog();
    }

    /**
     * 打开应用商店
     */
    public static void OpenAppstore(string url)
    {
        UnityEngine.Debug.Log("【打开应用商店】:" + url);
        EgoAndroid.getInstance().OpenStore(url);
    }

    /**
        * 定时推送通知
        * @method:schedule send a notification.
        * @params:title a string value of notification title .
        * @params:message a string value of notification content .
        * @params:Date date - scheduled data
        * @params:everyday a boolean value of notifiction everyday .
        */
    public static void PushNotification(string title, string message, int seconds)
    {
        PushNotification(title, message, DateTime.Now.AddSeconds(seconds), false);
    }

    public static void PushNotification(string title, string message, DateTime date, bool everyDay)
    {
        UnityEngine.Debug.Log("【推送通知】:" + message + "==" + date.ToString());
        var curTime = DateTime.Now;
        double secondDis = (date - curTime).TotalSeconds;
        EgoNotificationForAndroid.PushNotification(title, message, (int)Math.Round(secondDis));
    }

    /** 取消最后一个推送通知 */
    public static void CancleLastNotification()
    {
        EgoNotificationForAndroid.CancleLastNotification();
    }

    public static void CleanNotifications()
    {
        UnityEngine.Debug.Log("【取消所有通知】");
        EgoNotificationForAndroid.CleanNotifications();
    }

    /**
     * 发送邮件
     * @param title
     * @param message
     * @returns true or false
     */
    public static bool SendEmail(string mail, string title, string msg)
    {
        UnityEngine.Debug.Log("【发送邮件】:" + mail + "=" + title + "=" + msg);
        EgoAndroid.getInstance().SendEmail(mail, title, msg);
        return true;
    }

    /**
     * 检测是否有该应用程序
     * @param packagename
     * @returns true or false
     */
    public static bool IsPackageInstalled(string packagename)
    {
        return EgoAndroid.getInstance().IsPackageInstalled(packagename);
    }

    /**
     * 运行应用程序
     * @param packagename
     */
    public static void RunPackage(string packagename)
    {
        EgoAndroid.getInstance().RunPackage(packagename);
    }

    public static void LauchURI(string value)
    {
    }
}
