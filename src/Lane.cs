/*
 * Converts between lane indices and world X positions. For X_Global.Instance.TrackNum lanes, each
 * lane is 4.2 units wide and the lane centres sit symmetrically around X 0. inLane reverses
 * convertToXpos by testing lane edges.
 */
using UnityEngine;

public class Lane
{
	public const int Left = 0;
	public const int Middle = 1;
	public const int Right = 2;

	public static float convertToXpos (int type)
	{
		// With TrackNum 3, types 0, 1 and 2 give (1-3)*2.1 = -4.2, then 0, then 4.2.
		return ((type * 2) + 1 - X_Global.Instance.TrackNum) * 2.1f;
	}

	public static int inLane (float pos)
	{
		int posType = 0;
		// Each bound is a lane centre plus 2.1, so with TrackNum 3 pos -3 is lane 0 and pos 1 is
		// lane 1; anything past the last bound becomes 10.
		if (pos <= 2.1 * (2 - X_Global.Instance.TrackNum)) {
			posType = Left;
		} else if (pos <= 2.1 * (4 - X_Global.Instance.TrackNum)) {
			posType = Middle;
		} else if (pos <= 2.1 * (6 - X_Global.Instance.TrackNum)) {
			posType = Right; 
		} else if (pos <= 2.1 * (8 - X_Global.Instance.TrackNum)) {
			posType = 3;
		} else if (pos <= 2.1 * (10 - X_Global.Instance.TrackNum)) {
			posType = 4;
		} else if (pos <= 2.1 * (12 - X_Global.Instance.TrackNum)) {
			posType = 5;
		} else if (pos <= 2.1 * (14 - X_Global.Instance.TrackNum)) {
			posType = 6;
		} else if (pos <= 2.1 * (16 - X_Global.Instance.TrackNum)) {
			posType = 7;
		} else if (pos <= 2.1 * (18 - X_Global.Instance.TrackNum)) {
			posType = 8;
		} else if (pos <= 2.1 * (20 - X_Global.Instance.TrackNum)) {
			posType = 9;
		} else {
			posType = 10;
		}
		return posType;
	}

	public static bool isInLane (int type, float pos)
	{
		return inLane (pos) == type;
	}
}
