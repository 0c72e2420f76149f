/*
 * Lists five block states; HRound, value 0, is the default.
 */
using UnityEngine;

public enum Block10_1State {
	HRound,
	VRound,
	AllRound,
	AllRound_Disable,
	NotRound
}
