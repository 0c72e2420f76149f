/*
 * Draggable prop icon that dims to half opacity while dragged. On release over a PropArea with a
 * real prop id, it asks that area to use the prop at the item's world position, then restores full
 * opacity.
 */
using UnityEngine;

public class DragToUseItem : UIDragDropItem 
{
    [HideInInspector]
    public PropId propId;
    public UITexture texture;

    protected override void OnDragDropStart()
    {
        base.OnDragDropStart();
        texture.alpha = 0.5f;
    }

    protected override void OnDragDropRelease(GameObject surface)
    {
        if (surface != null && !propId.Equals(PropId.PROP_NONE))
        {
            PropArea area = surface.GetComponent<PropArea>();
            if (area != null)
            {
				area.TryToUseItem(propId, EgoTool.NGUIToWorldPosition(this.transform.position));
            }
        }

        base.OnDragDropRelease(surface);
        texture.alpha = 1f;
    }
}
