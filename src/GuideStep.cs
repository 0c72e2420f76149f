/*
 * Places one tutorial step in the scene. On Start, and whenever the guide starts or a prompt
 * closes, it compares guideParam.index with GuideManager.NextStep and asks the manager to show its
 * prompt on a match. Disabling it unsubscribes, and closes the prompt if that prompt is its own.
 */
using UnityEngine;

/// <summary>
/// 教程步骤
/// </summary>
public class GuideStep : BaseObject
{
    public GuideParam guideParam;
    public GameObject handObj;

    protected override void OnAwake()
    {
        base.OnAwake();
        handObj.SetActive(false);
    }

    protected override void OnStart()
    {
        base.OnStart();
        //没有积累了足够指引接口信息时，由这个脚本自行执行指引判定
        CheckGuideShow();
    }

    protected override void OnEnable()
    {
        base.OnEnable();
        GuideManager.On_GuideStartHandle += new GuideManager.GuideHandle(OnCheckGuideHandle);
        GuideManager.On_CloseGuideHandle += new GuideManager.GuideHandle(OnCheckGuideHandle);
    }
    protected override void OnDisable()
    {
        base.OnDisable();
        // Removing a new delegate for the same method and target takes off the one added in
        // OnEnable.
        GuideManager.On_GuideStartHandle -= new GuideManager.GuideHandle(OnCheckGuideHandle);
        GuideManager.On_CloseGuideHandle -= new GuideManager.GuideHandle(OnCheckGuideHandle);
        // Closes the open prompt when it belongs to this step; for a last step, this also ends the
        // guide.
        if (null != GuideManager.Instance && null != GuideManager.Instance.CurrentParam && GuideManager.Instance.CurrentParam.index.Equals(guideParam.index))
        {
            GuideManager.Instance.CloseGuide();
        }
    }

    private void OnCheckGuideHandle()
    {
        CheckGuideShow();
    }

    private void CheckGuideShow()
    {
        if (MatchGuide())
        {
            ShowGuide();
        }
    }

    [ContextMenu("ShowGuide")]
    private void ShowGuide()
    {
        // Guarded so the context-menu entry does nothing outside play mode.
        if (Application.isPlaying)
        {
            GuideManager.Instance.ShowGuide(guideParam);
        }
    }

    private bool MatchGuide()
    {
        if (null == GuideManager.Instance) return false;
        return GuideManager.Instance.MatchStep(guideParam.index);
    }
}
