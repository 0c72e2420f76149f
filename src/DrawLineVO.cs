/*
 * Holds one coloured line segment: two endpoints and a Color.
 */
using UnityEngine;

public struct DrawLineVO {
	public Vector3 from;
	public Vector3 to;
	public Color color;
}
