/*
 * Shows one red or blue tile of the colour puzzle as a sprite, using the lit variant when UpdateSp
 * is told the tile is right. Its public fields hold the grid position, the previous position and
 * links to other tiles, for the puzzle logic to read and set.
 */
using System;
using UnityEngine;

[RequireComponent(typeof(SpriteRenderer))]
public class QuetzalItem : BaseObject
{
    #region exports params
    public Sprite redSp;
    public Sprite blueSp;

    public Sprite redSpLight;
    public Sprite blueSpLight;
    #endregion

    #region public params
    [HideInInspector]
    public EgoPoint2 index;
    [HideInInspector]
    public EgoPoint2 oldIndex;
    [HideInInspector]
    public QuetzalState state;
    [HideInInspector]
    public QuetzalItem parent;
    [HideInInspector]
    public QuetzalItem child;
    [HideInInspector]
    public bool isHead;
    [HideInInspector]
    public bool isChild;
    #endregion

    #region privates
    private SpriteRenderer spRender;
    #endregion

    #region mono funcs
    protected override void OnAwake()
    {
        base.OnAwake();
        // Cached once here; UpdateSp relies on it being set.
        spRender = GetComponent<SpriteRenderer>();
    }
    #endregion

    #region public funcs
    /// <summary>
    /// Any state other than Red gets the blue sprite, lit or not.
    /// </summary>
    public void UpdateSp(bool isRight)
    {
        Sprite redSprite = isRight ? redSpLight : redSp;
        Sprite blueSprite = isRight ? blueSpLight : blueSp;

        spRender.sprite = state.Equals(QuetzalState.Red) ? redSprite : blueSprite;
    }

    public void MoveTo(Vector2 pos)
    {
        this.transform.position = pos;
    }
    #endregion
}
