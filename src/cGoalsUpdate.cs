/*
 * Moves goal progress forward when game events happen. Each Update_ method scans
 * cGoals.goalsModel.activeGoals for goals of one GoalType and updates their counts. It marks
 * finished goals isCompleted, moves them with MoveGoalToCompletedList and stores them through
 * cGoalServer.saveGoalData. Some methods touch every matching goal. Others first choose the
 * matching goal with the smallest completionCount and update only that one, starting a fresh count
 * from the highest completionCount among completed goals of the same type. Loops that keep
 * scanning after a move decrement the index, so the next pass reads the same slot again.
 */
using System;
using System.Collections.Generic;

public class cGoalsUpdate : Singleton<cGoalsUpdate>
{
    /// <summary>
    /// Completes only the first email goal found and then stops, so any further email goals stay
    /// active until the next call.
    /// </summary>
    public void Update_GOAL_EMAIL()
    {
        for (int count = 0; count < Singleton<cGoals>.Instance.goalsModel.activeGoals.Count; count++)
        {
            mGoal goal = Singleton<cGoals>.Instance.goalsModel.activeGoals[count];

            if (goal.type == GoalType.GOAL_EMAIL)
            {
                goal.isCompleted = true;
                Singleton<cGoals>.Instance.goalsModel.MoveGoalToCompletedList(goal);
                Singleton<cGoalServer>.Instance.saveGoalData(goal);
                break;
            }
        }
    }
	/// <summary>
	/// Each call adds one sent-back gift to every active send-back goal and saves it whether or not
	/// it completes; with completionCount 3, the third call completes it.
	/// </summary>
	public void Update_GOAL_GIFTS_SENDBACK()
    {
		for (int count = 0; count < Singleton<cGoals>.Instance.goalsModel.activeGoals.Count; count++)
        {
            mGoal goal = Singleton<cGoals>.Instance.goalsModel.activeGoals[count];
         
		    if(goal.type == GoalType.GOAL_GIFTS_SENDBACK)
            {
			    mGoalSendGiftsBack goalSendsBack = (mGoalSendGiftsBack)goal;
 
				goalSendsBack.currentCount++;
                
			    // MoveGoalToCompletedList removes from activeGoals, so the index steps back to
			    // visit the goal that slides into this slot.
			    if(goalSendsBack.currentCount >= goalSendsBack.completionCount)
                {
                   goalSendsBack.isCompleted = true;
                   Singleton<cGoals>.Instance.goalsModel.MoveGoalToCompletedList(goalSendsBack);
                   count--;
                }
                
				Singleton<cGoalServer>.Instance.saveGoalData(goalSendsBack);
            }
        }
    }
	
	/// <summary>
	/// numberOfSentGifts is a running total, not an increment. A goal below its completionCount has
	/// currentCount overwritten with it, and a goal at or above it is completed without that
	/// assignment. With completionCount 5, a call with 4 stores 4 and a call with 6 completes the
	/// goal.
	/// </summary>
	public void Update_GOAL_GIFTS(int numberOfSentGifts)
    {
        for (int count = 0; count < Singleton<cGoals>.Instance.goalsModel.activeGoals.Count; count++)
        {
            mGoal goal = Singleton<cGoals>.Instance.goalsModel.activeGoals[count];

            if (goal.type == GoalType.GOAL_GIFTS_WORLD)
            {
                mGoalSendGifts goalSendsGift = (mGoalSendGifts)goal;

                if (numberOfSentGifts >= goalSendsGift.completionCount)
                {
                    goalSendsGift.isCompleted = true;
                    Singleton<cGoals>.Instance.goalsModel.MoveGoalToCompletedList(goalSendsGift);
                    count--;
                }
                else
                {
                    goalSendsGift.currentCount = numberOfSentGifts;
                }

                Singleton<cGoalServer>.Instance.saveGoalData(goalSendsGift);
            }
        }
    }

