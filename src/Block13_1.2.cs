/*
 * Declares a three-colour state, NONE by default, and a message holding from and to Block13_1
 * references.
 */
using UnityEngine;
using strange.extensions.signal.impl;
using strange.extensions.command.impl;
using strange.extensions.mediation.impl;
using strange.extensions.injector.api;
using strange.extensions.mediation.api;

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
