/*
 * A vertical picker that slides picture between totalCount slots spaced gap apart on its local y
 * axis. A swipe steps one slot up or down and stops at the ends, while a tap steps up and wraps
 * from the last slot to the first. Every move goes through the int MoveTo, which clamps or wraps
 * the index. It then calls the float MoveTo, which tweens or sets the position and sends
 * DragFinished upwards once done. Pushing past an end gives a short bump instead of a move.
 */
using UnityEngine;

public class Element20_2 : EgoDragInput
{
    public Transform picture;
    public int startIndex;
    public float gap = 2;
    public TweenPosition tweenPos;
    public AudioClip switchAudio;
    public int totalCount = 6;

    public int Index
    {
        get { return index; }
    }

    /// <summary>
    /// -1 is outside the slot range, so the first MoveTo from OnStart is never skipped as a repeat.
    /// </summary>
    private int index = -1;

    protected override void OnStart()
    {
        base.OnStart();
        // playAudio is false so the first placement is silent.
        MoveTo(startIndex, false, false);
    }

    protected override void OnEgoSwipe(Vector2 fingerPos, FingerGestures.SwipeDirection direction, float velocity)
    {
        base.OnEgoSwipe(fingerPos, direction, velocity);
        switch (direction)
        {
            case FingerGestures.SwipeDirection.Down:
                PageDown(false);
                break;
            case FingerGestures.SwipeDirection.Up:
                PageUp(false);
                break;
        }
    }

    protected override void OnTapClick(Vector2 fingerPos, int tapCount)
    {
        base.OnTapClick(fingerPos, tapCount);
        PageUp(true);
    }

    void PageDown(bool loop)
    {
        MoveTo(index - 1, loop);
    }

    void PageUp(bool loop)
    {
        MoveTo(index + 1, loop);
    }

    void MoveTo(int i)
    {
        MoveTo(i, false);
    }

    void MoveTo(int i, bool loop)
    {
        MoveTo(i, loop, true);
    }

    void MoveTo(int i, bool loop, bool playAudio)
    {
        // Cancels any pending ResetTight so a bump in progress cannot pull the picture back after
        // this new move.
        CleanTight();
        if (i < 0)
        {
            // With totalCount 6, index -1 becomes 5 when looping and 0 otherwise; index 6 becomes
            // 0 when looping and 5 otherwise.
            i = loop ? totalCount - 1 : 0;
        }
        else if (i >= totalCount)
        {
            i = loop ? 0 : totalCount - 1;
        }
        // If the index is unchanged after clamping, for example a swipe down at slot 0, the
        // picture is nudged by -0.1 slot and returned 0.2 s later, with no sound and no index
        // change.
        if (index.Equals(i))
        {
            SetTight();
            return;
        }
        if (playAudio)
        {
            EgoTool.PlayAudio(switchAudio);
        }
        index = i;
        MoveTo((float)index, loop);
    }

    void SetTight()
    {
        MoveTo(index - 0.1f, false);
        Invoke("ResetTight", 0.2f);
    }

    void ResetTight()
    {
        MoveTo((float)index, false);
    }

    void CleanTight()
    {
        CancelInvoke("ResetTight");
    }

    void MoveTo(float i, bool loop)
    {
        Vector3 targetPos = picture.localPosition;
        // Slot i sits at y = gap * i; with gap 2, slot 3 is at y 6 and the bump target 2.9 is at y
        // 5.8.
        targetPos.y = gap * i;
        if (tweenPos != null)
        {
            // Drops any earlier OnPosFinished registration so the callback is attached only once
            // to the shared tween.
            CleanTween();
            tweenPos.from = picture.localPosition;
            tweenPos.to = targetPos;
            EventDelegate.Add(tweenPos.onFinished, OnPosFinished);
            EgoTool.ReplayUITweener(tweenPos, true);
        }
        else
        {
            picture.localPosition = targetPos;
            // With no tween the move is instant, so completion is reported straight away.
            OnPosFinished();
        }
    }

    void CleanTween()
    {
        if (tweenPos != null)
        {
            EventDelegate.Remove(tweenPos.onFinished, OnPosFinished);
        }
    }

    void OnPosFinished()
    {
        // Unregisters itself so later replays of the tween do not call it again; bump moves also
        // end here, so they send DragFinished too.
        CleanTween();
        SendMessageUpwards("DragFinished", SendMessageOptions.DontRequireReceiver);
    }
}
