/*
 * Popup that reports a purchase result and then closes itself. Show picks the success or failure
 * part and its text, then plays the show tween. PlayShowFinish schedules the close tween
 * closeDelay seconds later, and PlayCloseFinish hides the target. The static Current holds the
 * most recently awakened instance for callers without a reference.
 */
using UnityEngine;

public class ShopStateUI : BaseObject 
{
    public static ShopStateUI Current;

    public UIPlayTween playShowTween;
    public UIPlayTween playCloseTween;

    public GameObject target;

    public GameObject successObj;
    public SceneLabel successLabel;

    public GameObject failObj;
    public SceneLabel failLabel;

    public DialogId successId;
    public DialogId failId;
    UITweener[] totalTweens;

    public float closeDelay = 0.5f;
    protected override void OnAwake()
    {
        base.OnAwake();
        Current = this;
        totalTweens = target.GetComponents<UITweener>();
    }

    public void Show(bool complete)
    {
        Show(complete,string.Empty);
    }

    public void Show(bool complete, string desc)
    {
        successObj.SetActive(complete);
        failObj.SetActive(!complete);
        // Cancels a pending close and disables every tween on the target, so a new Show is not cut
        // short by an earlier result's timer.
        Clean();
        target.SetActive(true);
        playShowTween.Play(true);
        SceneLabel label = complete ? successLabel : failLabel;
        if (!string.IsNullOrEmpty(desc))
        {
            label.ChangeText(desc);
        }
        else
        {
            label.ChangeDialog(complete ? successId : failId);
        }
    }

    public void PlayShowFinish()
    {
        Invoke("PlayClose",closeDelay);
    }

    void Clean()
    {
        CancelInvoke("PlayClose");
        foreach(UITweener tween in totalTweens)
        {
            tween.enabled = false;
        }
    }

    void PlayClose()
    {
        playCloseTween.Play(true);
    }

    public void PlayCloseFinish()
    {
        target.SetActive(false);
    }
}