    /// <summary>
    /// Applies the same rule as Update_GOAL_GIFTS to GOAL_GIFTS_ALLIANCE goals, which are cast to
    /// mGoalSendGifts.
    /// </summary>
    public void Update_GOAL_GIFTS_ALLIANCE(int numberOfSentGifts)
    {
        for (int count = 0; count < Singleton<cGoals>.Instance.goalsModel.activeGoals.Count; count++)
        {
            mGoal goal = Singleton<cGoals>.Instance.goalsModel.activeGoals[count];
			
            if (goal.type == GoalType.GOAL_GIFTS_ALLIANCE)
            {
				
                mGoalSendGifts goalSendsGift = (mGoalSendGifts)goal;
				
                if (numberOfSentGifts >= goalSendsGift.completionCount)
                {
                    goalSendsGift.isCompleted = true;
                    Singleton<cGoals>.Instance.goalsModel.MoveGoalToCompletedList(goalSendsGift);
                    count--;
                }
                else
                {
                    goalSendsGift.currentCount = numberOfSentGifts;
                }

                Singleton<cGoalServer>.Instance.saveGoalData(goalSendsGift);
            }
        }
    }

	/// <summary>
	/// currentCount is replaced by numberOfQuests rather than added to, so calling twice with 2
	/// leaves it at 2.
	/// </summary>
	public void Update_GOAL_JOB(int itemID, int numberOfQuests, int itemType)
    {
		for (int count = 0; count < Singleton<cGoals>.Instance.goalsModel.activeGoals.Count; count++)
        {
            mGoal goal = Singleton<cGoals>.Instance.goalsModel.activeGoals[count];
			
            if (goal.type == GoalType.GOAL_JOB)
            {
                mGoalQuest questGoal = (mGoalQuest)goal;

				// Quest goals for any other area are skipped and not saved.
				if(questGoal.areaToCompleteQuests == itemID){
					
					questGoal.currentCount = numberOfQuests;
					
					if(questGoal.currentCount >= questGoal.completionCount)
					{
						questGoal.isCompleted = true;
					}
					
					if(questGoal.isCompleted){
						Singleton<cGoals>.Instance.goalsModel.MoveGoalToCompletedList(questGoal);
						count--;
					}
                
					Singleton<cGoalServer>.Instance.saveGoalData(questGoal);
				}
            }
        }
    }
	
    /// <summary>
    /// The count is how many of the five hero slots (Leader, both hands and both guardians) hold a
    /// non-null hero whose Evolution equals 4, so it runs from 0 to 5.
    /// </summary>
    public void Update_GOAL_BATLE_MASTER_CARD()
    {
		//Count the number of cards which are Master and was activated by PLAYER.
		int currentCount = 0;
		if (Singleton<cData>.Instance.PlayerData.Leader != null && Singleton<cData>.Instance.PlayerData.Leader.Evolution == 4)
		{
			currentCount++;
		}
		if (Singleton<cData>.Instance.PlayerData.LeftHand != null && Singleton<cData>.Instance.PlayerData.LeftHand.Evolution == 4)
		{
			currentCount++;
		}
		if (Singleton<cData>.Instance.PlayerData.LeftGuardian != null && Singleton<cData>.Instance.PlayerData.LeftGuardian.Evolution == 4)
        {
			currentCount++;
        }
		if (Singleton<cData>.Instance.PlayerData.RightHand != null && Singleton<cData>.Instance.PlayerData.RightHand.Evolution == 4)
        {
			currentCount++;
        }
		if (Singleton<cData>.Instance.PlayerData.RightGuardian != null && Singleton<cData>.Instance.PlayerData.RightGuardian.Evolution == 4)
        {
			currentCount++;
        }

        // Every GOAL_BATTLE_MASTER_CARD goal is tested against the same slot count.
        for (int count = 0; count < Singleton<cGoals>.Instance.goalsModel.activeGoals.Count; count++)
        {
            mGoal goal = Singleton<cGoals>.Instance.goalsModel.activeGoals[count];

            if (goal.type == GoalType.GOAL_BATTLE_MASTER_CARD)
            {
				mGoalBattleUseCard cardGoal = (mGoalBattleUseCard)goal;
		
				// A goal is saved only when the count reaches totalCardsToUse; for example, 2
				// qualifying slots complete a goal whose totalCardsToUse is 2.
				if(currentCount >= cardGoal.totalCardsToUse)
				{
					cardGoal.isCompleted = true;
					Singleton<cGoals>.Instance.goalsModel.MoveGoalToCompletedList(cardGoal);
					count--;
					Singleton<cGoalServer>.Instance.saveGoalData(cardGoal);
				}
            }
        }
    }
	
