/*
 * Pair of EgoPoint2 values that mark a start and an end.
 */
using UnityEngine;

public struct QuetzalValue
{
	public EgoPoint2 from;
	public EgoPoint2 to;
}
