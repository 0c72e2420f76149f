/*
 * Relays gestures to parents the same way DragArea does, but with Area-prefixed message names so a
 * parent can tell the two sources apart. It differs in two ways. OnMouseOver reports the hovering
 * mouse as a down event. Drag start sends a QuetzaLParam holding both the unclamped start world
 * position and its ratio.
 */
using UnityEngine;

public class DragAreaNew : EgoDragArea
{
    protected override void OnTapDown(Vector2 fingerPos)
    {
        base.OnTapDown(fingerPos);
        EgoPoint2 point2 = GetRatioByPos(GetWorldPos(fingerPos));
        this.SendMessageUpwards("OnAreaDragDown", point2, SendMessageOptions.DontRequireReceiver);
        RefreshRestric();
    }

    /// <summary>
    /// Unity calls OnMouseOver every frame the mouse is over this object's collider, so
    /// OnAreaDragDown repeats each frame while hovering, not only on a press.
    /// </summary>
    void OnMouseOver()
    {
        EgoPoint2 point2 = GetRatioByPos(GetWorldPos(Input.mousePosition));
        this.SendMessageUpwards("OnAreaDragDown", point2, SendMessageOptions.DontRequireReceiver);
        RefreshRestric();
    }

    protected override void OnTapUp(Vector2 fingerPos, float timeHeldDown)
    {
        base.OnTapUp(fingerPos, timeHeldDown);
        EgoPoint2 point2 = GetRatioByPos(GetWorldPos(fingerPos));
        this.SendMessageUpwards("OnAreaDragUp", point2, SendMessageOptions.DontRequireReceiver);
        RefreshRestric();
    }

    protected override void OnTapClick(Vector2 fingerPos, int tapCount)
    {
        base.OnTapClick(fingerPos, tapCount);
        EgoPoint2 point2 = GetRatioByPos(GetWorldPos(fingerPos));
        this.SendMessageUpwards("OnAreaDragTap", point2, SendMessageOptions.DontRequireReceiver);
        RefreshRestric();
    }

    protected override void OnEgoDragBegin(Vector2 fingerPos, Vector2 startPos)
    {
        base.OnEgoDragBegin(fingerPos, startPos);
        QuetzaLParam param = new QuetzaLParam();
        // The start position is not clamped with RestricInRect, unlike the move handler.
        param.pos = GetWorldPos(startPos);
        param.ratio = GetRatioByPos(param.pos);
        this.SendMessageUpwards("OnAreaDragStart", param, SendMessageOptions.DontRequireReceiver);
        RefreshRestric();
    }

    protected override void OnEgoDragMove(Vector2 fingerPos, Vector2 delta)
    {
        base.OnEgoDragMove(fingerPos, delta);
        QuetzaLParam param = new QuetzaLParam();
        param.pos = GetWorldPos(fingerPos);
        // The position is clamped before the ratio is computed, so both fields describe the same
        // point.
        RestricInRect(ref param.pos);
        param.ratio = GetRatioByPos(param.pos);
        this.SendMessageUpwards("OnAreaDragMove", param, SendMessageOptions.DontRequireReceiver);
    }

    protected override void OnEgoDragEnd(Vector2 fingerPos)
    {
        base.OnEgoDragEnd(fingerPos);
        // Sent with no payload.
        this.SendMessageUpwards("OnAreaDragEnd", SendMessageOptions.DontRequireReceiver);
    }
}
