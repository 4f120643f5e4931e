/*
 * Sends named Unity Analytics custom events. Each public method sends one event whose name is the
 * method's own name, with a new parameter dictionary. The dictionary is empty for rateus and
 * moregames; the others put their arguments in it under fixed keys.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Analytics;

/// <summary>
/// Sends the game's analytics events.
/// </summary>
public class AnalyticsManager : MonoBehaviour {

	/// <summary>
	/// rewarded_watch sends this value as the "state" parameter.
	/// </summary>
	public enum rewardedstate { UNLOCK_PLAYER, UNLOCK_LEVEL, HEALTH_INCREASE, POWER_INCREASE }

	public void rateus() {
		Analytics.CustomEvent ("rateus", new Dictionary<string, object> ());
	}

	public void moregames() {
		Analytics.CustomEvent ("moregames", new Dictionary<string, object> ());
	}

	public void characterUnlock(int number) {
		Analytics.CustomEvent ("characterUnlock", new Dictionary<string, object> { { "number", number } });
	}

	public void rewarded_watch(rewardedstate state, int item, int level) {
		Analytics.CustomEvent ("rewarded_watch", new Dictionary<string, object> { { "state", state }, { "item", item }, { "level", level } });
	}
}
