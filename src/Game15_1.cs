/*
 * A Game9_1 that keeps its saved states in CachePool.data_Game15_1, without calling the base save
 * or restore.
 */
using UnityEngine;

public class Game15_1 : Game9_1
{
    protected override void SaveLastData()
    {
        SaveStates(ref CachePool.data_Game15_1);
    }

    protected override void OnReturnDataByAwake()
    {
        SetStates(CachePool.data_Game15_1);
    }
}
