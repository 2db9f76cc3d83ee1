/*
 * Turns a server battle-result dictionary into an mBattle model. parseBattleDictionary is the
 * single public entry point: it records the raw dictionary on cBattle, reads both sides' data,
 * fills equipment lists and defender card slots from the response, takes the attacker's slots from
 * local player data, then parses each numbered step and the stakes. The private helpers each build
 * one piece and write it into the mBattle or player they are given, looking up static definitions
 * in cData's game catalogs.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class cBattleParser :  Singleton<cBattleParser>
{
	public mBattle parseBattleDictionary(Dictionary<string,object> dictionary)
	{
		/// Update Battle Dictionary
		Singleton<cBattle>.Instance.battleDictionary = dictionary;
		// Copy over all values for Attack, Defender and attack logs..
		
		mBattle newBattle = new mBattle();
		
		newBattle.BattleUID							= GenericHelper.GetString ("i3136", dictionary);
		// Battle duration is not read from the response; it comes from game settings, using the
		// tutorial duration while the tutorial is running.
		newBattle.BattleTime 						= Singleton<cTutorialNew>.Instance.IsTutorialMode() ? Singleton<cData>.Instance.GameData.TotalTutorialTimeForBattle : Singleton<cData>.Instance.GameData.TotalTimeForBattle;	
		newBattle.Attacker_data						= GenericHelper.GetDictionary ("i170", dictionary);
		newBattle.Defender_data						= GenericHelper.GetDictionary ("i171", dictionary);
		
		// During the tutorial both names come from local tutorial data instead of the response,
		// the opponent's picked by the user's language.
		if(Singleton<cTutorialNew>.Instance.IsTutorialMode())
		{
			newBattle.AttackerPlayer.Name =  Singleton<cTutorialNew>.Instance.tutorialPlayerName;
			newBattle.DefenderPlayer.Name = GenericHelper.GetStringFromDictionary(Singleton<cTutorialNew>.Instance.opponentLocalizedNameDict, Singleton<cLocale>.Instance.userLanguage);
		}
		else
		{
			newBattle.AttackerPlayer.Name				= GenericHelper.GetString ("i31", newBattle.Attacker_data);
			newBattle.DefenderPlayer.Name				= GenericHelper.GetString ("i31", newBattle.Defender_data);
		}
		newBattle.DefenderPlayer.Level				= GenericHelper.GetInt 	 ("i28", newBattle.Defender_data);
		
		// Equipment lists and totals are filled for both sides before card slots and steps are
		// parsed.
		populateEquipmentArray(newBattle, dictionary, true);
		populateEquipmentArray(newBattle, dictionary, false);
		
		Dictionary<string, object> inBattleDefenseDict 	= GenericHelper.GetDictionary ("i2007", newBattle.Defender_data);
		Dictionary<string, object> slotDefenseDict 		= GenericHelper.GetDictionary ("i2008", newBattle.Defender_data);
		
		// The second argument is the dictionary heroes are looked up in and the third supplies the
		// card id for each slot; only the defender's cards come from the response.
		parseCardSlots(newBattle.DefenderPlayer, slotDefenseDict, inBattleDefenseDict);
		
		newBattle.AttackerPlayer.HealthCap				= GenericHelper.GetInt ("i100", newBattle.Attacker_data);
		newBattle.DefenderPlayer.HealthCap				= GenericHelper.GetInt ("i100", newBattle.Defender_data);
		
		// Both sides start at full health; per-step health values come later from each parsed
		// step.
		newBattle.AttackerPlayer.Hp						= newBattle.AttackerPlayer.HealthCap;
		newBattle.DefenderPlayer.Hp						= newBattle.DefenderPlayer.HealthCap;
		
		
		// The attacker's five slots are built from the local player's current lineup rather than
		// from the response data.
		newBattle.AttackerPlayer.LeaderSlot				= new mCardSlot(Singleton<cData>.Instance.PlayerData.Leader, false);
		newBattle.AttackerPlayer.LHandSlot				= new mCardSlot(Singleton<cData>.Instance.PlayerData.LeftHand, false);
		newBattle.AttackerPlayer.LGuardSlot				= new mCardSlot(Singleton<cData>.Instance.PlayerData.LeftGuardian, false);
		newBattle.AttackerPlayer.RHandSlot				= new mCardSlot(Singleton<cData>.Instance.PlayerData.RightHand, false);
		newBattle.AttackerPlayer.RGuardSlot				= new mCardSlot(Singleton<cData>.Instance.PlayerData.RightGuardian, false);		
		
		Dictionary<string, object> battleResDict		= GenericHelper.GetDictionary ("i3126", dictionary);
		
		// "5002" means the battle was won by the attacker
		string battleOutcome							= GenericHelper.GetString ("i3155", battleResDict);
		
		if(battleOutcome.Equals("5002"))
			newBattle.AttackerWon 						= true;
		else
			newBattle.AttackerWon 						= false;
		
		Dictionary<string, object> battleLogDict 		= GenericHelper.GetDictionary ("i3128", battleResDict);
		
		newBattle.TotalBattleSteps						= GenericHelper.GetInt ("i3129", battleResDict);
		
		// Steps are read from keys "_1" to "_N" and stored under "1" to "N". A missing or empty
		// step makes parseStep return null and is skipped, so BattleSteps.Count can be below
		// TotalBattleSteps; for N = 5 with step 3 empty, BattleSteps holds keys 1, 2, 4 and 5.
		for(int i=1; i <= newBattle.TotalBattleSteps; i++)
		{
			mBattleStep cBattleStep = parseStep(GenericHelper.GetDictionary ("_"+i, battleLogDict));
			if(cBattleStep != null)
			newBattle.BattleSteps.Add(i.ToString(),cBattleStep);		
		}
		
		/// LEAGUE UPDATE FROM SERVER
		newBattle.LeaguePromoted						= GenericHelper.GetInt("i3450", battleResDict);
		newBattle.LeagueDemotedInCaseFlee				= GenericHelper.GetInt("i3458", battleResDict);
		
		/// Battle outcome dictionary
		Dictionary<string, object> battleOutcomeDict 	= GenericHelper.GetDictionary ("i3182", battleResDict);
		// Stake values stay at their defaults when the outcome dictionary is absent.
		if(battleOutcomeDict != null)
		{
			newBattle.BattleStake.Battle_Win_XP 		= GenericHelper.GetInt ("i34", battleOutcomeDict);
			newBattle.BattleStake.Battle_Win_Coins 		= GenericHelper.GetInt ("i22", battleOutcomeDict);
			newBattle.BattleStake.BountyAmount 			= GenericHelper.GetInt ("i158", battleOutcomeDict);
			newBattle.BattleStake.Battle_Win_WP 		= GenericHelper.GetInt ("i3188", battleOutcomeDict);
			
			Dictionary<string, object> honourDict 		= GenericHelper.GetDictionary ("i3281", battleOutcomeDict);
			newBattle.BattleStake.HonourPtsGain			= GenericHelper.GetInt("i3283", honourDict);
			newBattle.BattleStake.HonourPtsLoss			= GenericHelper.GetInt("i3284", honourDict);
			newBattle.BattleStake.HonourPtsLossOnFlee	= GenericHelper.GetInt("i3285", honourDict);
			
			// League bonus is read only for an attacker win.
			if(newBattle.AttackerWon)
			{
				Dictionary<string, object> leagueDict 		= GenericHelper.GetDictionary ("i3449", battleOutcomeDict);
				if(leagueDict != null)
				{
				 	newBattle.BattleStake.LeagueBonus 		= GenericHelper.GetInt ("i208", leagueDict);
				}	
			}
				
		}
		
		return newBattle;
	}
	
	/// <summary>
	/// Builds one mBattleStep from a step entry; returns null for a null or empty entry, which the
	/// caller treats as a missing step.
	/// </summary>
	private mBattleStep parseStep(Dictionary<string, object> stepDict)
	{
		if(stepDict == null || stepDict.Count < 1)
		{				
			return null;	
		}
			
		mBattleStep cStep 										= new mBattleStep();
		
		string slotType											= GenericHelper.GetString ("i3110", stepDict);		

		string attacker_outcome									= GenericHelper.GetString ("i146", stepDict);			
		int attackerDamage										= GenericHelper.GetInt ("i3104", stepDict);
		int defenderDamage										= GenericHelper.GetInt ("i3105", stepDict);
		int attackerHealth										= GenericHelper.GetInt ("i3102", stepDict);		
		int defenderHealth										= GenericHelper.GetInt ("i3103", stepDict);
		
		Dictionary<string, object> attackSkillDict				= GenericHelper.GetDictionary ("i3117", stepDict);
		Dictionary<string, object> defenseSkillDict				= GenericHelper.GetDictionary ("i3118", stepDict);
		
		// A new mHeroSkill is built from the catalog skill matching the step's skill id, and
		// updateData then applies this step's values to that new object, not to the catalog entry.
		if(attackSkillDict != null && attackSkillDict.Count > 0)
		{
			string skillId 			= GenericHelper.GetString("i3100", attackSkillDict);
			mHeroSkill heroSkill 	= GenericHelper.GetValue<string, mHeroSkill>(Singleton<cData>.Instance.GameData.SkillsDictionary, skillId);
			
			cStep.AttackerSkill 	= new mHeroSkill(heroSkill);
			cStep.AttackerSkill.updateData(attackSkillDict);
		}
		
		if(defenseSkillDict != null && defenseSkillDict.Count > 0)
		{
			string skillId 			= GenericHelper.GetString("i3100", defenseSkillDict);
			mHeroSkill heroSkill 	= GenericHelper.GetValue<string, mHeroSkill>(Singleton<cData>.Instance.GameData.SkillsDictionary, skillId);
			
			cStep.DefenderSkill 	= new mHeroSkill(heroSkill);
			cStep.DefenderSkill.updateData(defenseSkillDict);
		}					
		
		// Buffs and debuffs under this key go to the attacker's list and those under the next key
		// to the defender's; both use the same sub-keys for the buff and debuff groups.
		Dictionary<string, object> buffsAndDebuffsDict			= GenericHelper.GetDictionary ("i3112", stepDict);
		if(buffsAndDebuffsDict != null && buffsAndDebuffsDict.Count > 0)
		{
			Dictionary<string, object> defBuffDict				= GenericHelper.GetDictionary ("i3096", buffsAndDebuffsDict);
			Dictionary<string, object> defDebuffDict			= GenericHelper.GetDictionary ("i3097", buffsAndDebuffsDict);
			
			if(defBuffDict != null && defBuffDict.Count > 0)
			{
				foreach(KeyValuePair<string, object> buff in defBuffDict)
				{
					mPlayerBuff  tempBuff 			= new mPlayerBuff( buff.Value as Dictionary<string,object>);
					
					// Only a buff of the TEMP_ICE type applied in this very step sets the frost
					// shield damage; if several qualify, the last one read wins. Debuffs never set
					// it.
					if(tempBuff.AppliedInCurrentStep && tempBuff.SkillType == (int)kBattle.BATTLE_TYPE.TEMP_ICE)
						cStep.AttackerFrostShieldDamage 		= GenericHelper.GetInt("i150", buff.Value as Dictionary<string,object>);
					
					cStep.AttackerBuffsAndDebuffs.Add(tempBuff);
				}
			}
			
			if(defDebuffDict != null && defDebuffDict.Count > 0)
			{
				foreach(KeyValuePair<string, object> buff in defDebuffDict)
				{
					mPlayerBuff  tempBuff 			= new mPlayerBuff( buff.Value as Dictionary<string,object>);
					
					cStep.AttackerBuffsAndDebuffs.Add(tempBuff);
				}
			}			
		}
		
		Dictionary<string, object> atkBuffsAndDebuffsDict			= GenericHelper.GetDictionary ("i3113", stepDict);
		if(atkBuffsAndDebuffsDict != null && atkBuffsAndDebuffsDict.Count > 0)
		{
			Dictionary<string, object> defBuffDict				= GenericHelper.GetDictionary ("i3096", atkBuffsAndDebuffsDict);
			Dictionary<string, object> defDebuffDict			= GenericHelper.GetDictionary ("i3097", atkBuffsAndDebuffsDict);
			
			if(defBuffDict != null && defBuffDict.Count > 0)
			{
				foreach(KeyValuePair<string, object> buff in defBuffDict)
				{
					mPlayerBuff  tempBuff 			= new mPlayerBuff( buff.Value as Dictionary<string,object>);
					
					if(tempBuff.AppliedInCurrentStep && tempBuff.SkillType == (int)kBattle.BATTLE_TYPE.TEMP_ICE)
						cStep.DefenderFrostShieldDamage 		= GenericHelper.GetInt("i150", buff.Value as Dictionary<string,object>);
					
					cStep.DefenderBuffsAndDebuffs.Add(tempBuff);
				}
			}
			
			if(defDebuffDict != null && defDebuffDict.Count > 0)
			{
				foreach(KeyValuePair<string, object> buff in defDebuffDict)
				{
					mPlayerBuff  tempBuff 			= new mPlayerBuff( buff.Value as Dictionary<string,object>);
					
					cStep.DefenderBuffsAndDebuffs.Add(tempBuff);
				}
			}			
		}			
		
		// Set attacker won based on the response
		cStep.AttackerWon 								= (attacker_outcome.Equals("5002")) ? true : false; 
		cStep.AttackingSlot								= getSlotType(slotType);
		cStep.AttackerDamage							= attackerDamage;
		cStep.DefenderDamage							= defenderDamage;
		cStep.AttackerHealth							= attackerHealth;
		cStep.DefenderHealth							= defenderHealth;
		
		return cStep;
	}
	
	private void parseCardSlots(mBattlePlayer player, Dictionary<string, object> championsDict, Dictionary<string, object> slotDict)
	{
		// If either dictionary is present but empty, all five slots become placeholders with no
		// hero and the flag set to true, and no card ids are read.
		if( (championsDict != null && championsDict.Count < 1) ||
			(slotDict != null && slotDict.Count < 1) )
			{
				player.LeaderSlot 	= new mCardSlot(null, true);
				player.LHandSlot 	= new mCardSlot(null, true);
				player.LGuardSlot 	= new mCardSlot(null, true);
				player.RHandSlot 	= new mCardSlot(null, true);
				player.RGuardSlot 	= new mCardSlot(null, true);
				
				return;
			}
		
		// Each slot's card id is read from slotDict under its own key and resolved against
		// championsDict.
		string cardID = GenericHelper.GetString("i2005", slotDict);
		player.LeaderSlot	= parseHero(cardID, championsDict);
		
		cardID = GenericHelper.GetString("i2001", slotDict);
		player.LHandSlot = parseHero(cardID, championsDict);
		
		cardID = GenericHelper.GetString("i2003", slotDict);
		player.LGuardSlot= parseHero(cardID, championsDict);
		
		cardID = GenericHelper.GetString("i2002", slotDict);
		player.RHandSlot = parseHero(cardID, championsDict);
		
		cardID = GenericHelper.GetString("i2004", slotDict);
		player.RGuardSlot= parseHero(cardID, championsDict);
	}
	
	private mCardSlot parseHero(string heroID, Dictionary<string, object> championsDict)
	{
		Dictionary<string,object> heroDict			= null;
		mHero cHero									= null;
		
		// A null id, or an id with a missing or empty hero entry, still yields a slot, but with a
		// null hero and the flag false, unlike the placeholder slots made for empty dictionaries.
		if(heroID != null)
		{
			heroDict								= GenericHelper.GetDictionary(heroID, championsDict);
		}
		if(heroDict != null && heroDict.Count > 0)
		{
			string baseHeroID						= GenericHelper.GetString("i57", heroDict);
			// The hero's base data comes from the game catalog by its base id, and mHero combines
			// it with the per-hero values.
			mHeroBase baseHeroData					= GenericHelper.GetValue<string, mHeroBase> (Singleton<cData>.Instance.GameData.HeroBaseItems, baseHeroID);
			
			cHero									= new mHero(heroDict, baseHeroData, null);
		}
		mCardSlot newSlot							= new mCardSlot(cHero, false);
		
		return newSlot;
	}
	
	private void populateEquipmentArray(mBattle battleData, Dictionary<string, object> dictionary, bool isAttacker)
	{
		/// i143 - attacker equipment catalog
		/// i144 - defender equipment catalog
		
		string eqType								= isAttacker ? "i143" : "i144";	
		
		Dictionary<string, object> battleParams 		= isAttacker ? battleData.Attacker_data : battleData.Defender_data;
		
		Dictionary<string, object> eqData 				= GenericHelper.GetDictionary (eqType, battleParams);
		
		
		// resultArray is the mBattle's own list, so clearing, adding and sorting change the battle
		// data directly.
		List<mIsoObjectExt> resultArray 				= isAttacker ? battleData.AttackerEquipmentArray : battleData.DefenderEquipmentArray;
		int totalCount									= 0;
		
		if(eqData != null && eqData.Count > 0)
		{
			// Old entries are cleared only when new equipment data exists; otherwise the list
			// keeps what it held.
			if(resultArray.Count > 0)
				resultArray.Clear();
			
			
			foreach(KeyValuePair<string,object> kvp in eqData)
			{
				string catalogId							= kvp.Key;				
				// Each key is a catalog id and each value its count; the item definition is taken
				// from the live catalog under that id.
				int count									= GenericHelper.IntValue(kvp.Value);
				
				
				Dictionary<string, object> eqDict 			= GenericHelper.GetDictionary (catalogId, Singleton<cData>.Instance.GameData.LiveCatalogDictionary);
				mIsoObjectExt itemObj 						= new mIsoObjectExt(eqDict, GenericHelper.IntValue(catalogId));
				
				itemObj.OwnedCount							= count;
				// totalCount sums counts, not entries: items with counts 3 and 2 give two list
				// entries and a total of 5. With no data the total is still written, as 0.
				totalCount									+= count;
				resultArray.Add(itemObj);
			}
		}
		
		if(isAttacker)
			battleData.AttackerTotalEuipmentUsed			= totalCount;
		else
			battleData.DefenderTotalEuipmentUsed			= totalCount;
		
		if(resultArray.Count > 0)
		{
			// Negating CompareTo sorts in descending order: attacker gear by Attack, defender gear
			// by Defense. With Attack 10 and 7, CompareTo returns a positive value, negated to
			// negative, so the 10 comes first.
			if(isAttacker)
				resultArray.Sort(delegate(mIsoObjectExt obj1, mIsoObjectExt obj2){ return (-1*obj1.Attack.CompareTo(obj2.Attack));});
			else
				resultArray.Sort(delegate(mIsoObjectExt obj1, mIsoObjectExt obj2){ return (-1*obj1.Defense.CompareTo(obj2.Defense));});
		}
	}
	
	/// <summary>
	/// Converts the server slot id to the matching BATTLE_TYPE attacking value; any id not listed
	/// returns -1.
	/// </summary>
	private int getSlotType(string slot)
	{
		int slotID = GenericHelper.IntValue(slot);
		
		switch(slotID)
		{
			case kHero.GSV_USER_BATTLE_LEADER:
						return (int)kBattle.BATTLE_TYPE.ATTACKING_LEADER;
				
			case kHero.GSV_USER_LEFT_HAND:
						return (int)kBattle.BATTLE_TYPE.ATTACKING_LEFT_HAND;
			
			case kHero.GSV_USER_LEFT_GUARDIAN:
						return (int)kBattle.BATTLE_TYPE.ATTACKING_LEFT_GUARD;
				
			case kHero.GSV_USER_RIGHT_HAND:
						return (int)kBattle.BATTLE_TYPE.ATTACKING_RIGHT_HAND;
			
			case kHero.GSV_USER_RIGHT_GUARDIAN:
						return (int)kBattle.BATTLE_TYPE.ATTACKING_RIGHT_GUARD;
			
			case kHero.GSV_USER_BATTLE_ARMY:
						return (int)kBattle.BATTLE_TYPE.ATTACKING_EQUIPMENT;
		}
		
		return -1;
	}
}
