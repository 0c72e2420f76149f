/*
 * Pairs a game id condition with the Spine animation settings to use for it.
 */
using UnityEngine;
using System;

[Serializable]
public class DialogConditionParam
{
    public GameId conditionId;
    public MuliSkAnimParam skAnimsParam;
}
