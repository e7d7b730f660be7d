/*
 * Keeps a moving average of the last 16 frame times in a ring buffer, so movement code can read a
 * smoothed deltaTime. clear resets the buffer and insertDeltaTime adds one sample.
 */
using UnityEngine;

class MySmoothDeltaTime
{
	// キューの数 これを増やすほど滑らかになる
	private const int timeQueueCount = 16;
	private const float timeQueueCount_Reciprocal = 1.0f / timeQueueCount; // メモリと計算時間のバランスを考えると。。

	public static float deltaTime;

	private static float[] timeQueue = new float[timeQueueCount];	// 記録されているデルタタイム
	private static float preAllOfTime;								// forを回さないための記録用
	private static int timeQueueIndex;								// 一周するまではティック数が入っている
	
	public static void clear ()
	{
		for (int i = 0; i < timeQueue.Length; ++i) {
			timeQueue [i] = 0f;
		}
		timeQueueIndex = 0;
		preAllOfTime = 0f;
		deltaTime = 0f;
	}
	
	public static void insertDeltaTime (float time)
	{
		// The running sum swaps the oldest sample for the new one instead of adding up all 16
		// again.
		float allOfTime = preAllOfTime + time - timeQueue [timeQueueIndex];	// 不要な要素を削って新しい要素を足している
		timeQueue [timeQueueIndex] = time;
		
		timeQueueIndex = (timeQueueIndex + 1) % timeQueueCount;
		
		preAllOfTime = allOfTime;
		// Empty slots count as zero, so after clear and one 0.016 sample, deltaTime is 0.001 until
		// the buffer fills.
		deltaTime = allOfTime * timeQueueCount_Reciprocal;			// 高速化のために16分の１を掛けている
	}
}
