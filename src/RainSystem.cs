/*
 * Plays lightning over the rain scene at random intervals. Each Flash moves the lightning object
 * to a random anchor, picks a random animation and schedules the next Flash. Spine events in the
 * animation start the screen flash and the thunder sound. Scheduling starts on enable and is
 * cancelled on disable, and the object switches itself off once the game in stopAfterGameId is
 * unlocked, checked at start and on each unlock event.
 */
using System;
using Spine;
using UnityEngine;

public class RainSystem : BaseObject
{
    #region exports params
    public SkeletonAnimation skAnim;
    public MuliSkAnimParam muliAnimParam;

    public string flashEvent;
    public string flashAudioEvent;

    public SKAnimTrigger lightningTrigger;
    public SKAnimTrigger flashTrigger;
    public AudioClip flashAudio;

    public Transform lightningTrans;
    public Transform anchorParent;

    public GameId stopAfterGameId;

    /// <summary>
    /// Random.Range with floats can return either bound, so the defaults of 10 and 10 give a flash
    /// exactly every 10 seconds.
    /// </summary>
    public float flashDelayMin = 10f;
    public float flashDelayMax = 10f;
    #endregion
    
    #region mono funcs
    protected override void OnStart()
    {
        base.OnStart();

        muliAnimParam.Init();

        // Starts on the off animation, so nothing shows until the first Flash.
        skAnim.AnimationName = lightningTrigger.turnOff;
        skAnim.state.Event += HandleEvent;
        
        CheckRun();
    }

    protected override void OnEnable()
    {
        base.OnEnable();
        UserData.On_UnlockGame += onUnlockGame;

        DelayFlash();
    }

    protected override void OnDisable()
    {
        base.OnDisable();
        UserData.On_UnlockGame -= onUnlockGame;

        CancelInvoke("Flash");
    }
    #endregion

    #region privates
    private void onUnlockGame(GameId gid)
    {
        if( gid.Equals(stopAfterGameId) )
            CheckRun();
    }

    private void CheckRun()
    {
        if( UserData.GameIsUnLock(stopAfterGameId) )
           gameObject.SetActive(false);
    }

    private void DelayFlash()
    {
        // Cancelling first keeps at most one Flash pending, even when both enable and Flash
        // schedule one.
        CancelInvoke("Flash");

        Invoke("Flash", UnityEngine.Random.Range(flashDelayMin, flashDelayMax));
    }

    private void Flash()
    { 
        // The next flash is scheduled first, so the chain goes on with a new random delay each
        // time.
        DelayFlash();

        // 随机出现闪电
        int count = anchorParent.childCount;
        // The int form of Random.Range leaves out the upper bound, so any child from 0 to
        // childCount - 1 can be picked; anchorParent needs at least one child.
        int rand = UnityEngine.Random.Range(0, count);
        Transform trans = anchorParent.GetChild(rand);

        lightningTrans.position = trans.position;
        lightningTrigger.turnOn = muliAnimParam.RandomName();
        lightningTrigger.TurnOn();
    }

    private void HandleEvent(Spine.AnimationState state, int trackIndex, Spine.Event e)
    {
        if( e.Data.Name == flashEvent )
            flashTrigger.TurnOn();

        if( e.Data.Name == flashAudioEvent )
            EgoTool.PlayAudio(flashAudio, 0.5f);
    }
    #endregion

    #region mono
    void OnDestroy()
    {
        skAnim.state.Event -= HandleEvent;
    }
    #endregion
}