	/// <summary>
	/// Every active summon goal completes on any call; there is no count to check.
	/// </summary>
	public void Update_GOAL_SUMMON()
    {
        for (int count = 0; count < Singleton<cGoals>.Instance.goalsModel.activeGoals.Count; count++)
        {
            mGoal goal = Singleton<cGoals>.Instance.goalsModel.activeGoals[count];

            if (goal.type == GoalType.GOAL_SUMMON)
            {
                mGoalSummonHero heroSummonGoal = (mGoalSummonHero)goal;
				heroSummonGoal.isCompleted = true;
                Singleton<cGoals>.Instance.goalsModel.MoveGoalToCompletedList(heroSummonGoal);
                count--;
                Singleton<cGoalServer>.Instance.saveGoalData(heroSummonGoal);
            }
        }
    }

    /// <summary>
    /// currentCount only ever rises to evolutionState. With currentCount 3, a call with 2 keeps 3;
    /// with targetEvolutionState 4, a call with 4 completes the goal.
    /// </summary>
    public void Update_GOAL_EVOLUTION(int evolutionState)
    {
        for (int count = 0; count < Singleton<cGoals>.Instance.goalsModel.activeGoals.Count; count++)
        {
            mGoal goal = Singleton<cGoals>.Instance.goalsModel.activeGoals[count];

            if (goal.type == GoalType.GOAL_EVOLUTION)
            {
                mGoalHeroEvolution heroEvolutionGoal = (mGoalHeroEvolution)goal;
				
				if(heroEvolutionGoal.currentCount < evolutionState)
				{
					heroEvolutionGoal.currentCount = evolutionState;
				}

                if (heroEvolutionGoal.currentCount >= heroEvolutionGoal.targetEvolutionState)
                {
                    heroEvolutionGoal.isCompleted = true;
                    Singleton<cGoals>.Instance.goalsModel.MoveGoalToCompletedList(heroEvolutionGoal);
                    count--;
                }

                Singleton<cGoalServer>.Instance.saveGoalData(heroEvolutionGoal);
            }
        }
    }

	/// <summary>
	/// The first goal whose requiredFeederCards is at most numOfFeeders completes and the loop
	/// stops, so at most one goal completes per call. Goals that need more feeders are neither
	/// changed nor saved.
	/// </summary>
	public void Update_GOAL_ENHANCEMENT_PER_FEEDER(int numOfFeeders)
	{
		for (int count = 0; count < Singleton<cGoals>.Instance.goalsModel.activeGoals.Count; count++)
        {
            mGoal goal = Singleton<cGoals>.Instance.goalsModel.activeGoals[count];

            if (goal.type == GoalType.GOAL_ENHANCEMENT_PER_FEEDER)
            {
                mGoalHeroEnchancementPerFeeder goalEnhancementPerFeeder = ( mGoalHeroEnchancementPerFeeder )goal;
                
				if(goalEnhancementPerFeeder.requiredFeederCards <= numOfFeeders)
				{
					goalEnhancementPerFeeder.isCompleted = true;
                    Singleton<cGoals>.Instance.goalsModel.MoveGoalToCompletedList(goalEnhancementPerFeeder);
                    Singleton<cGoalServer>.Instance.saveGoalData(goalEnhancementPerFeeder);
					break;
				}
			}
		}
	}
	
