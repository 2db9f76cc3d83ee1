/*
 * Drives a once-a-second game loop. Each tick sets the game timer from UTC seconds since 1970,
 * offset by the last server sync outside test mode. It sends pending iso edits every 30 ticks and
 * polls the server every ServerPollInterval ticks unless a battle is active. It ticks the iso
 * world only when no view is open, and ticks the HUD.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class cGameTick : Singleton<cGameTick>
{
	bool adsLoaded;
	float startTime;
	System.DateTime pastDate = new System.DateTime(1970, 1, 1);
	/// <summary>
	/// These fields and POLL_INTERVAL are read once, when the ticker is created, so later changes
	/// to game data or its poll interval are not seen.
	/// </summary>
	cIso isoController = Singleton<cIso>.Instance;
	mGameData gameData = Singleton<cData>.Instance.GameData;
	private int chatPollInterval;
	private int tickCounter;
	private int editCallCounter;
	private int pollTick;
    private static int EDIT_COMMAND_INTERVAL = 30;
    private static int POLL_INTERVAL = Singleton<cData>.Instance.GameData.ServerPollInterval;

    public cGameTick()
    {
        tickCounter = EDIT_COMMAND_INTERVAL;
        editCallCounter = EDIT_COMMAND_INTERVAL;
        pollTick = 0;
    }
	
	public void StartTicker() {
		StartCoroutine(TickCoroutine());
	}
	
	private IEnumerator TickCoroutine() {
		while(true) {
			Tick();
			yield return new WaitForSeconds(1f);
		}
	}
	
	private void Tick(){
		if(gameData.StartGameTicker) {
			int newValue = (int)(System.DateTime.Now.ToUniversalTime() - pastDate).TotalSeconds;
			if (gameData.IsTestMode) {
				gameData.GameTimer = newValue;
			} else {
				// With server time 1000 synced at local 500, a local reading of 530 gives 1030.
				gameData.GameTimer = gameData.GameServerTimeAtSync + (newValue - gameData.GameLocalTimeAtSync);
			}

			tickCounter --;
			editCallCounter--;
			pollTick--;

			var updateObjectsDictionary = isoController.updateObjectsDictionary;

			if (editCallCounter <= 0) {
				if (
					(
						!gameData.IsSpyMode && 
						!gameData.IsTestMode && 
						updateObjectsDictionary != null && updateObjectsDictionary.Count > 0) || 
					(gameData.IsoEditedObjects != null && gameData.IsoEditedObjects.Count > 0)
					) {
					isoController.EditPlistWithObject();
				}
				editCallCounter = EDIT_COMMAND_INTERVAL;
			}

			// pollTick starts at 0, so the first running tick polls at once.
			if (pollTick <= 0 && !Singleton<cBattle>.Instance.isBattleActive) {
                Singleton<cPoller>.Instance.PollServer();
                pollTick = POLL_INTERVAL;
			}

			if(Singleton<cViewStack>.Instance.IsStackEmpty()){
				isoController.Tick();
			}

			Singleton<cHUD>.Instance.Tick();
		}
	}

	public void TrigerPoll() {
		if(!Singleton<cBattle>.Instance.isBattleActive) {
			// Resets the countdown so that the scheduled poll does not follow right after this
			// manual one.
			pollTick = POLL_INTERVAL;
			Singleton<cPoller>.Instance.PollServer();
		}
	}
}
