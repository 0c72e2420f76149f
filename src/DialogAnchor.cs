/*
 * Holds a DialogUI.Direction chosen in the inspector, RIGHT_BOTTOM by default.
 */
using UnityEngine;

public class DialogAnchor : MonoBehaviour
{
    public DialogUI.Direction direction =DialogUI.Direction.RIGHT_BOTTOM;
}
