/*
 * Turns finger gestures from the EgoDragArea base into Quetzal-named messages sent up the
 * hierarchy to any parent that handles them. Taps and drag start send only an area ratio, worked
 * out from the finger's world position. Drag move sends a QuetzaLParam holding a world position
 * clamped into the rect together with its ratio. Drag end carries nothing. DontRequireReceiver
 * means no parent has to listen.
 */
using UnityEngine;

public class DragArea : EgoDragArea
{
    protected override void OnTapDown(Vector2 fingerPos)
    {
        base.OnTapDown(fingerPos);
        // The ratio comes from the raw world position, and unlike drag move no RestricInRect clamp
        // is applied, so it can lie outside the rect.
        EgoPoint2 point2 = GetRatioByPos(GetWorldPos(fingerPos));
        this.SendMessageUpwards("OnQuetzalDragDown", point2, SendMessageOptions.DontRequireReceiver);
        RefreshRestric();
    }

    protected override void OnTapUp(Vector2 fingerPos, float timeHeldDown)
    {
        base.OnTapUp(fingerPos, timeHeldDown);
        EgoPoint2 point2 = GetRatioByPos(GetWorldPos(fingerPos));
        this.SendMessageUpwards("OnQuetzalDragUp", point2, SendMessageOptions.DontRequireReceiver);
        RefreshRestric();
    }

    protected override void OnTapClick(Vector2 fingerPos, int tapCount)
    {
        base.OnTapClick(fingerPos, tapCount);
        EgoPoint2 point2 = GetRatioByPos(GetWorldPos(fingerPos));
        this.SendMessageUpwards("OnQuetzalDragTap", point2, SendMessageOptions.DontRequireReceiver);
        RefreshRestric();
    }

    protected override void OnEgoDragBegin(Vector2 fingerPos, Vector2 startPos)
    {
        base.OnEgoDragBegin(fingerPos, startPos);
        // The ratio is taken from startPos, where the drag began, not from the finger's current
        // position.
        EgoPoint2 point2 = GetRatioByPos(GetWorldPos(startPos));
        this.SendMessageUpwards("OnQuetzalDragStart", point2, SendMessageOptions.DontRequireReceiver);
        RefreshRestric();
    }

    protected override void OnEgoDragMove(Vector2 fingerPos, Vector2 delta)
    {
        base.OnEgoDragMove(fingerPos, delta);
        QuetzaLParam param = new QuetzaLParam();
        param.pos = GetWorldPos(fingerPos);
        // The clamp happens first so the ratio below is computed from the clamped point and both
        // fields of param describe the same position.
        RestricInRect(ref param.pos);
        param.ratio = GetRatioByPos(param.pos);
        this.SendMessageUpwards("OnQuetzalDragMove", param, SendMessageOptions.DontRequireReceiver);
    }

    protected override void OnEgoDragEnd(Vector2 fingerPos)
    {
        base.OnEgoDragEnd(fingerPos);
        // Sent without an argument, so a receiver such as Game10_1's OnQuetzalDragEnd takes no
        // parameter.
        this.SendMessageUpwards("OnQuetzalDragEnd", SendMessageOptions.DontRequireReceiver);
    }
}
