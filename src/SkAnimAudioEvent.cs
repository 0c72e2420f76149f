/*
 * Plays the audio of every events entry whose name matches a Spine event fired by the sibling
 * SkeletonAnimation.
 */
using UnityEngine;
using Spine;
using Event = Spine.Event;

/// <summary>
/// 骨骼动画播放音效
/// </summary>
[RequireComponent(typeof(SkeletonAnimation))]
public class SkAnimAudioEvent : BaseObject
{
    public SkEventParam[] events;
    SkeletonAnimation skAnim;
    protected override void OnAwake()
    {
        base.OnAwake();
        skAnim = GetComponent<SkeletonAnimation>();
    }

    protected override void OnStart()
    {
        base.OnStart();
        AddEvent();
    }

    void AddEvent()
    {
        skAnim.state.Event += HandleEvent;
    }

    protected override void OnEnable()
    {
        base.OnEnable();
        // Before start, OnStart makes the subscription; after that, each re-enable restores the
        // one that OnDisable removed.
        if (isStarted)
        {
            AddEvent();
        }
    }

    protected override void OnDisable()
    {
        base.OnDisable();
        skAnim.state.Event -= HandleEvent;
    }

    void HandleEvent(Spine.AnimationState state, int trackIndex, Event e)
    {
        foreach (SkEventParam param in events)
        {
            if (param.eventName.Equals(e.Data.Name))
            {
                EgoTool.PlayAudio(param.audio, param.volume);
            }
        }
    }
}
