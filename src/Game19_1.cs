/*
 * Two rows of Block9_1 toggles, each with its own start states and answer pattern. On awake each
 * block gets its position index and starting on or off state, with the states replaced by cached
 * lists when saved data exists. Every block click compares both rows with their answers and
 * unlocks when all of them match. SaveLastData stores each block's current IsTurnOn in the left
 * and right cache lists.
 */
using UnityEngine;
using System.Collections.Generic;

public class Game19_1 : BaseMiniGame
{
    public Block9_1[] blocks1;
    public bool[] states1;
    public bool[] answers1;

    public Block9_1[] blocks2;
    public bool[] states2;
    public bool[] answers2;

    protected override void OnAwake()
    {
        base.OnAwake();
        OnCreate();
    }

    void OnCreate()
    {
        CreateBy(blocks1, states1);
        CreateBy(blocks2, states2);
    }

    protected override void SaveLastData()
    {
        base.SaveLastData();
        if (CachePool.data_Game19_1_left == null)
        {
            CachePool.data_Game19_1_left = new List<bool>();
        }
        if (CachePool.data_Game19_1_right == null)
        {
            CachePool.data_Game19_1_right = new List<bool>();
        }
        SaveBlockData(blocks1, ref CachePool.data_Game19_1_left);
        SaveBlockData(blocks2, ref CachePool.data_Game19_1_right);
    }

    void SaveBlockData(Block9_1[] blocks, ref List<bool> data)
    {
        data.Clear();
        for (int i = 0, len = blocks.Length; i < len; i++)
        {
            Block9_1 b = blocks[i];
            // Insert at i on the cleared list appends, so block order is kept.
            data.Insert(i, b.IsTurnOn);
        }
    }

    protected override void OnReturnDataByAwake()
    {
        base.OnReturnDataByAwake();
        if (CachePool.data_Game19_1_left != null)
        {
            // Cached lists replace the inspector states, so each needs at least as many entries as
            // its blocks array.
            states1 = CachePool.data_Game19_1_left.ToArray();
        }
        if (CachePool.data_Game19_1_right != null)
        {
            states2 = CachePool.data_Game19_1_right.ToArray();
        }
    }

    void CreateBy(Block9_1[] blocks, bool[] states)
    {
        for (int i = 0, len = blocks.Length; i < len; i++)
        {
            Block9_1 block = blocks[i];
            block.index = i;
            // turnOnAtStart sets only the starting state; states is read with the same index as
            // blocks, so it must be at least as long.
            block.turnOnAtStart = states[i];
        }
    }

    /// <summary>
    /// Runs on every block click; the game unlocks on the first click that makes both rows match.
    /// </summary>
    protected void OnBlockClick()
    {
        CheckAnswer();
    }

    void CheckAnswer()
    {
        // Row 1 is checked first, and a mismatch there skips row 2.
        if (!CheckAnswer(blocks1, answers1)) return;
        if (!CheckAnswer(blocks2, answers2)) return;
        UnLock();
    }

    bool CheckAnswer(Block9_1[] blocks, bool[] answers)
    {
        for (int i = 0, len = blocks.Length; i < len; i++)
        {
            Block9_1 block = blocks[i];
            bool state = answers[i];
            // Each block must match exactly: on where the answer is true and off where it is
            // false.
            if (!block.IsTurnOn.Equals(state))return false;
        }
        return true;
    }
}
