/*
 * A sliding-block puzzle on a grid held by terrain. A drag that starts on a movable block slides
 * it one cell up, down, left or right into an empty cell. At start and after every move, each edge
 * point casts a straight 2D line across the board. Each cast draws a beam that stops at a block on
 * checkLayer or reaches a target on endLayer and turns its TriggerObject on. The game unlocks once
 * every trigger is on. Block cells are cached in CachePool.data_Game10_1 by list position and
 * restored in the same order.
 */
using UnityEngine;
using System.Collections.Generic;

public class Game10_1 : BaseMiniGame
{
    public Terrain10_1 terrain;
    public LayerMask checkLayer;
    public LayerMask endLayer;
    public DrawLine drawLine;
    public AudioClip walkAudio;

    public Transform[] leftPoints;
    public Transform[] rightPoints;
    public Transform[] topPoints;
    public Transform[] bottomPoints;
    public TriggerObject[] triggers;

    /// <summary>
    /// The block being dragged. It is set only when the drag starts on a block that is not
    /// AllRound_Disable; while it is null, move events are ignored.
    /// </summary>
    private Block10_1Item dragItem;

    #region Event Handler

    protected void OnQuetzalDragStart(EgoPoint2 ratio)
    {
        EgoPoint2 index = GetIndex(ratio);
        Block10_1Item item = terrain.GetItemByIndex(index);
        if (item != null && !item.state.Equals(Block10_1State.AllRound_Disable))
        {
            dragItem = item;
        }
        else
        {
            dragItem = null;
        }
    }

    private void OnQuetzalDragMove(QuetzaLParam param)
    {
        if (dragItem == null) return;
        EgoPoint2 ratio = param.ratio;
        EgoPoint2 preIndex = dragItem.index;
        EgoPoint2 curIndex = GetIndex(ratio);
        // Moving from (2,3) to (3,3) gives disA 1 and disB 0 and is allowed; (3,4) is diagonal and
        // (4,3) skips a cell, so both are rejected.
        int disA = (int)Mathf.Abs(curIndex.a - preIndex.a);
        int disB = (int)Mathf.Abs(curIndex.b - preIndex.b);
        if (disA == 0 && disB == 0) return;
        if (disA == 1 && disB == 1) return;
        if (disA > 1 || disB > 1) return;
        Block10_1Item item = terrain.GetItemByIndex(curIndex);
        // The target cell must be empty.
        if (item != null) return;
        // The block is placed at the finger's clamped world position, and terrain records the move
        // from preIndex to curIndex.
        dragItem.transform.position = param.pos;
        terrain.MoveFromTo(preIndex, curIndex);
        EgoTool.PlayAudio(walkAudio);
        // Beams are redrawn after each accepted step, so the game can unlock mid-drag.
        Reshoot();
    }

    private void OnQuetzalDragEnd()
    {
        dragItem = null;
    }

    #endregion

    private EgoPoint2 GetIndex(EgoPoint2 ratio)
    {
        return terrain.GetIndexFromRatio(ratio);
    }

    protected override void OnStart()
    {
        base.OnStart();
        Reshoot();
    }

    protected override void OnReturnLastData()
    {
        base.OnReturnLastData();
        // Items are restored by their position in terrain.ItemList, so the cached list needs at
        // least as many entries as there are items, in the same order.
        if (CachePool.data_Game10_1 != null)
        {
            List<Block10_1Item> list = terrain.ItemList;
            for (int i = 0, len = list.Count; i < len; i++)
            {
                Block10_1Item item = list[i];
                EgoPoint2 index = CachePool.data_Game10_1[i];
                terrain.UpdateTo(item, index);
            }
        }
    }

    protected override void SaveLastData()
    {
        base.SaveLastData();
        if (CachePool.data_Game10_1 == null)
        {
            CachePool.data_Game10_1 = new List<EgoPoint2>();
        }
        // Cleared and refilled so the cache holds one index per item, in ItemList order.
        CachePool.data_Game10_1.Clear();
        List<Block10_1Item> list = terrain.ItemList;
        for (int i = 0, len = list.Count; i < len; i++)
        {
            Block10_1Item item = list[i];
            EgoPoint2 index = item.index;
            CachePool.data_Game10_1.Insert(i, index);
        }
    }

    private void Reshoot()
    {
        // Old beams and trigger states are cleared first so only beams from the current layout
        // count.
        CleanLine();
        EgoTool.TurnTriggers(triggers, false);
        ShootByList(leftPoints, Vector2.right);
        ShootByList(rightPoints, -Vector2.right);
        ShootByList(bottomPoints, Vector2.up);
        ShootByList(topPoints, -Vector2.up);
        CheckAllRight();
    }

    private void ShootByList(Transform[] points, Vector2 dir)
    {
        foreach (Transform point in points)
        {
            Shoot(point.position, dir);
        }
    }

    private void Shoot(Vector2 pos, Vector2 dir)
    {
        // The cast starts 0.01 units along the direction, just past the launch point, and reaches
        // 10 units out.
        Vector2 startPos = pos + dir.normalized * 0.01f;
        Vector2 endPos = pos + dir * 10;
        RaycastHit2D hit = Physics2D.Linecast(startPos, endPos, checkLayer);
        if (hit.collider != null)
        {
            Vector2 hitPoint = hit.point;
            // A hit exactly at the launch point draws no beam; it is only logged and shown in the
            // scene view.
            if (pos.Equals(hitPoint))
            {
                Debug.DrawLine(startPos, endPos, Color.red);
                Debug.Log("Same point");
                return;
            }
            DrawLine(pos, hitPoint);
        }
        else
        {
            // Nothing on checkLayer is in the way, so a second cast over the same length, starting
            // at the point itself, looks for a target on endLayer.
            CheckEnd(pos, endPos);
        }
    }

    private void CheckEnd(Vector3 startPos, Vector3 endPos)
    {
        RaycastHit2D hit = Physics2D.Linecast(startPos, endPos, endLayer);
        if (hit.collider != null)
        {
            // A beam that reaches a target turns it on; a hit with no TriggerObject still ends the
            // beam there.
            TriggerObject t = hit.collider.GetComponent<TriggerObject>();
            if (t != null)
            {
                t.TurnOn();
            }
            DrawLine(startPos, hit.point);
        }
        else
        {
            DrawLine(startPos, endPos);
        }
    }

    private void DrawLine(Vector3 startPos, Vector3 endPos)
    {
        DrawLineVO vo;
        vo.from = startPos;
        vo.to = endPos;
        vo.color = Color.white;
        drawLine.DrawLineBy(vo);
    }

    private void CleanLine()
    {
        drawLine.Clean();
    }

    private void CheckAllRight()
    {
        foreach (TriggerObject t in triggers)
        {
            // Any trigger still off ends the check; with an empty triggers array the game unlocks
            // at once.
            if (!t.IsTurnOn) return;
        }
        UnLock();
    }
}
