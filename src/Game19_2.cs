/*
 * Runs the sliding-block puzzle. A drag picks the visible block under the finger and works out how
 * far it can slide along its own axis before it meets another block or the board edge. The block
 * then follows the finger within those limits. On release it snaps to the nearest cell through the
 * terrain. If the hero block ends at cell (6,2), the puzzle is marked solved, the hero's exit
 * tween plays, and its end unlocks the game. dragItem is the only shared drag state; drag start
 * sets it and drag end clears it.
 */
using System;
using System.Linq;
using UnityEngine;

public class Game19_2 : BaseMiniGame
{
    #region exports params
    public Terrain19_2 terrain;
    public AudioClip moveAudio;
    #endregion

    #region privates
    /// <summary>
    /// The block being dragged, or null; only one block moves at a time.
    /// </summary>
    private Block19_2 dragItem;
    /// <summary>
    /// Finger position minus block position at drag start, so the block keeps its grip point
    /// instead of jumping to the finger.
    /// </summary>
    private Vector3 tapOffset;

    private bool isDragH;
    /// <summary>
    /// Not an x,y pair: a is the lowest and b the highest cell the block's first cell may reach
    /// along its axis, worked out once per drag.
    /// </summary>
    private EgoPoint2 limitIndex;
    private bool isSuccess;
    private Vector3 finishOldPos;
    #endregion
    
    #region public funcs
    private void RestartHandle()
    {
        terrain.UpdateNow = true;
        SetSuccess(false);
    }
    #endregion

    #region mono funcs
    protected override void OnStart()
    {
        base.OnStart();
        Restart();
    }
    #endregion

    #region privates2
    private void Restart()
    {        
        // Once solved, Restart leaves the board as it is.
        if( isSuccess )
            return;

        RestartHandle();        
    }
	
    #region touch event
    private void OnAreaDragStart(QuetzaLParam param)
    {
        // 同一时间只能操作一个
        if( dragItem != null ) 
            return;

        Vector3 dragPos;
        EgoPoint2 index = GetIndex(param.pos);

        Block19_2 item = terrain.GetItemByIndex(index);
        // Blocks with showSp off cannot be dragged.
        if( item != null && item.value.showSp )
        {
            dragItem = item;

            dragPos = (Vector3)param.pos;
            tapOffset = dragPos - dragItem.transform.position;

            isDragH = dragItem.value.direction.Equals(Block19_2.Direction.Horizontal);

            if( isDragH ) // 水平
            {
                limitIndex.a = 0; // 默认移动到尽头
                limitIndex.b = terrain.hCount - 1; ;

                // 向左右侧寻找障碍物
                EgoPoint2 itemIndex = dragItem.index;
                // Scans left from the block's own cell; the first other block found makes the
                // column to its right the lowest reachable one, otherwise column 0 stays.
                for( int i = (int)itemIndex.a; i >= 0; i-- )
                {
                    EgoPoint2 findIndex = new EgoPoint2(i, itemIndex.b);
                    Block19_2 otherItem = terrain.GetItemByIndex(findIndex);

                    if( otherItem != null && !otherItem.Equals(dragItem) )
                    {
                        limitIndex.a = findIndex.a + 1;
                        break;
                    }
                }

                // Scans right, passing over the dragged block's own cells, until another block is
                // found.
                for( int i = (int)itemIndex.a; i <= terrain.hCount - 1; i++ )
                {
                    EgoPoint2 findIndex = new EgoPoint2(i, itemIndex.b);
                    Block19_2 otherItem = terrain.GetItemByIndex(findIndex);

                    if( otherItem != null && !otherItem.Equals(dragItem) )
                    {
                        // This column limits the far end; the subtraction after the loop turns it
                        // into a limit for the first cell. Example: a count-2 block at column 1
                        // with another block at column 5 gives 4, then 4 - (2 - 1) = 3, so the
                        // block can fill columns 3 and 4 at most.
                        limitIndex.b = findIndex.a - 1;
                        break;
                    }
                }
                
                // 由于是从左侧开始绘制的，因此需要向右移动聊聊个
                limitIndex.b -= dragItem.value.count - 1;
            }
            else
            {
                // The same scan runs down the column, so a and b become the lowest and highest row
                // the first cell may reach.
                limitIndex.a = 0; // 默认移动到尽头
                limitIndex.b = terrain.vCount - 1; ;

                // 向左右侧寻找障碍物
                EgoPoint2 itemIndex = dragItem.index;
                for( int i = (int)itemIndex.b; i >= 0; i-- )
                {
                    EgoPoint2 findIndex = new EgoPoint2(itemIndex.a, i);
                    Block19_2 otherItem = terrain.GetItemByIndex(findIndex);

                    if( otherItem != null && !otherItem.Equals(dragItem) )
                    {
                        limitIndex.a = findIndex.b + 1;
                        break;
                    }
                }

                for( int i = (int)itemIndex.b; i <= terrain.vCount - 1; i++ )
                {
                    EgoPoint2 findIndex = new EgoPoint2(itemIndex.a, i);
                    Block19_2 otherItem = terrain.GetItemByIndex(findIndex);

                    if( otherItem != null && !otherItem.Equals(dragItem) )
                    {
                        limitIndex.b = findIndex.b - 1;
                        break;
                    }
                }

                // 由于是上侧开始绘制的，因此需要向下移动聊聊个
                limitIndex.b -= dragItem.value.count - 1;
            }           
        }
        else
        {            
            // A touch on empty space or on a hidden block clears the drag state, so the move and
            // end handlers do nothing.
            dragItem = null;
            tapOffset = Vector3.zero;
        }
    }

