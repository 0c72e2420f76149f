/*
 * Purchase record holding integer buy count, channel and provide state, plus two message strings.
 */
using UnityEngine;

public struct PayInfo
{

	public int buyNum;
	public int payChannel;
	public int provideState;
	public string resultMsg;
	public string extendInfo;

}
