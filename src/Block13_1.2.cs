/*
 * Declares a three-colour state, NONE by default, and a message holding from and to Block13_1
 * references.
 */
using UnityEngine;

public enum CystaluxState 
{
	NONE,
	YELLOW,
	BLUE,
}

public struct CystaluxMessage
{
	public Block13_1 from;
	public Block13_1 to;
}
