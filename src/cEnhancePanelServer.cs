/*
 * Sends an enhancement request to the server and applies its reply to the player's data.
 * EnhanceHero builds a path of the form
 * hero_enhancement/enhance/{UniqueId}/{heroInstanceID}/{vaultFlag} and posts the feeder ID JSON,
 * sending nothing in test mode. On reply, EnhanceHeroComplete replaces the enhanced hero in the
 * hero dictionary, removes the consumed feeders, refreshes user data and rebuilds the five
 * champion slots. It then hands the results to cEnhancePanel to start the post-enhancement
 * animation.
 */
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;

public class cEnhancePanelServer : Singleton<cEnhancePanelServer>
{
	private const string ENHANCE_URL_STRING = "hero_enhancement/enhance/";

	protected cEnhancePanelServer () {}

	public void EnhanceHero (string heroInstanceID, string JSONString, int vaultFlag)
	{
		// In test mode no request is sent, so neither callback runs.
		if(Singleton<cData>.Instance.GameData.IsTestMode) {
			return;
		}

		// Example: UniqueId u1, hero h7 and vault flag 1 give hero_enhancement/enhance/u1/h7/1.
		string callURLString = ENHANCE_URL_STRING
							+ Singleton<cData>.Instance.GameData.UniqueId
							+ "/"
							+ heroInstanceID
							+ "/"
							+ vaultFlag.ToString();
		
		Singleton<cServer>.Instance.SendJsonRequest(callURLString, JSONString, EnhanceHeroComplete, EnhanceHeroFailed, kServer.REQUEST_TYPE.None, false);
	}
	
