/*
 * On awake, shows done if GAME20_1 is unlocked, otherwise ready if GAME20_1_ARROW is unlocked,
 * otherwise normal, so the full unlock wins.
 */
using UnityEngine;

public class Element20 : BaseObject
{
    public Sprite normal;
    public Sprite ready;
    public Sprite done;

    private SpriteRenderer spRender;

    protected override void OnAwake()
    {
        base.OnAwake();
        spRender = GetComponent<SpriteRenderer>();
        Sprite s;
        if (UserData.GameIsUnLock(GameId.GAME20_1)) s = done;
        else if (UserData.GameIsUnLock(GameId.GAME20_1_ARROW)) s = ready;
        else s = normal;
        spRender.sprite = s;
    }
}