	/// <summary>
	/// Either flag can complete a goal: isMaxEnhanced for goals with maxEnhance set, and
	/// isFeederWithPuritySkill for goals whose feederCardRequiredSkill is Purity.
	/// </summary>
	public void Update_GOAL_ENHANCEMENT(bool isMaxEnhanced, bool isFeederWithPuritySkill)
    {
        for (int count = 0; count < Singleton<cGoals>.Instance.goalsModel.activeGoals.Count; count++)
        {
            mGoal goal = Singleton<cGoals>.Instance.goalsModel.activeGoals[count];

            if (goal.type == GoalType.GOAL_ENHANCEMENT)
            {
				mGoalHeroEnchancement goalEnhancement = (mGoalHeroEnchancement)goal; 
				
				if(goalEnhancement.maxEnhance && isMaxEnhanced)
				{
					goal.isCompleted = true;
                    Singleton<cGoals>.Instance.goalsModel.MoveGoalToCompletedList(goal);
                    Singleton<cGoalServer>.Instance.saveGoalData(goal);
				}				
				if((goalEnhancement.feederCardRequiredSkill == HeroSkill.Purity) && isFeederWithPuritySkill)
				{
					goal.isCompleted = true;
                    Singleton<cGoals>.Instance.goalsModel.MoveGoalToCompletedList(goal);
                    Singleton<cGoalServer>.Instance.saveGoalData(goal);
				}
				// Either move takes the goal out of the list, so the index steps back once.
				if(goal.isCompleted)
					count--;
			}
        }
    }
	
	/// <summary>
	/// Goals whose completionCount is 1 are left out. Of the remaining enhancement goals, only the
	/// one with the smallest completionCount is advanced.
	/// </summary>
	public void Update_GOAL_ENHANCEMENT(int level)
    {
       	mGoalHeroEnchancement goalEnhancement = null;

        for (int count = 0; count < Singleton<cGoals>.Instance.goalsModel.activeGoals.Count; count++)
        {
            mGoal goal = Singleton<cGoals>.Instance.goalsModel.activeGoals[count];

            if (goal.type == GoalType.GOAL_ENHANCEMENT && goal.completionCount != 1)
			{
				// The first eligible goal becomes the candidate, and the strict comparison below
				// keeps it when later goals tie.
				if(goalEnhancement == null)
				{
					goalEnhancement = (mGoalHeroEnchancement)goal;
				}
				
				//Get Goal with least completion count.
				if(goal.completionCount < goalEnhancement.completionCount)
				{
					goalEnhancement = (mGoalHeroEnchancement)goal;
				}
			}
		}
		
		if(goalEnhancement != null)
		{
			//Get the current count for the goal.
			if(goalEnhancement.currentCount == 0)
			{
				goalEnhancement.currentCount = GetCompletionCountForLastCompletedGoal(GoalType.GOAL_ENHANCEMENT);
			}
			
			// The count never drops. A seed of 3 from GetCompletionCountForLastCompletedGoal
			// followed by level 5 gives 5, which completes a goal whose targetEnhancementLevel is
			// 5; a level of 2 would leave the count at 3.
			if(goalEnhancement.currentCount < level)
			{
				goalEnhancement.currentCount = level;
			}
			
			//Update if goal completed.
			if(goalEnhancement.currentCount >= goalEnhancement.targetEnhancementLevel){
        		goalEnhancement.isCompleted = true;
                Singleton<cGoals>.Instance.goalsModel.MoveGoalToCompletedList(goalEnhancement);
			}
			
			// Progress is saved whether or not the goal completed.
			Singleton<cGoalServer>.Instance.saveGoalData(goalEnhancement);
		}        
    }

    /// <summary>
    /// type is compared with slotToAssignChampion cast to int, and every goal for that slot
    /// completes.
    /// </summary>
    public void Update_GOAL_CHAMPION_ASSIGNMENT(int type)
    {
        for (int count = 0; count < Singleton<cGoals>.Instance.goalsModel.activeGoals.Count; count++)
        {
            mGoal goal = Singleton<cGoals>.Instance.goalsModel.activeGoals[count];

            if (goal.type == GoalType.GOAL_CHAMPION_ASSIGNMENT)
            {
                mGoalChampionAssignment goalChampionAssignment = (mGoalChampionAssignment)goal;
                if ((int)goalChampionAssignment.slotToAssignChampion == type)
                {
                    goal.isCompleted = true;
                    Singleton<cGoals>.Instance.goalsModel.MoveGoalToCompletedList(goal);
                    count--;
                    Singleton<cGoalServer>.Instance.saveGoalData(goal);
                }
            }
        }
    }
	
