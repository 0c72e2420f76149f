/*
 * Shows one speech bubble at a time. ShowDialog moves the bubble to the given position, fills in
 * the text for the dialog id, sizes the bubble to the text plus gaps, and mirrors it to the chosen
 * side. CloseDialog closes the bubble only for the dialog now shown unless forced, and Closing
 * resets the current id to none.
 */
using System;
using UnityEngine;

public class DialogUI : EgoScreen
{
	//提供给NGUI设置的样式
    public enum Direction
    {
        /// <summary>
        /// The values act as signs: they flip the bubble's x offset and the mark's x scale.
        /// </summary>
        LEFT_BOTTOM = -1, RIGHT_BOTTOM = 1
    }

    public UILabel dialogText;
    public UISprite dialogSp;
    public UISprite markSp;
    private DialogId curDialogId;

	//对白框四边留空间
    public int gapW = 10;
    public int gapH = 10;

    // set it in dialog attribute
    private Direction direction = Direction.RIGHT_BOTTOM;

    public void ShowDialog(DialogId dialogId, DialogParam param)
    {
        curDialogId = dialogId;
        transform.position = param.position;
        var dialog = ConfigManager.GetDialogConfig(dialogId);
        dialogText.text = dialog.dialog;
        direction = param.direction;
        UpdateSize();
        ShowScreen();
    }

    public void CloseDialog(DialogId id, bool force)
    {
        // Without force, a close request for a dialog other than the one showing is ignored.
        if (force || curDialogId.Equals(id))
        {
            CloseScreen();
        }
    }

	//显示对白框大小，
    [ContextMenu("UpdateSize")]
    void UpdateSize()
    {
        dialogSp.width = dialogText.width + gapW;
        dialogSp.height = dialogText.height + gapH;

        Vector2 localPos = dialogSp.transform.localPosition;
        // With a bubble local x of 40, RIGHT_BOTTOM (1) gives -40 and LEFT_BOTTOM (-1) gives 40.
        localPos.x = Mathf.Abs(localPos.x) * -(int)direction;
        dialogSp.transform.localPosition = localPos;

        Vector3 scale = markSp.transform.localScale;
        scale.x = (int)direction;
        markSp.transform.localScale = scale;

        Vector2 pos = Vector2.zero;
        pos.x = localPos.x;
        // The text sits half the bubble height above its local y, e.g. 30 above for a height of
        // 60.
        pos.y = localPos.y + dialogSp.height / 2f;
        dialogText.transform.localPosition = pos;
    }

    protected override void Closing()
    {
        base.Closing();
        curDialogId = DialogId.none;
    }
}
