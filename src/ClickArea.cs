/*
 * Turns a tap on this object into TriggerControll.TurnOn, but only while gameIdParam allows it; a
 * blocked tap also skips the base MouseArea handling. FakieTap starts the same trigger from code
 * without that check.
 */
using UnityEngine;

/// <summary>
/// 交互区域
/// </summary>
[RequireComponent(typeof(TriggerControll))]
public class ClickArea : MouseArea
{
    #region 指定对象开关
    /// <summary>
    /// 指定对象一旦被关闭，则会忽略一切点击操作
    /// </summary>
    public GameIdParam gameIdParam;
    #endregion


    private TriggerControll controll;//交互控制

    protected override void OnAwake()
    {
        base.OnAwake();
        // RequireComponent makes sure this TriggerControll exists.
        controll = GetComponent<TriggerControll>();
   }

    protected override void OnTapDown(Vector2 fingerPos)
    {
        if (!gameIdParam.AllowByGameId()) return;
        base.OnTapDown(fingerPos);
        TurnOn(GetWorldPos(fingerPos));
   }

    /// <summary>
    /// 是否可点击
    /// </summary>
    /// <returns></returns>
    public virtual bool ClickEnable()
    {
        if (!gameIdParam.AllowByGameId()) return false;
        return true;
    }

    public void FakieTap(Vector3 worldPos)
    {
        TurnOn(worldPos);
    }

    /// <summary>
    /// The base version ignores worldPos; overrides may use it.
    /// </summary>
    protected virtual void TurnOn(Vector3 worldPos)
    {
        controll.TurnOn();

    }
}