	/// <summary>
	/// Any call completes every active guild-message goal.
	/// </summary>
	public void Update_GOAL_GUILD_MESSAGE()
    {
        for (int count = 0; count < Singleton<cGoals>.Instance.goalsModel.activeGoals.Count; count++)
        {
            mGoal goal = Singleton<cGoals>.Instance.goalsModel.activeGoals[count];

            if (goal.type == GoalType.GOAL_GUILD_MESSAGE)
            {
                goal.isCompleted = true;
                Singleton<cGoals>.Instance.goalsModel.MoveGoalToCompletedList(goal);
                count--;
                Singleton<cGoalServer>.Instance.saveGoalData(goal);
            }
        }
    }
	
	/// <summary>
	/// Among harvest goals whose cropToPlant equals plantedCrop, only the one with the smallest
	/// completionCount gains one planted crop. It completes when currentCount reaches
	/// totalCropsToPlant.
	/// </summary>
	public void Update_GOAL_HARVEST(int plantedCrop)
    {
		mGoalFarming goal_Farming = null;
		
        for (int count = 0; count < Singleton<cGoals>.Instance.goalsModel.activeGoals.Count; count++)
        {
            mGoal goal = Singleton<cGoals>.Instance.goalsModel.activeGoals[count];

            if (goal.type == GoalType.GOAL_HARVEST)
            {
				mGoalFarming goalHarvest = (mGoalFarming)goal;
                
				if(goalHarvest.cropToPlant == plantedCrop)
				{
					// The first match is taken, and a later match replaces it only with a strictly
					// smaller completionCount.
					if(goal_Farming == null || goal.completionCount < goal_Farming.completionCount){
						goal_Farming = (mGoalFarming)goal;
					}
				}
			}
		}
		
		if(goal_Farming != null)
		{
			// plantedCrop only selects the goal; every call adds exactly one.
			goal_Farming.currentCount += 1;	
				if(goal_Farming.currentCount >= goal_Farming.totalCropsToPlant){
        			goal_Farming.isCompleted = true;
                
					Singleton<cGoals>.Instance.goalsModel.MoveGoalToCompletedList(goal_Farming);
				}
			
			Singleton<cGoalServer>.Instance.saveGoalData(goal_Farming);
		}  
		
    }
	
	/// <summary>
	/// All these goals share GOAL_UI_GENERIC, so the runtime class decides the match: MagicGems
	/// completes mGoalPurchaseMagicCrystals goals and StoreItem completes mGoalStoreItem goals.
	/// </summary>
	public void Update_GOAL_UI_GENERIC(UIGenericSubType subType)
    {
        for (int count = 0; count < Singleton<cGoals>.Instance.goalsModel.activeGoals.Count; count++)
        {
            mGoal goal = Singleton<cGoals>.Instance.goalsModel.activeGoals[count];

            if (goal.type == GoalType.GOAL_UI_GENERIC)
            {
				switch(subType)
				{
					case UIGenericSubType.MagicGems : 
						// This is an exact type comparison, so a subclass of these goal classes
						// would not match.
						if(goal.GetType() == typeof(mGoalPurchaseMagicCrystals))
						{
							goal.isCompleted = true;
							mGoalPurchaseMagicCrystals tempGoal = (mGoalPurchaseMagicCrystals)goal;
							Singleton<cGoals>.Instance.goalsModel.MoveGoalToCompletedList(tempGoal);
							count--;
							Singleton<cGoalServer>.Instance.saveGoalData(tempGoal);
						}
					 break;
					case UIGenericSubType.StoreItem :
						if(goal.GetType() == typeof(mGoalStoreItem))
						{
							goal.isCompleted = true;
							mGoalStoreItem tempGoal = (mGoalStoreItem)goal;
							Singleton<cGoals>.Instance.goalsModel.MoveGoalToCompletedList(tempGoal);
							count--;
							Singleton<cGoalServer>.Instance.saveGoalData(tempGoal);
						}
					 break;
				}
			}
		}
	}
	
