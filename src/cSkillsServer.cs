/*
 * Sends the current player's skill point assignment and reallocation requests to cServer as GET
 * paths, then applies the replies. The "i4" dictionary in each successful reply is merged into
 * cData before cSkills is told. AssignSkillPoints keeps shouldClose on the instance so that its
 * callback can pass the flag on. A second call made before the first reply arrives overwrites that
 * flag.
 */
using UnityEngine;
using System.Collections.Generic;

public class cSkillsServer : Singleton<cSkillsServer>
{
	const string ASSIGN_SKILL_POINTS_STRING = "sk/f/";	
	const string RESET_SKILL_POINTS_STRING = "sr/f/";
	
	bool shouldClose;
	
	protected cSkillsServer()
	{
	}
	
	public void AssignSkillPoints(int attackPoints, int defensePoints, int healthPoints, int energyPoints, int staminaPoints, bool shouldClose)
	{
		this.shouldClose = shouldClose;
		
		// The path is the prefix, then UniqueId, then attack, defense, stamina, energy and health,
		// so stamina comes before energy and health although the parameters are in another order.
		// For example, attack 2, defense 1, health 0, energy 3 and stamina 4 give
		// "sk/f/<id>/2/1/4/3/0".
		string requestString = ASSIGN_SKILL_POINTS_STRING + Singleton<cData>.Instance.GameData.UniqueId + "/" + attackPoints + "/" + defensePoints + "/" + staminaPoints + "/" + energyPoints + "/" + healthPoints;
		
		Singleton<cServer>.Instance.SendGetRequest(requestString, AssignSkillPointsResponse, AssignSkillPointsError, kServer.REQUEST_TYPE.None, false);
	}
	
	void AssignSkillPointsResponse (Dictionary<string, object> responseDict)
	{
		Dictionary<string, object> dataDict = GenericHelper.GetDictionary("i4", responseDict);
		
		Singleton<cData>.Instance.UpdateUserData(dataDict, true);
		Singleton<cSkills>.Instance.AssignSkillsResponse(shouldClose);
		
		Singleton<SNSLoader>.Instance.Hide();
	}
	
	void AssignSkillPointsError ()
	{
		Singleton<SNSLoader>.Instance.Hide();
		
		Singleton<cCommonDialog>.Instance.Show("KEY_FAILED", "KEY_SORRY", cCommonDialog.dialogButtonType.Ok, null);
	}
	
	public void ReallocateSkillPoints()
	{
		string requestString = RESET_SKILL_POINTS_STRING + Singleton<cData>.Instance.GameData.UniqueId;
		Singleton<cServer>.Instance.SendGetRequest(requestString, ReallocateSkillPointsSuccess, ReallocateSkillPointsFailure, kServer.REQUEST_TYPE.None, false);		
	}
	
	void ReallocateSkillPointsSuccess(Dictionary<string, object> responseDict)
	{
		Singleton<SNSLoader>.Instance.Hide();
		
		if(responseDict != null )
		{
			string errorCode = GenericHelper.GetString("i161",responseDict);
			// When "i161" holds "5002", the need-diamonds dialog opens and the method returns
			// before user data changes. A null reply only hides the loader.
			if(errorCode != null && errorCode.Equals("5002") )
			{
				Singleton<cNeedCurrency>.Instance.ShowNeedDiamondsDlg(false);
				return;
			}
			
			Dictionary<string, object> dataDict = GenericHelper.GetDictionary("i4", responseDict);
			
			Singleton<cData>.Instance.UpdateUserData(dataDict, true);
			Singleton<cSkills>.Instance.ReallocationComplete(dataDict);
		}
	}
	
	void ReallocateSkillPointsFailure()
	{
	}
}
