/*
 * Four states, starting with Disabled at zero, so a default value is Disabled.
 */
using UnityEngine;

public enum QuetzalState
{
	Disabled,
	Dark,
	Blue,
	Red
}
