/*
 * Keeps a 5-by-3 grid of spawn cells: refreshMap fills the static world positions, getRandomIndexs
 * picks cells, isIndexsCanWork validates a pick and records it in this instance's occupancy flags,
 * and getPosByIndex and isCanSteering read and update those flags. A limitLane other than -1 is a
 * row no cell may use.
 */
using UnityEngine;
using System.Collections.Generic;

public class AiMap {
	public static bool isTwoLanes;
	/// <summary>
	/// Occupancy per cell, indexed [column, row].
	/// </summary>
	private bool[,] mapFlag = new bool[column, row];
	private bool[] steeringFlag = new bool[column];
	private static Vector3[,] map = new Vector3[column, row];
	public static int limitLane = -1;

	public const int column = 5;
	public const int row = 3;

	public Vector3 getPosByIndex(Pair index)
	{
		mapFlag[index.first, index.second] = true;
		return map[index.first, index.second];
	}

	/// <summary>
	/// Returns up to count cells, lowering count if the columns run out. In tuples, a second value
	/// of 3 marks an untouched column; otherwise it is the one row still allowed in that column.
	/// </summary>
	public static Pair[] getRandomIndexs(ref int count)
	{
		Pair[] indexs = new Pair[count];
		List<Pair> tuples = new List<Pair>();
		for (int j = 0; j < column; j++)
		{
			tuples.Add(new Pair(j, row));
		}
		for (int i = 0; i < count; i++)
		{
			if (tuples.Count == 0)
			{
				count = i;
				break;
			}
			int tupleIndex = Random.Range(0, tuples.Count);
			Pair tuple = tuples[tupleIndex];
			indexs[i].first = tuple.first;
			if (tuple.second == row)
			{
				int ran = 0;
				if (limitLane == -1)
				{
					// ran is 0 to 3, so mapping 3 to 1 gives row 1 half the odds; row 1 closes the
					// column, while row 0 or 2 leaves only the opposite edge row for a later pick.
					ran = Random.Range(0, column - 1);
					if (ran == 3)
					{
						ran = 1;
					}
					indexs[i].second = ran;
					if (ran == 1)
					{
						tuples.Remove(tuple);
					}
					else if (ran == 0)
					{
						tuples[tupleIndex] = new Pair(tuple.first, 2);
					}
					else if (ran == 2)
					{
						tuples[tupleIndex] = new Pair(tuple.first, 0);
					}
				}
				else
				{
					// Remaps so ran never equals limitLane; e.g. limitLane 0 turns 0 into 1 and 3
					// into 2. Only with row 1 limited may a column take a second pick in the
					// opposite edge row.
					ran = Random.Range(0, column - 1);
					if (ran == limitLane)
					{
						ran = (limitLane + 1) % row;
					}
					else if (ran == 3)
					{
						ran = (limitLane + 2) % row;
					}
					indexs[i].second = ran;
					if (limitLane != 1)
					{
						tuples.Remove(tuple);
					}
					else
					{
						if (ran == 0)
						{
							tuples[tupleIndex] = new Pair(tuple.first, 2);
						}
						else if (ran == 2)
						{
							tuples[tupleIndex] = new Pair(tuple.first, 0);
						}
					}
				}
			}
			else if (tuple.second == 0)
			{
				indexs[i].second = 0;
				tuples.Remove(tuple);
			}
			else if (tuple.second == 2)
			{
				indexs[i].second = 2;
				tuples.Remove(tuple);
			}
		}
		Pair[] picked = new Pair[count];
		for (int amount = 0; amount < count; amount++)
		{
			picked[amount] = indexs[amount];
		}
		return picked;
	}

	/// <summary>
	/// Refuses moves off the edge rows, into a taken cell or onto limitLane; on success the flag
	/// moves from the current row to the new one.
	/// </summary>
	public bool isCanSteering(Pair index, Ai.SteeringType steeringType)
	{
		if ((index.second == 0 && steeringType == Ai.SteeringType.Left) || (index.second == 2
			&& steeringType == Ai.SteeringType.Right))
		{
			return false;
		}
		int currentRow = index.second;
		if (steeringType == Ai.SteeringType.Left)
		{
			index.second--;
		}
		else if (steeringType == Ai.SteeringType.Right)
		{
			index.second++;
		}
		if (mapFlag[index.first, index.second])
		{
			return false;
		}
		if (index.second == limitLane)
		{
			return false;
		}
		mapFlag[index.first, index.second] = true;
		mapFlag[index.first, currentRow] = false;
		return true;
	}

	/// <summary>
	/// Flags are rebuilt from indexs first and stay set even when the pick is rejected; isTwoLanes
	/// lowers the per-column limit from three taken rows to two.
	/// </summary>
	public bool isIndexsCanWork(Pair[] indexs)
	{
		for (int m = 0; m < column; m++)
		{
			for (int n = 0; n < row; n++)
			{
				mapFlag[m, n] = false;
			}
		}
		for (int i = 0; i < indexs.Length; i++)
		{
			mapFlag[indexs[i].first, indexs[i].second] = true;
		}
		for (int amount = 0; amount < indexs.Length; amount++)
		{
			if (indexs[amount].second == limitLane)
			{
				Debug.Log("the lane is limited!");
				return false;
			}
		}
		if (isInRow(mapFlag, 3))
		{
			Debug.Log("can't work!");
			for (int i = 0; i < indexs.Length; i++)
			{
				Debug.Log("pair:(" + indexs[i].first + "," + indexs[i].second + ")");
			}
			return false;
		}
		else if (isTwoLanes && isInRow(mapFlag, 2))
		{
			Debug.Log("can't work! there are two lanes!");
			return false;
		}
		else
		{
			Debug.Log("can work!");
			return true;
		}
	}

	private bool isInRow(bool[,] flag, int amounts)
	{
		int m = flag.GetLength(0);
		int n = flag.GetLength(1);
		Debug.Log("m:" + m + ", n:" + n);
		int count = 0;
		for (int i = 0; i < m; i++)
		{
			count = 0;
			for (int j = 0; j < n; j++)
			{
				if (flag[i, j])
				{
					count++;
				}
			}
			if (count >= amounts)
			{
				return true;
			}
		}
		return false;
	}

	public static void refreshMap(float aiPartLength)
	{
		float lanePos = Lane.convertToXpos(0);
		float board0Pos = Lane.convertToXpos(1);
		float board1Pos = Lane.convertToXpos(2);
		for (int m = 0; m < column; m++)
		{
			// With aiPartLength 10, perLength is 2 and columns 0 to 4 get z 4, 2, 0, -2, -4.
			float perLength = aiPartLength / column;
			float zpos = perLength * (2 - m);
			map[m, 0] = new Vector3(lanePos, 0, zpos);
			map[m, 1] = new Vector3(board0Pos, 0, zpos);
			map[m, 2] = new Vector3(board1Pos, 0, zpos);
		}
	}

	public void resetData()
	{
		for (int i = 0; i < column; i++)
		{
			for (int j = 0; j < row; j++)
			{
				mapFlag[i, j] = false;
			}
		}
		for (int m = 0; m < column; m++)
		{
			steeringFlag[m] = true;
		}
	}
}
