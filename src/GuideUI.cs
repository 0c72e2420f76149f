/*
 * Shows one tutorial prompt. Show places the hand and label from a GuideParam, sizes the
 * background to the text and keeps the param. A tap on the hand collider or on the dark
 * background, whichever the param chooses, turns on the param's tap triggers and asks GuideManager
 * to close, which calls Close here.
 */
using UnityEngine;

/// <summary>
/// 被指引界面
/// </summary>
public class GuideUI : BaseObject
{
    public GameObject labelObj;
    public Transform handObj;
    public Collider handColl;
    public SceneLabel guideLabel;
    public UISprite guideBg;

    public int gapW = 10;
    public int gapH = 10;

    private GuideParam curParam;
    private bool isShowing;//UI正在显示

    public void OnTapDarkHandle()
    {
        if (!curParam.tapByHandArea) Tapped();
    }

    public void OnTapHandle()
    {
        if (curParam.tapByHandArea) Tapped();
    }

    private void Tapped()
    {
        if (null != curParam)
        {
            // The triggers switch on before the manager closes the prompt and moves to the next
            // step.
            EgoTool.TurnTriggers(curParam.tapTriggers, true);
        }
        GuideManager.Instance.CloseGuide();
    }

    /// <summary>
    /// 展示指引框
    /// </summary>
    /// <param name="param"></param>
    public void Show(GuideParam param)
    {
        if (isShowing) return;
        // The hand collider takes taps only when the param routes taps to it; otherwise only a tap
        // on the dark background closes the prompt.
        handColl.enabled = param.tapByHandArea;
        handObj.gameObject.SetActive(param.showHand);
        this.gameObject.SetActive(true);
        isShowing = true;
        curParam = param;
        //引导文字自适应层级序号
        this.guideLabel.ChangeDialog(param.dialogId);

        //背景自适应文字大小
        UpdateBgSize();

        //显示的位置
        Vector3 handPos = param.isWorldPos ? EgoTool.WorldToNGUIPosition(param.handAnchor.position) : param.handAnchor.position;
        // As with the hand, world anchors go through WorldToNGUIPosition, and with isWorldPos
        // false the raw position is used.
        Vector3 labelPos = param.isWorldPos ? EgoTool.WorldToNGUIPosition(param.labelAnchor.position) : param.labelAnchor.position;
        handObj.position = handPos;
        labelObj.transform.position = labelPos;
        Vector3 rot = handObj.localEulerAngles;
        rot.z = param.handRotZ;
        handObj.localEulerAngles = rot;

    }

    public void Close()
    {
        // curParam is kept, so the tap handlers still read the last step's setting.
        this.isShowing = false;
        this.gameObject.SetActive(false);
    }

    [ContextMenu("UpdateSize")]
    private void UpdateBgSize()
    {
        // The background is the label size plus the gaps, so a 200x40 label with gaps of 10 gives
        // 210x50; it runs after ChangeDialog so the label already fits the new text.
        guideBg.width = this.guideLabel.label.width + gapW;
        guideBg.height = this.guideLabel.label.height + this.gapH;
    }

    #region 系统属性
    public bool IsShowing
    {
        get { return this.isShowing; }
    }
    #endregion
}
