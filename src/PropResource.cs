/*
 * Collectible prop sprite. With autoManager on, it checks UserData at awake and on prop or unlock
 * events. If the prop is owned or its game is unlocked it removes itself; otherwise it shows the
 * configured prop icon. TurnOn collects it once: it swaps to the UI icon, plays the sound, adds
 * the prop, then plays the tween and is removed 0.5 s later. With autoManager off, a caller such
 * as PropAreaExtra shows and hides it through Collected and UnCollected.
 */
using UnityEngine;

[RequireComponent(typeof(SpriteRenderer))]
public class PropResource : AnimTrigger 
{
    public PropId propId;
    public GameId gameId;

    /// <summary>
    /// When true, the object listens to UserData and destroys itself. When false, it is only
    /// deactivated and depends on callers.
    /// </summary>
    public bool autoManager = true;
    public PlayUITweens playTween;
    public AudioClip collectAudio;

    private SpriteRenderer sprite;

    /// <summary>
    /// Cached on first use, so any method can call it without depending on call order.
    /// </summary>
    private SpriteRenderer SpriteRender {
        get {
            if (sprite == null) {
                sprite = GetComponent<SpriteRenderer>();
            }
            return sprite;
        }
    }

    protected override void OnAwake ()
    {
        base.OnAwake ();
        if (autoManager) {
            CheckState();
        }
    }

    protected override void OnEnable ()
    {
        base.OnEnable ();
        if (autoManager) {
            UserData.On_PropChanged += OnPropChanged;
            UserData.On_UnlockGame += onUnlockGame;
        }
    }

    protected override void OnDisable ()
    {
        base.OnDisable ();
        if (autoManager) {
            UserData.On_PropChanged -= OnPropChanged;
            UserData.On_UnlockGame -= onUnlockGame;
        }
    }

    private void onUnlockGame(GameId gid)
    {
        if (gid.Equals(gameId)) {
            CheckState();
        }
    }

    private void OnPropChanged(PropId pid, int oldCount, int newCount)
    {
        if (pid.Equals(propId)) {
            CheckState();
        }
    }

    private void CheckState()
    {
        // Only logs. With GAME_NONE the decision still rests on whether the prop is owned.
        if (GameId.GAME_NONE.Equals(gameId)) {
            Debug.LogError(propId + "未指定游戏ID，可能会导致bug出现。");
        }
        if (UserData.HasProp(propId) || UserData.GameIsUnLock(gameId)) {
            // During collection, AddProp raises the change event. This guard leaves the object for
            // its delayed DestroySelf instead of removing it before the tween plays.
            if (isTurnOn) {
                return;
            }
            DestroySelf();
        }else {
            // Not yet collected: shows the world icon.
            ChangeIcon();
        }
    }

    [ContextMenu("ChangeIcon")]
    private void ChangeIcon()
    {
        Sprite icon = ConfigManager.GetPropIcon<Sprite>(propId);
        if (icon != null) {
            SpriteRender.sprite = icon;
        }
    }

	public override void TurnOn ()
	{
        // A disabled component ignores clicks.
        if (!enabled) {
            return;
        }
        if (isTurnOn) {
            return;
        }

		base.TurnOn ();
		Collected (true);
	}

	public void Collected(bool addProp)
	{
        if (!enabled) {
            return;
        }

        Sprite icon = ConfigManager.GetPropUIIcon<Sprite>(propId);
        if (icon != null) {
            SpriteRender.sprite = icon;
        }

        EgoTool.PlayAudio(collectAudio);

        // PropAreaExtra passes false when it has already re-added the prop.
        if (addProp) {
            UserData.AddProp(propId);
        }
		
		if (playTween != null) {
			playTween.PlayTweens(true,false);
			// Removal is delayed 0.5 s after the tween starts; with no tween it happens at once.
			Invoke("DestroySelf", 0.5f);
		}else {
			DestroySelf ();
		}
	}

    public void UnCollected(Sprite icon)
    {
        // Only unmanaged resources are reactivated here.
        if (!autoManager) {
            gameObject.SetActive(true);
        }
        SpriteRender.sprite = icon;
        if (playTween != null) {
            playTween.PlayTweens(false);
        }
    }

    

	private void DestroySelf()
	{
        // Managed resources are destroyed. Unmanaged ones are only deactivated, so UnCollected can
        // show them again.
        if (autoManager) {
            Destroy(gameObject);
        }else {
            gameObject.SetActive(false);
        }
	}
}