	/// <summary>
	/// The deposit goal with the smallest completionCount takes depositAmount as its currentCount,
	/// replacing the old value. It is saved only when that amount reaches totalDepositToMake; for
	/// example, 1000 against a target of 1000 completes it.
	/// </summary>
	public void Update_GOAL_DEPOSIT(int depositAmount)
	{       
		mGoalDepositMoney goal_DepositMoney = null;

        for (int count = 0; count < Singleton<cGoals>.Instance.goalsModel.activeGoals.Count; count++)
		{
			mGoal goal = Singleton<cGoals>.Instance.goalsModel.activeGoals[count];
			
			if(goal.type == GoalType.GOAL_DEPOSIT)                 
			{   
				if(goal_DepositMoney == null){
					goal_DepositMoney = (mGoalDepositMoney)goal;
				}
				
				//Get Goal with least completion count.
				if(goal.completionCount < goal_DepositMoney.completionCount){
					goal_DepositMoney = (mGoalDepositMoney)goal;
				}   
			} 
		}
		
		if(goal_DepositMoney != null)
		{
			goal_DepositMoney.currentCount = depositAmount;	           
				if(goal_DepositMoney.currentCount >= goal_DepositMoney.totalDepositToMake){
        			goal_DepositMoney.isCompleted = true;
      		          
					Singleton<cGoals>.Instance.goalsModel.MoveGoalToCompletedList(goal_DepositMoney);
					Singleton<cGoalServer>.Instance.saveGoalData(goal_DepositMoney);
				}		
		}
	}
		
	/// <summary>
	/// Uses the same selection and rule as Update_GOAL_DEPOSIT, checked against
	/// totalWithdrawalsToMake.
	/// </summary>
	public void Update_GOAL_WITHDRAW(int withDrawAmount)
	{
        mGoalWithdrawMoney goal_WithdrawMoney = null;

        for (int count = 0; count < Singleton<cGoals>.Instance.goalsModel.activeGoals.Count; count++)
		{
			mGoal goal = Singleton<cGoals>.Instance.goalsModel.activeGoals[count];
			
			if(goal.type == GoalType.GOAL_WITHDRAW)                 
			{   
				if(goal_WithdrawMoney == null){
					goal_WithdrawMoney = (mGoalWithdrawMoney)goal;
				}
				
				//Get Goal with least completion count.
				if(goal.completionCount < goal_WithdrawMoney.completionCount){
					goal_WithdrawMoney = (mGoalWithdrawMoney)goal;
				}   
			} 
		}
		
		if(goal_WithdrawMoney != null)
		{
			goal_WithdrawMoney.currentCount = withDrawAmount;	           
				if(goal_WithdrawMoney.currentCount >= goal_WithdrawMoney.totalWithdrawalsToMake){
        			goal_WithdrawMoney.isCompleted = true;
      		          
					Singleton<cGoals>.Instance.goalsModel.MoveGoalToCompletedList(goal_WithdrawMoney);
					Singleton<cGoalServer>.Instance.saveGoalData(goal_WithdrawMoney);
				}	
				
		}
	}

