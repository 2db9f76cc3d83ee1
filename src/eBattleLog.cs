/*
 * Passes the battle log open and close button clicks to the shared cBattleLog instance.
 */
using UnityEngine;

public class eBattleLog : MonoBehaviour {
	public void BattleLogClicked() {
		Singleton<cBattleLog>.Instance.BattleLogClicked();
	}

	public void CloseBattleLogClicked() {
		Singleton<cBattleLog>.Instance.HideBattleLogClicked();
	}
}
