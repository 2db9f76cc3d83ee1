/*
 * Builds one goal object from a definition dictionary and files it into cGoals.goalsModel, so
 * cGoals.Init must have created those lists first. A definition whose isVisible flag reads false
 * is dropped. The itemType value picks which mGoal subclass to construct, and the finished goal
 * goes to completedGoals or activeGoals according to its isCompleted flag.
 */
using System.Collections.Generic;
using UnityEngine.Events;

public class cGoalsLoader : Singleton<cGoalsLoader>
{
    public void LoadGoal(Dictionary<string, object> objDic, int itemId)
    {
		//Check for the property "isVisible" and if TRUE then display.
		bool isVisible = GenericHelper.GetBool("isVisible", objDic);
		   
		if(!isVisible){
			return;
		}
		
		// itemType is read only after the visibility check. An itemType that no case handles
		// returns through default, and nothing is stored.
		int itemType = GenericHelper.GetInt("itemType", objDic);
		
		mGoal goal = null;
		
		switch(itemType)
		{
			case (int)GoalType.GOAL_HARVEST :
				goal = new mGoalFarming(objDic, itemId);
				break;
			case (int) GoalType.GOAL_JOB :
				goal = new mGoalQuest(objDic, itemId);
				break;
			case (int) GoalType.GOAL_BUY_MKT :
				goal = new mGoalMarket(objDic, itemId);
				break;
			case (int) GoalType.GOAL_BUY_MKT_BY_TYPE :
				goal = new mGoalMarketByType(objDic, itemId);
				break;
			case (int) GoalType.GOAL_BUY_MKT_BY_RANGE :
				goal = new mGoalMarketByRange(objDic, itemId);
				break;
            case (int)GoalType.GOAL_CHAMPION_ASSIGNMENT:
                goal = new mGoalChampionAssignment(objDic, itemId);
                break;
            case (int)GoalType.GOAL_ENHANCEMENT:
                goal = new mGoalHeroEnchancement(objDic, itemId);
                break;
            case (int)GoalType.GOAL_ENHANCEMENT_PER_FEEDER:
				goal = new mGoalHeroEnchancementPerFeeder(objDic,itemId);
                break;
            case (int)GoalType.GOAL_EVOLUTION:
                goal = new mGoalHeroEvolution(objDic, itemId);
                break;
            case (int)GoalType.GOAL_BATTLE_MASTER_CARD:
                goal = new mGoalBattleUseCard(objDic, itemId);
                break;
            case (int)GoalType.GOAL_SUMMON:
                goal = new mGoalSummonHero(objDic, itemId);
                break;
			case (int)GoalType.GOAL_RAID :
				goal = new mGoalRaidKingdoms(objDic, itemId);
				break;
			case (int)GoalType.GOAL_SPY :
				goal = new mGoalRaidsSpyKingdom(objDic, itemId);
				break;
			case (int)GoalType.GOAL_DEPOSIT :
				goal = new mGoalDepositMoney(objDic, itemId);
				break;
			case (int)GoalType.GOAL_WITHDRAW :
				goal = new mGoalWithdrawMoney(objDic, itemId);
				break;
			case (int) GoalType.GOAL_UI_GENERIC:
				// GOAL_UI_GENERIC definitions are split again by targetValue: 3 builds
				// mGoalPurchaseMagicCrystals and 2 builds mGoalStoreItem. Any other value leaves
				// goal null, so nothing is added below.
				int targetValueGoalUI=GenericHelper.GetInt("targetValue", objDic);
				if(targetValueGoalUI==3)
				{
					goal = new mGoalPurchaseMagicCrystals(objDic,itemId);
				}
				else if(targetValueGoalUI==2)
				{
					goal = new mGoalStoreItem(objDic,itemId);
				}
				break;
			case (int)GoalType.GOAL_GUILD_MESSAGE :
				goal = new mGoalGuildMessage(objDic, itemId);
				break;
			case (int)GoalType.GOAL_EMAIL :
				goal = new mGoalEmail(objDic, itemId);
				break;
			case (int)GoalType.GOAL_GIFTS_WORLD :
				// Loading a world-gift goal also subscribes cGiftsServer's
				// GiftSentFromWorldChatCallBack to the context menu's send-gift event.
				eContextMenu.onSendGiftButtonClicked.AddListener(Singleton<cGiftsServer>.Instance.GiftSentFromWorldChatCallBack);
				goal = new mGoalSendGifts(objDic, itemId);
				break;
			case (int)GoalType.GOAL_GIFTS_SENDBACK :
				goal = new mGoalSendGiftsBack(objDic, itemId);
				break;
			case (int)GoalType.GOAL_WE_CHAT :
				// This goal type is built without the definition dictionary or the itemId.
				goal = new mGoalWeChat();
				break;
			default :
				return;
		}
		
		// The null check covers the GOAL_UI_GENERIC case, which can end without building a goal.
		if(goal != null)
		{
			if(goal.isCompleted)
			{
				Singleton<cGoals>.Instance.goalsModel.completedGoals.Add(goal);
			}
			else
			{
				Singleton<cGoals>.Instance.goalsModel.activeGoals.Add(goal);
			}
		}
    }
}
