using System.Linq;
using UnityEngine;

public class cIncome : Singleton<cIncome>{
	
	#region Check IsReadyForCollection
	/// <summary>
	/// Ready once the game time passed since the last collection reaches the maturity time. Because
	/// of the int cast before the multiply by 100, progress is only ever 0, 100, 200 and so on: 90
	/// of 100 seconds gives 0, and 100 of 100 gives 100.
	/// </summary>
	public bool IsReadyForCollection(mIsoObjectExt obj)
	{
		int timeDiff = Singleton<cData>.Instance.GameData.GameTimer - obj.TimeStamp;
		int progress = ((int)(timeDiff/(obj.MaturityTime*1d)))*100;
		if(progress>=100)
		{
			return true;
		}
		else
		{
			return false;
		}
	}
	
	#endregion
	
	#region Collect Income
	/// <summary>
	/// Start Collection process by play animation and request game server.
	/// </summary>
	/// <param name='isoObject'>
	/// building or armory object.
	/// </param>
	public void CollectIncome(mIsoObjectExt isoObject)
	{
		// The timer is reset before the request goes out so the building shows as not ready at
		// once; the completion callback sets it again.
		isoObject.TimeStamp = Singleton<cData>.Instance.GameData.GameTimer; //Reset Timer; [Set loacally first. Server time will not match. It will update by server response.]
		Singleton<cIncomeServer>.Instance.CollectIncome(isoObject);
		Singleton<cIsoUI>.Instance.IncomeCollectStart(isoObject);
	}
	
	
	/// <summary>
	/// callback function for Collect Income request from Server 
	/// </summary>
	/// <param name='isoObject'>
	///  building or armory object.
	/// </param>
	/// <param name='coins'>
	/// coins earn.
	/// </param>
	public void CollectIncomeComplete(mIsoObjectExt isoObject, int coins)
	{
		// Resets again when the server answers, so the countdown starts from the time of the
		// response.
		isoObject.TimeStamp = Singleton<cData>.Instance.GameData.GameTimer; //Reset Timer.
		Singleton<cIsoUI>.Instance.IncomeCollectComplete(isoObject, coins);
		Singleton<cData>.Instance.UpdatePlayerInventory(isoObject);
	}
	
	#endregion
	
}
