/*
 * Forwards UI button clicks to the shared cEventLeaderboard singleton and keeps no state of its
 * own. The six league handlers switch the shown event by index, and the last two call the
 * singleton's Facebook-page and close methods.
 */
using UnityEngine;

public class eEvent : MonoBehaviour {
	/// <summary>
	/// Each league handler passes a zero-based index, so the first league sends 0 and the sixth
	/// sends 5.
	/// </summary>
	public void EventLeagueOneClicked()
	{
		Singleton<cEventLeaderboard>.Instance.ChangeEvent(0);
	}
	
	public void EventLeagueTwoClicked()
	{
		Singleton<cEventLeaderboard>.Instance.ChangeEvent(1);
	}
	
	public void EventLeagueThreeClicked()
	{
		Singleton<cEventLeaderboard>.Instance.ChangeEvent(2);
	}
	
	public void EventLeagueFourClicked()
	{
		Singleton<cEventLeaderboard>.Instance.ChangeEvent(3);
	}
	
	public void EventLeagueFiveClicked()
	{
		Singleton<cEventLeaderboard>.Instance.ChangeEvent(4);
	}
	
	public void EventLeagueSixClicked()
	{
		Singleton<cEventLeaderboard>.Instance.ChangeEvent(5);
	}
	
	public void FacebookClicked()
	{
		Singleton<cEventLeaderboard>.Instance.OpenEventFacebookPage();
	}
	
	public void CloseClicked()
	{
		Singleton<cEventLeaderboard>.Instance.Close();
	}
}
