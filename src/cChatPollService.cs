/*
 * Sends the first chat request at Init, then polls again after each interval taken from game data
 * for as long as the object runs. Any poll that falls during an active battle is skipped.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class cChatPollService : Singleton<cChatPollService> {
	public void Init()
	{
		// Request first chat messages
		Singleton<cChatService>.Instance.ReceiveMessages(isFirstRequest: true);

		StartCoroutine(FetchMessages());
	}

	public IEnumerator FetchMessages()
	{
		while(true)
		{
			// 채팅서버 폴링
			yield return new WaitForSeconds(Singleton<cData>.Instance.GameData.ChatPollInterval);

			if(!Singleton<cBattle>.Instance.isBattleActive)
			{
				Singleton<cChatService>.Instance.ReceiveMessages(isFirstRequest: false);
			}
		}
	}
}