	/// <summary>
	/// Picks the spy goal with the smallest completionCount, seeds a zero count from completed spy
	/// goals, adds one scout and saves the goal. Completed spy goals with completionCount 2 and 4
	/// seed 4, the call makes it 5, and a totalKingdomsToScout of 5 completes it.
	/// </summary>
	public void Update_GOAL_SPY() 
	{ 
		mGoalRaidsSpyKingdom goalSpy = null;
		
		for (int count = 0; count < Singleton<cGoals>.Instance.goalsModel.activeGoals.Count; count++)
		{
			mGoal goal = Singleton<cGoals>.Instance.goalsModel.activeGoals[count];
			
			if(goal.type == GoalType.GOAL_SPY)
			{
				if(goalSpy == null){
					goalSpy = (mGoalRaidsSpyKingdom)goal;
				}
				
				//Get Goal with least completion count.
				if(goal.completionCount < goalSpy.completionCount){
					goalSpy = (mGoalRaidsSpyKingdom)goal;
				}
			}
		}
		
		if(goalSpy != null)
		{
			//Get the current count for the goal.
			if(goalSpy.currentCount == 0)
			{
				goalSpy.currentCount = GetCompletionCountForLastCompletedGoal(GoalType.GOAL_SPY);
			}
			
			// The increment comes after the seeding, so a fresh goal starts one above the highest
			// completed count.
			goalSpy.currentCount ++;
	
				if(goalSpy.currentCount >= goalSpy.totalKingdomsToScout){
        			goalSpy.isCompleted = true;
      		          
					Singleton<cGoals>.Instance.goalsModel.MoveGoalToCompletedList(goalSpy);
				}
			
			Singleton<cGoalServer>.Instance.saveGoalData(goalSpy);
			
			// A completed spy goal also counts as one raid, through Update_GOAL_RAID.
			if(goalSpy.isCompleted)
			{
				Update_GOAL_RAID();
			}
		} 
	}  

	/// <summary>
	/// Works like Update_GOAL_SPY on raid goals, checked against totalKingdomsToRaid.
	/// </summary>
	public void Update_GOAL_RAID()
	{ 
		mGoalRaidKingdoms goalRaid = null;
		
		List<mGoal> activeGoals = Singleton<cGoals>.Instance.goalsModel.activeGoals;
		
		for (int count = 0; count < activeGoals.Count; count++)
		{
			mGoal goal = activeGoals[count];
			
			if(goal.type == GoalType.GOAL_RAID)
			{
				if(goalRaid == null || goal.completionCount < goalRaid.completionCount){
					goalRaid = (mGoalRaidKingdoms)goal;
				}
			}
		}
		
		if(goalRaid != null)
		{
			//Get the current count for the goal.
			if(goalRaid.currentCount == 0)
			{
				goalRaid.currentCount = GetCompletionCountForLastCompletedGoal(GoalType.GOAL_RAID);
			}
			
			goalRaid.currentCount ++;
	
				if(goalRaid.currentCount >= goalRaid.totalKingdomsToRaid){
        			goalRaid.isCompleted = true;
      		          
					Singleton<cGoals>.Instance.goalsModel.MoveGoalToCompletedList(goalRaid);
				}
			
			Singleton<cGoalServer>.Instance.saveGoalData(goalRaid);
			
			// After a completion the method calls itself, which applies one more raid to the next
			// remaining raid goal, seeded from the completed ones. The chain ends when no raid
			// goal is left or the next one stays below its target.
			if(goalRaid.isCompleted)
			{
				Update_GOAL_RAID();
			}
		} 
	} 
  
    /// <summary>
    /// A purchase counts only for market goals whose itemSetToBuyFrom contains obj.ItemID.
    /// </summary>
    public void Update_GOAL_BUY_MKT(mIsoObjectExt obj)
    {
        List<mGoal> activeGoals = Singleton<cGoals>.Instance.goalsModel.activeGoals;

		mGoalMarket goalMarket = null;

        for (int count = 0; count < activeGoals.Count; count++)
        {
            mGoal goal = activeGoals[count];

            if (goal.type == GoalType.GOAL_BUY_MKT)
            {
                goalMarket = (mGoalMarket)goal;

                if (Array.Exists(goalMarket.itemSetToBuyFrom, element => element == obj.ItemID))
                {
                    // The ID is appended on every matching purchase, repeats included.
                    goalMarket.itemSetBought.Add(obj.ItemID);

                    // For a stackable object currentCount is set to OwnedCount; otherwise
                    // OwnedCount is added, so two calls with OwnedCount 1 bring it to 2.
                    if (GenericHelper.IsStackableobject(obj))
                    {
                        goalMarket.currentCount = obj.OwnedCount;
                    }
                    else
                    {
                        goalMarket.currentCount += obj.OwnedCount;                        
                    }
					
                    if (goalMarket.currentCount >= goalMarket.totalItemsToBuy)
                    {
                        goalMarket.isCompleted = true;
                        Singleton<cGoals>.Instance.goalsModel.MoveGoalToCompletedList(goalMarket);
                        count--;

                    }
                    Singleton<cGoalServer>.Instance.saveGoalData(goalMarket);
                }
            }
        }
    }