	public void EnhanceHeroComplete(Dictionary<string, object> responseDict)
	{
		string isDataSecured = GenericHelper.GetString("i8", responseDict);

		// The reply is applied only when key i8 holds 5005. Any other value, or a missing key,
		// changes nothing and starts no animation.
		if(isDataSecured != null && isDataSecured.Equals("5005")) {
			string errorCode = GenericHelper.GetString("i161", responseDict);

			// Error 5002 shows the not-enough-gold dialog instead of applying the result.
			if(errorCode != null && errorCode.Equals("5002")) {
				Singleton<cEnhancePanel>.Instance.ShowNotEnoughGoldDialog();
			} else {
				Dictionary<string, object> enhancedHeroDictionary = GenericHelper.GetDictionary("i3160", responseDict);
				// Only the first key of the i3160 dictionary is read, so it must hold at least one
				// entry. That key is used as the hero's instance ID.
				string heroInstanceID = new List<string>(enhancedHeroDictionary.Keys)[0];
				Dictionary<string, object> enhancedHeroDetailsDictionary = GenericHelper.GetDictionary(heroInstanceID, enhancedHeroDictionary);
				int heroBaseId = GenericHelper.GetInt("i57", enhancedHeroDetailsDictionary);
				mHeroBase heroBase = GenericHelper.GetValue<string, mHeroBase>(Singleton<cData>.Instance.GameData.HeroBaseItems, heroBaseId.ToString());
				mHero enhancedHero = new mHero(enhancedHeroDetailsDictionary, heroBase, heroInstanceID);

				// The indexer assignment adds the hero, or replaces the object stored under the
				// same ID.
				Singleton<cData>.Instance.PlayerData.HeroDictionary[heroInstanceID] = enhancedHero;
				
				List<object> removedFeederHeroes = GenericHelper.GetValue<string, object>(responseDict, "i3317") as List<object>;
				
				// Each entry must be a string ID. Removal happens before the slots are rebuilt, so
				// the slot lookups below use the updated dictionary.
				foreach (string feederId in removedFeederHeroes) {
					Singleton<cData>.Instance.PlayerData.HeroDictionary.Remove(feederId);
				}
				
				Dictionary<string, object> userDetailsDict = GenericHelper.GetDictionary("i4", responseDict);
				Singleton<cData>.Instance.UpdateUserData(userDetailsDict, false);
				
				// All five slots are cleared, calling RemoveChampion on each held hero, even when
				// i2007 is missing; in that case they stay null.
				Dictionary<string, object> champTeamInfo = GenericHelper.GetDictionary("i2007", responseDict);
				if(Singleton<cData>.Instance.PlayerData.LeftGuardian != null) {
					Singleton<cData>.Instance.PlayerData.LeftGuardian.RemoveChampion();
					Singleton<cData>.Instance.PlayerData.LeftGuardian = null;
				}
				
				if(Singleton<cData>.Instance.PlayerData.LeftHand != null) {
					Singleton<cData>.Instance.PlayerData.LeftHand.RemoveChampion();
					Singleton<cData>.Instance.PlayerData.LeftHand = null;
				}
				
				if(Singleton<cData>.Instance.PlayerData.Leader != null) {
					Singleton<cData>.Instance.PlayerData.Leader.RemoveChampion();
					Singleton<cData>.Instance.PlayerData.Leader = null;
				}
				
				if(Singleton<cData>.Instance.PlayerData.RightHand != null) {
					Singleton<cData>.Instance.PlayerData.RightHand.RemoveChampion();
					Singleton<cData>.Instance.PlayerData.RightHand = null;
				}
				
				if(Singleton<cData>.Instance.PlayerData.RightGuardian != null) {
					Singleton<cData>.Instance.PlayerData.RightGuardian.RemoveChampion();
					Singleton<cData>.Instance.PlayerData.RightGuardian = null;
				}
				
				// Each slot is refilled only when its ID is present, looked up in the dictionary
				// as updated above. A slot that held the enhanced hero therefore now points at the
				// new object.
				if(champTeamInfo != null) {
					string left_guardian_id = GenericHelper.GetString("i2003", champTeamInfo);
					string left_hand_id = GenericHelper.GetString("i2001", champTeamInfo);
					string leader_id = GenericHelper.GetString("i2005", champTeamInfo);
					string right_hand_id = GenericHelper.GetString("i2002", champTeamInfo);
					string right_guardian_id = GenericHelper.GetString("i2004", champTeamInfo);
					
					if(left_guardian_id != null) {
						Singleton<cData>.Instance.PlayerData.LeftGuardian = GenericHelper.GetValue<string, mHero>(Singleton<cData>.Instance.PlayerData.HeroDictionary, left_guardian_id);
						Singleton<cData>.Instance.PlayerData.LeftGuardian.AssignChampion(kHero.GSV_USER_LEFT_GUARDIAN);
					}
					
					if(left_hand_id != null) {
						Singleton<cData>.Instance.PlayerData.LeftHand = GenericHelper.GetValue<string, mHero>(Singleton<cData>.Instance.PlayerData.HeroDictionary, left_hand_id);
						Singleton<cData>.Instance.PlayerData.LeftHand.AssignChampion(kHero.GSV_USER_LEFT_HAND);
					}
					
					if(leader_id != null) {
						Singleton<cData>.Instance.PlayerData.Leader = GenericHelper.GetValue<string, mHero>(Singleton<cData>.Instance.PlayerData.HeroDictionary, leader_id);
						Singleton<cData>.Instance.PlayerData.Leader.AssignChampion(kHero.GSV_USER_BATTLE_LEADER);
					}
					
					if(right_hand_id != null) {
						Singleton<cData>.Instance.PlayerData.RightHand = GenericHelper.GetValue<string, mHero>(Singleton<cData>.Instance.PlayerData.HeroDictionary, right_hand_id);
						Singleton<cData>.Instance.PlayerData.RightHand.AssignChampion(kHero.GSV_USER_RIGHT_HAND);
					}
					
					if(right_guardian_id != null) {
						Singleton<cData>.Instance.PlayerData.RightGuardian = GenericHelper.GetValue<string, mHero>(Singleton<cData>.Instance.PlayerData.HeroDictionary, right_guardian_id);
						Singleton<cData>.Instance.PlayerData.RightGuardian.AssignChampion(kHero.GSV_USER_RIGHT_GUARDIAN);
					}
				}
				
				// A second hero is built the same way from i3199 and passed on as the
				// pre-enhancement hero, while the i3160 hero is passed as the enhanced one.
				Dictionary<string, object> enhancedHeroResponsedict = GenericHelper.GetDictionary("i3199", responseDict);
				string responseHeroInstanceID = new List<string>(enhancedHeroResponsedict.Keys)[0];
				Dictionary<string, object> responseEnhancedHeroDetailsDictionary = GenericHelper.GetDictionary(responseHeroInstanceID, enhancedHeroResponsedict);
				int responseHeroBaseId = GenericHelper.GetInt("i57", responseEnhancedHeroDetailsDictionary);
				mHeroBase responseHeroBase = GenericHelper.GetValue<string, mHeroBase>(Singleton<cData>.Instance.GameData.HeroBaseItems, responseHeroBaseId.ToString());
				mHero responseEnhancedHero = new mHero(responseEnhancedHeroDetailsDictionary, responseHeroBase, responseHeroInstanceID);
				
				string pureEnhancement = GenericHelper.GetString("i2018", responseDict);
				string orderAlignment = GenericHelper.GetString("i2019", responseDict);
				
				// The number of removed feeder IDs is passed on as the sacrificed-feeder count for
				// the result panel.
				Singleton<cEnhancePanel>.Instance.StartPostEnhancementAnimation(enhancedHero, responseEnhancedHero, pureEnhancement, orderAlignment, removedFeederHeroes.Count);
			}
		}
	}
	
	/// <summary>
	/// Left empty, so a failed request changes no state here.
	/// </summary>
	public void EnhanceHeroFailed()
	{
	}
}