    private void OnAreaDragMove(QuetzaLParam param)
    {
        if( dragItem == null )
            return;

        Vector3 dragPos = (Vector3)param.pos;        
        Vector3 newPos = dragPos - tapOffset;

        // The axis across the block's direction keeps its current value, so a block only slides
        // along its length.
        if( !isDragH )
            newPos.x = dragItem.transform.position.x;
        else
            newPos.y = dragItem.transform.position.y;

        if( isDragH )
        {            
            EgoPoint2 lowIndex = dragItem.index;
            lowIndex.a = limitIndex.a;

            EgoPoint2 highIndex = dragItem.index;
            highIndex.a = limitIndex.b;
 
            // The limits become the world positions of the first cell at the two end columns, and
            // newPos.x is held between them.
            float limitminX = terrain.GetPosByIndex(lowIndex).x;
            float limitmaxX = terrain.GetPosByIndex(highIndex).x;

            newPos.x = Mathf.Max(limitminX, newPos.x);
            newPos.x = Mathf.Min(limitmaxX, newPos.x);
        }
        else
        {
            EgoPoint2 lowIndex = dragItem.index;
            lowIndex.b = limitIndex.a;

            EgoPoint2 highIndex = dragItem.index;
            highIndex.b = limitIndex.b;

            // Here the lower row index gives the larger world y, so limitIndex.a sets the top
            // bound and limitIndex.b the bottom one.
            float limitmaxY = terrain.GetPosByIndex(lowIndex).y;
            float limitminY = terrain.GetPosByIndex(highIndex).y;

            newPos.y = Mathf.Max(limitminY, newPos.y);
            newPos.y = Mathf.Min(limitmaxY, newPos.y);
        }

        dragItem.transform.position = newPos;        
    }

    private void OnAreaDragEnd()
    {
        if( dragItem != null )
        {
            // 计算中点为准
            Vector2 realIndex = dragItem.transform.position;
            // Rounding the fractional index taken from the block's position picks the nearest
            // cell; for example, 3.6 becomes 4.
            EgoPoint2 newIndex = GetIndex(realIndex, true);

            // The hero check below reads dragItem.index after this call, so it depends on
            // MoveFromTo having updated it; comparing exactly with 6 and 2 works because the index
            // was rounded.
            terrain.MoveFromTo(dragItem, newIndex, true);

            EgoTool.PlayAudio(moveAudio);
            
            // 判断是否是成功逃离
            if( dragItem.value.isHero && dragItem.index.a.Equals(6f) && dragItem.index.b.Equals(2f) )
                SetSuccess(true);
        }

        // Cleared only after SetSuccess, which needs dragItem to attach the exit handler to the
        // hero.
        dragItem = null;
    }

    /// <summary>
    /// false only resets the flag; true also hooks SuccessMoveFinish into the hero's move-out and
    /// starts its exit tween.
    /// </summary>
    private void SetSuccess(bool success)
    {
        isSuccess = success;

        if( isSuccess ) // 播放武功移除的效果
        {
            dragItem.moveOutHandle = SuccessMoveFinish;
            dragItem.WugongMoveOut();
        }
    }
	#endregion

    /// <summary>
    /// Called through moveOutHandle once the hero's exit has finished, so UnLock waits for the
    /// animation.
    /// </summary>
    public void SuccessMoveFinish()
    {
        UnLock();
    }
    #endregion
    
    #region privates3
    public Vector2 GetBlockSize(Block19_2 item)
    {
        Vector2 size=new Vector2();

        Vector2 tileSize = terrain.size;
        // Example: a horizontal block of count 3 on 1 by 1 tiles is 3 by 1; across its direction
        // it is always one tile.
        size.x = item.value.direction.Equals(Block19_2.Direction.Horizontal) ? tileSize.x * item.value.count : tileSize.x;
        size.y = item.value.direction.Equals(Block19_2.Direction.Vertical) ? tileSize.y * item.value.count : tileSize.y;

        return size;
    }

    private Vector2 GetPos(EgoPoint2 index)
    {
        return terrain.GetPosByIndex((int)index.a, (int)index.b);
    }

    private EgoPoint2 GetIndex(Vector2 pos)
    {
        return GetIndex(pos, false);
    }

    /// <summary>
    /// Without rounding the index can be fractional, as for a position between cells; drag start
    /// passes it to GetItemByIndex unrounded.
    /// </summary>
    private EgoPoint2 GetIndex(Vector2 pos, bool round)
    {
        EgoPoint2 index = terrain.GetIndexByPos(pos);
        if( round )
        {
            index.a = Mathf.Round(index.a);
            index.b = Mathf.Round(index.b);
        }

        return index;
    }
    #endregion
}