    /// <summary>
    /// An itemId already listed in itemSetBought is ignored, so each distinct item of itemTypeToBuy
    /// counts once: buying item 7 twice adds 1.
    /// </summary>
    public void Update_GOAL_BUY_MKT_BY_TYPE(int itemId, int itemType)
    {
        List<mGoal> activeGoals = Singleton<cGoals>.Instance.goalsModel.activeGoals;
		
		mGoalMarketByType goalMarket = null;

        for (int count = 0; count < activeGoals.Count; count++)
        {
            mGoal goal = activeGoals[count];

            if (goal.type == GoalType.GOAL_BUY_MKT_BY_TYPE)
            {
                goalMarket = (mGoalMarketByType)goal;

                if (goalMarket.itemTypeToBuy == itemType &&
					!Array.Exists(goalMarket.itemSetBought.ToArray(), element => element == itemId))
                {
                    goalMarket.itemSetBought.Add(itemId);

                    goalMarket.currentCount ++;

                    if (goalMarket.currentCount >= goalMarket.totalItemsToBuy)
                    {
                        goalMarket.isCompleted = true;
                        Singleton<cGoals>.Instance.goalsModel.MoveGoalToCompletedList(goalMarket);
                        count--;

                    }
                    Singleton<cGoalServer>.Instance.saveGoalData(goalMarket);
                }
            }
        }
	}

    /// <summary>
    /// An item counts when itemRep lies between minRepOfItemToBuy and maxRepOfItemToBuy inclusive,
    /// again once per distinct itemId.
    /// </summary>
    public void Update_GOAL_BUY_MKT_BY_RANGE(int itemId, int itemRep)
    {
        List<mGoal> activeGoals = Singleton<cGoals>.Instance.goalsModel.activeGoals;
		
		mGoalMarketByRange goalMarket = null;

        for (int count = 0; count < activeGoals.Count; count++)
        {
            mGoal goal = activeGoals[count];

            if (goal.type == GoalType.GOAL_BUY_MKT_BY_RANGE)
            {
                goalMarket = (mGoalMarketByRange)goal;

                if (itemRep >= goalMarket.minRepOfItemToBuy && itemRep <= goalMarket.maxRepOfItemToBuy &&
					!Array.Exists(goalMarket.itemSetBought.ToArray(), element => element == itemId))
                {
                    goalMarket.itemSetBought.Add(itemId);

                    goalMarket.currentCount++;

                    if (goalMarket.currentCount >= goalMarket.totalItemsToBuy)
                    {
                        goalMarket.isCompleted = true;
                        Singleton<cGoals>.Instance.goalsModel.MoveGoalToCompletedList(goalMarket);
                        count--;
                    }

                    Singleton<cGoalServer>.Instance.saveGoalData(goalMarket);
                }
            }
        }
	}
	
	/// <summary>
	/// Returns the largest completionCount among completedGoals of the given type, or 0 when there
	/// are none. The Update_ methods use it as the starting count for the next goal of that type.
	/// </summary>
	private int GetCompletionCountForLastCompletedGoal(GoalType type)
    {
        int completionCount = 0;
        for (int count = 0; count < Singleton<cGoals>.Instance.goalsModel.completedGoals.Count; count++)
        {
            if (type == Singleton<cGoals>.Instance.goalsModel.completedGoals[count].type)
            {
                if (completionCount < Singleton<cGoals>.Instance.goalsModel.completedGoals[count].completionCount)
                {
                    completionCount = Singleton<cGoals>.Instance.goalsModel.completedGoals[count].completionCount;
                }
            }
        }
        return completionCount;
    }    
}
