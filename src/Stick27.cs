/*
 * Lever that steps a target through a list of local positions, numbered from 1. Each click moves
 * one step and turns back at either end, so with three positions the clicks visit 1, 2, 3, 2, 1,
 * 2. ChangeNum sets a position directly or tweens to it, and MoveFinished runs changeHandle so the
 * owning puzzle can react.
 */
using System;
using UnityEngine;

public class Stick27 : BaseObject
{
    #region exports params
    public Transform target;
    public Vector2[] positions;
    public Action changeHandle;
    public TweenPosition tweenPos;
    public Collider2D coll2d;
    public AudioClip changeAudio;
    #endregion

    #region privates
    /// <summary>
    /// 1-based index into positions; it stays 0 until ChangeNum is first called.
    /// </summary>
    private int curNum;
    private int forward = 1; // 移动增量
    #endregion

    #region public funcs
    public int CurNum
    {
        get
        {
            return curNum;
        }
    }

    public void ChangeNum(int num)
    {
        ChangeNum(num, false);
    }

    public void ChangeNum(int num, bool useEffect)
    {
        curNum = num;
        // num must be between 1 and positions.Length; the running tween is stopped before either
        // branch, so it cannot keep pulling the target after a direct jump.
        Vector2 pos = positions[num - 1];

        // 关闭缓动
        tweenPos.enabled=false;
        if( useEffect )
        {
            tweenPos.from = target.localPosition;
            tweenPos.to = pos;

            EgoTool.ReplayUITweener(tweenPos, true);
        }
        else
        {
            target.localPosition = pos;
        }
    }

    public void ChangeControllState(bool can)
    {
        this.coll2d.enabled = can;
    }
    #endregion

    #region privates
    private void OnBlockClick()
    {       
        // Clicks during a tween are dropped, so each step finishes before the next one starts.
        if( tweenPos.enabled ) //正在移动中
            return;
        // Example: with 3 positions, curNum at 3 and forward at 1, forward turns to -1 and the
        // step goes to 2.
        if( (forward == 1 && curNum >= positions.Length) || (forward == -1 && curNum <= 1) ) // 指针到尽头
            forward *= -1;
        EgoTool.PlayAudio(changeAudio);

        int num = curNum + 1 * forward;
        ChangeNum(num, true);
        if( tweenPos == null ) //没有用缓动
            MoveFinished();
    }

    public void MoveFinished()
    {
        if( changeHandle != null )
            changeHandle();
    }
    #endregion

    #region scence
    void OnDrawGizmos()
    {     
        Vector2 old = Vector2.zero;
        for( int i = 0; i < positions.Length; i++ )
        {
            Vector2 newV = positions[i];
            // Lines start from the second point; a point equal to Vector2.zero counts as having no
            // point before it, so no segment is drawn from it.
            if( !old.Equals(Vector2.zero) )
            {
                Vector2 newOne = (Vector2)target.position + old;
                Vector2 newTwo = (Vector2)target.position + newV;
                Gizmos.DrawLine(newOne, newTwo);
            }
            old = newV;
        }
    }
    #endregion
}
