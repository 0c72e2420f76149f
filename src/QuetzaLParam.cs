/*
 * Pairs an EgoPoint2 ratio with a Unity Vector2 position.
 */
using UnityEngine;

public struct QuetzaLParam
{
	public EgoPoint2 ratio;
	public Vector2 pos;
}
