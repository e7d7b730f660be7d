/*
 * Shared current and previous game state; GameProp and Gold read state to pause their updates.
 */
using UnityEngine;

public class GameState {
	public enum State {
		Null, Prepare, Play, Crash, Recover, Over, Pause, UI, SaveMe, Tutorial,
	}

	public static State preState;
	public static State state;
}
