/*
 * Plays a level animation once its game id is unlocked, either at start or when UserData raises
 * its unlock event later. The first play after unlocking is recorded in UserData and passed to
 * PlayAnimation as true after delayPlayAnim. Every later check passes false, so subclasses can
 * tell a first unlock from a revisit.
 */
using UnityEngine;

public class BaseAnimation : BaseLevel
{
    public GameId gameId;
    public AnimationId animId;
    public float delayPlayAnim = 0.5f;

    #region override

    protected override void OnStart()
    {
        base.OnStart();
        CheckPlay();
    }

    protected override void OnEnable()
    {
        base.OnEnable();
        UserData.On_UnlockGame += OnUnlockGame;
    }

    protected override void OnDisable()
    {
        base.OnDisable();
        UserData.On_UnlockGame -= OnUnlockGame;
    }

    #endregion

    /// <summary>
    /// Only the unlock event for this component's own gameId triggers a check; unlocks of other
    /// games are ignored.
    /// </summary>
    private void OnUnlockGame(GameId id)
    {
        if (id.Equals(gameId))
        {
            CheckPlay();
        }
    }

    /// <summary>
    /// Nothing happens while the game is still locked. The first check after unlocking plays with
    /// firstTime true, and later checks, such as on the next scene start, play with false.
    /// </summary>
    private void CheckPlay()
    {
        if (IsUnlock(gameId))
        {
            if (!UserData.IsAnimationPlayed(animId))
            {
                // The animation is marked as played before the delay starts, so a second check
                // during the delay takes the replay branch instead of scheduling another first
                // play.
                UserData.AnimationPlayed(animId);

                if (delayPlayAnim > 0)
                {
                    Invoke("DelayPlayFirstAnimation", delayPlayAnim);
                }
                else
                {
                    DelayPlayFirstAnimation();
                }
            }
            else
            {
                PlayAnimation(false);
            }
        }
    }

    private void DelayPlayFirstAnimation()
    {
        PlayAnimation(true);
    }

    /// <summary>
    /// The base implementation does nothing; subclasses such as AnimationControll supply the
    /// behaviour.
    /// </summary>
    protected virtual void PlayAnimation(bool firstTime)
    {

    }
}
