/*
 * A Game12_1 that unlocks once GAME16_A, GAME16_B and GAME16_C are all unlocked.
 */
using UnityEngine;

public class Game16_1 : Game12_1
{
    protected override void CollectGameIds()
    {
        gameIds.Add(GameId.GAME16_A);
        gameIds.Add(GameId.GAME16_B);
        gameIds.Add(GameId.GAME16_C);
    }
}
