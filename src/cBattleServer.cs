/*
 * Sends battle requests to the server and feeds the replies into the battle and player data.
 * DoBattleWithPlayer sets cBattle.isBattleActive and posts the fight request; its success callback
 * opens the battle from the reply. SubmitBattleResults later reports how many steps were played,
 * and its success callback shows the end dialog and applies rewards. The active flag is cleared by
 * each failure callback and after a submit succeeds.
 */
using UnityEngine;
using System.Collections.Generic;

public class cBattleServer : Singleton<cBattleServer> {
	protected cBattleServer() {}
	
	private const string PERFORM_BATTLE_URL 		= "battle/perform_battle";
	private const string PERFORM_TUTORIAL_BATTLE_URL 		= "battle_tutorial/perform_battle";
	private const string SUBMIT_BATTLE_URL 			= "battle/submit_battle";
	
	public void DoBattleWithPlayer(string targetUser)
	{	
		// The target's raid entry, if listed, is marked as attacked before the request is sent.
		if(Singleton<cRaids>.Instance.RaidsListDict != null && Singleton<cRaids>.Instance.RaidsListDict.ContainsKey(targetUser))
			Singleton<cRaids>.Instance.RaidsListDict[targetUser].IsAttacked = true;
		
		Singleton<cBattle>.Instance.isBattleActive = true;
		
		// Debug API call for attack
		if(Singleton<cDevFunctionalityPanel>.Instance.debugMode && !Singleton<cDevFunctionalityPanel>.Instance.playerToAttackName.ToLower().Equals("enter name"))
		{
			// In debug mode a name typed into the dev panel replaces the target, unless it is
			// still the placeholder text, compared ignoring case.
			targetUser = Singleton<cDevFunctionalityPanel>.Instance.playerToAttackName;
		}
		
		Singleton<SNSLoader>.Instance.Show(false);
		
		string serverUrl 								= "";
		if(Singleton<cTutorialNew>.Instance.IsTutorialMode())
		{
			serverUrl 									= PERFORM_TUTORIAL_BATTLE_URL;
		}
		else
		{
			serverUrl 									= PERFORM_BATTLE_URL;
		}
		Dictionary<string,string> battleParams 					= new Dictionary<string,string>();
		battleParams.Add("player_name",targetUser);
		battleParams.Add("uid",Singleton<cData>.Instance.GameData.UniqueId);
		
		Singleton<cServer>.Instance.SendPostRequest(serverUrl, battleParams, 
													DoBattleWithPlayerComplete, 
													DoBattleWithPlayerFailed,
													kServer.REQUEST_TYPE.None, true);
	}
	
	public void DoBattleWithPlayerComplete(Dictionary<string, object> responseDict)
	{
		Dictionary<string, object> battleResolDict 	= GenericHelper.GetDictionary ("i3133", responseDict);
		
		// The battle is opened before the user data from the same reply is applied.
		Singleton<cBattle>.Instance.Open(battleResolDict);
		
		Dictionary<string, object> playerDict 		= GenericHelper.GetDictionary ("i4", battleResolDict);
		if(playerDict != null)
		{
			Singleton<cData>.Instance.UpdateUserData(playerDict, true);
		}
		
		Singleton<SNSLoader>.Instance.Hide();
	}
	
	public void DoBattleWithPlayerFailed()
	{
		Singleton<cBattle>.Instance.isBattleActive = false;
	}
	
	public void SubmitBattleResults(string battleUID, int numOfSteps)
	{
		// Cap the no. of steps to battle steps avilable
		
		if(numOfSteps > Singleton<cBattle>.Instance.battleData.BattleSteps.Count)
		{
			// Because empty steps are skipped while parsing, BattleSteps.Count can be below the
			// server's step total; with 12 requested and 10 parsed, 10 is sent.
			numOfSteps = Singleton<cBattle>.Instance.battleData.BattleSteps.Count;
		}
		
		// Values go into the URL path as submit_battle/uid/battleUID/steps for a GET request.
		string serverUrl 				= SUBMIT_BATTLE_URL +"/"+
											Singleton<cData>.Instance.GameData.UniqueId +"/"+
											battleUID +"/"+
											numOfSteps;
		
		Singleton<cServer>.Instance.SendGetRequest(serverUrl, SubmitBattleComplete, SubmitBattleFailed,kServer.REQUEST_TYPE.None, true);
	}
	
	public void SubmitBattleComplete(Dictionary<string, object> responseDict)
	{	
		Dictionary<string, object> dict = GenericHelper.GetDictionary ("i3181", responseDict);
		
		Singleton<cBattleView>.Instance.ShowBattleEndDialogComplete();
		
		Dictionary<string, object> rewardsDict = GenericHelper.GetDictionary ("i4", dict);
		if(rewardsDict != null)
		{
			Singleton<cData>.Instance.UpdateUserData(rewardsDict, false);
		}
		
		Singleton<cBattle>.Instance.isBattleActive = false;
	}
	
	public void SubmitBattleFailed()
	{
		Singleton<cBattle>.Instance.isBattleActive = false;
	}
}
