/*
 * Lists the ad sizes a caller can pick: two banner heights and one rectangle, numbered 0 to 2.
 */
using UnityEngine;

namespace AudienceNetwork
{
	public enum AdSize
	{
		BANNER_HEIGHT_50 = 0,
		BANNER_HEIGHT_90 = 1,
		RECTANGLE_HEIGHT_250 = 2
	}
}
