/*
 * Click handlers on a news row. Attack reads the opponent name and news id from the row's
 * rNewsItem and passes both to cInbox.
 */
using UnityEngine;

public class eNewsItem : MonoBehaviour {

	#region Revenge Button clicked
	public void SpyOnUser()
	{
	}

	#endregion
	
	#region Attack The Player
	public void AttackUser()
	{
		rNewsItem refs = GetComponent<rNewsItem>();
		Singleton<cInbox>.Instance.RevengeClicked(refs.opponentName, refs.newsId);
	}
	#endregion
}
