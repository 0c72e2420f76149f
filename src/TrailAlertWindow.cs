/*
 * Shows the alert for the end of the trial with a join message and link. It closes itself when the
 * player cancels or when UserData raises its trial-unlock event, which it listens to only while
 * enabled.
 */
using UnityEngine;

public class TrailAlertWindow : EgoScreen
{
    public UILabel messageLabel;
    public SceneLabel okLabel;
    #region override

    /// <summary>
    /// The SceneLabel component is disabled and its inner label is given fixed text directly.
    /// </summary>
    protected override void OnAwake()
    {
        base.OnAwake();
        okLabel.enabled = false;
        okLabel.label.text = "加入";
    }

    protected override void OnEnable()
    {
        base.OnEnable();
        UserData.On_TrailUnlockHandle += TrailUnlockHandle;

        // The message uses NGUI label markup: [00ff00]…[-] colours the number, and [u][url=…]
        // makes an underlined link.
        messageLabel.text = "您已体验完毕，想探索\n更多关卡，请加入\n探险家QQ群" +
            "[00ff00]100000000[-].\n[u][url=http://www.studio.example]www.studio.example[/url][-]";
    }

    void TrailUnlockHandle ()
    {
        CloseSelf();
    }

    protected override void OnDisable()
    {
        base.OnDisable();
        UserData.On_TrailUnlockHandle -= TrailUnlockHandle;
    }

    #endregion
    /// <summary>
    /// Opens an external link in the system browser. The window stays open until the unlock event
    /// or Cancel closes it.
    /// </summary>
    public void Unlock()
    {
        Application.OpenURL("http://shang.qq.com/wpa/qunwpa?idkey=YOUR_QQ_GROUP_IDKEY");
    }

    public void Cancle()
    {
        CloseSelf();
    }

    private void CloseSelf()
    {
        GUIControl.CloseWindow(WindowState.TrailAlert);
    }
}
