/*
 * Level table row; a default instance has inited false and null strings.
 */
using UnityEngine;

public struct LevelVO
{
	public bool inited;
	public string id;
	public string music;
	public bool musicLoopDelay;
}
