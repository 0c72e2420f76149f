/*
 * Runs the tutorial as a chain of steps. GuideStart sets the in-guide flag and raises a start
 * event, and each GuideStep then compares its index with NextStep and calls ShowGuide on a match.
 * CloseGuide hides GuideUI and raises a close event that lets the step named by the current
 * param's nextStep show next. A nextStep of -1 ends the guide through GuideStop. The single
 * instance is reached through the static Instance.
 */
using UnityEngine;

/// <summary>
/// 指引管理
/// <remarks>
/// 目前加入指引的游戏只在第一次进入，所以打开指引之后如果遇到传送，会在传送之后再次进入的时候发生永久性Bug
/// 目前只能通过这种方式解决这个问题：
/// 如果指引存在初始化阶段，则开启游戏时不进入指引，而是等待指引初始化完成开启游戏
/// </remarks>
/// </summary>
public class GuideManager : BaseObject
{
    public GuideUI guideUI;

    //管理器静态引用
    public static event GuideHandle On_GuideStartHandle;//指引开启
    public static event GuideHandle On_ShowGuideHandle;
    public static event GuideHandle On_CloseGuideHandle;
    public static event GuideHandle On_GuideStopHandle;//指引关闭

    private static GuideManager instance = null;
    private bool inGuide = false;
    private GuideParam curParam;

    protected override void OnAwake()
    {
        base.OnAwake();
        // The last manager to wake becomes Instance, and the UI stays hidden until ShowGuide.
        instance = this;
        guideUI.gameObject.SetActive(false);
    }

    //开启指引
    public void GuideStart()
    {
        UnityEngine.Debug.Log("进入引导状态~~~");
        this.inGuide = true;
        if (null != On_GuideStartHandle)
        {
            On_GuideStartHandle();
        }
    }

    //打开引导框
    public void ShowGuide(GuideParam param)
    {
        // Ignored until GuideStart has run, and while a prompt is open, so only one prompt shows
        // at a time.
        if (this.guideUI.IsShowing || !this.inGuide) return;//同一时间只能显示一个指引
        this.curParam = param;
        this.guideUI.Show(param);
        if (null != On_ShowGuideHandle)
        {
            On_ShowGuideHandle();
        }
    }

    //关闭引导框
    public void CloseGuide()
    {
        if (!this.inGuide) return;
        this.guideUI.Close();
        //指引停止
        if (null != CurrentParam && CurrentParam.nextStep == -1)
        {
            // A step whose nextStep is -1 is the last one; stopping clears the param and raises
            // the stop event before the close event.
            GuideStop();

        }
        if (null != On_CloseGuideHandle)
        {
            On_CloseGuideHandle();
        }
    }

    //关闭指引
    public void GuideStop()
    {
        
        UnityEngine.Debug.Log("退出引导状态~~~");
        // Clearing curParam sets NextStep back to 0, but ShowGuide stays blocked until the next
        // GuideStart.
        this.curParam = null;
        this.inGuide = false;
        if (null != On_GuideStopHandle)
        {
            On_GuideStopHandle();
        }
    }

    public bool MatchStep(int step)
    {
        return NextStep.Equals(step);
    }

    public static GuideManager Instance
    {
        get { return GuideManager.instance; }
    }
    /// <summary>
    /// 当前指引序号
    /// </summary>
    public int NextStep
    {
        // With no current param this is 0, so after GuideStart the step with index 0 matches
        // first; after that it is the shown step's nextStep, so closing step 0 with nextStep 1
        // lets step 1 show.
        get { return CurrentParam != null ? CurrentParam.nextStep : 0; }
    }
    public bool InGuide
    {
        get { return this.inGuide; }
    }

    public GuideParam CurrentParam
    {
        get { return curParam; }
    }

    public delegate void GuideHandle();
}
