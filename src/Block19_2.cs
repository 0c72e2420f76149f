/*
 * One block of the sliding-block puzzle. Its BlockValue19_2 sets the direction, the length and
 * whether it is the hero. index is the block's first cell, the lowest column or row it covers.
 * Contain reports which cells the block covers, and NextIndex gives the cells that border it along
 * its axis. The hero shows the wugong object instead of a sprite. On escape, WugongMoveOut plays
 * its exit tween, and MoveOutFinish runs moveOutHandle.
 */
using System;
using UnityEngine;

public class Block19_2 : BaseObject
{
    #region enums
    public enum Direction
    {
        Horizontal, // h
        Vertical // v        
    }
    #endregion

    #region exports params
    public Sprite[] hSprites;
    public Sprite[] vSprites;

    public SpriteRenderer spRender;
    public GameObject wugong;
    #endregion

    #region non-serialized
    [NonSerialized]
    public BlockValue19_2 value;
    [NonSerialized]
    public Action moveOutHandle;
    #endregion

    #region public params
    public EgoPoint2 index;

    public TweenPosition wugongEffect;
    #endregion
    
    #region public funcs
    public void UpdatePropety()
    {
        if( !value.isHero )
        {
            // Sprites are picked by length minus one, held at 0 or more; a length-3 block uses
            // element 2, so each array needs at least count entries.
            int count = value.count - 1;
            if( count < 0 )
                count = 0;

            if( value.showSp )
                spRender.sprite = value.direction.Equals(Direction.Horizontal) ? hSprites[count] : vSprites[count];
            else
                spRender.sprite = null;
            
            spRender.gameObject.SetActive(true);            
            wugong.gameObject.SetActive(false);
        }
        else
        {
            spRender.sprite = null;            
            transform.localScale = Vector3.one;
            spRender.gameObject.SetActive(false);            
            wugong.SetActive(true);
        }
    }

    public void MoveTo(Vector2 pos)
    {
        transform.position = pos;
    }

    /// <summary>
    /// Example: a horizontal block at (2,1) with count 3 covers columns 2 to 4 of row 1, so (4,1)
    /// is contained while (5,1) and (3,2) are not.
    /// </summary>
    public bool Contain(EgoPoint2 matchIndex)
    {
        int x = (int)index.a;
        int y = (int)index.b;

        int maxX = 0, maxY = 0;

        int indexX = (int)matchIndex.a;
        int indexY = (int)matchIndex.b;

        switch( value.direction )
        {
            case Block19_2.Direction.Horizontal:

                maxX = x + value.count;

                if( indexY != y ) // 行需要一致
                    return false;

                return indexX >= x && indexX < maxX;


            case Block19_2.Direction.Vertical:
                maxY = y + value.count;

                if( indexX != x ) // 列需要一致
                    return false;

                return indexY >= y && indexY < maxY;
        }

        return false;
    }

    /// <summary>
    /// With isMax the result is the cell just past the far end, otherwise the cell just before the
    /// first one; for a vertical block at (3,1) with count 2 that is (3,3) or (3,0). Only the
    /// block's own axis changes.
    /// </summary>
    public EgoPoint2 NextIndex(EgoPoint2 index, bool isMax)
    {
        EgoPoint2 resultIndex = index;

        // 如果是最短的，就不用加
        switch( value.direction )
        {
            case Block19_2.Direction.Horizontal:
                resultIndex.a = index.a + (isMax ? value.count : -1);
                break;
            case Block19_2.Direction.Vertical:
                resultIndex.b = index.b + (isMax ? value.count : -1);
                break;
        }

        return resultIndex;
    }

    public void WugongMoveOut()
    {
        // The tween is disabled before the replay, so it restarts even if it has run before.
        wugongEffect.enabled = false;
        EgoTool.ReplayUITweener(wugongEffect, true);
    }

    public void MoveOutFinish()
    {
        if( moveOutHandle != null )
            moveOutHandle();
    }
    #endregion
}

[Serializable]
public class BlockValue19_2
{
    public int index;
    public Block19_2.Direction direction;
    public bool isHero;
    public int count=3; // 长度，横着的话计算为横向长度，竖着的计算为竖向的
    /// <summary>
    /// When false the block shows no sprite, and the game ignores drags on it.
    /// </summary>
    public bool showSp = true;
}
