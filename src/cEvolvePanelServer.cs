using System;
using System.Collections.Generic;

/// <summary>
/// Sends the evolve request and applies the response to player data: updated target, user data,
/// altar team, added hero and removed feeder.
/// </summary>
public class cEvolvePanelServer : Singleton<cEvolvePanelServer> {
	
	private const string EVOLVE_URL_STRING = "hero_evolution/evolve/";
	
	
	protected cEvolvePanelServer() { }
	
	

	/// <summary>
	/// Evolve the hero. On a successful return from the server we will recieve new information
	/// on both the current and post-evolution heroes.
	/// </summary>
	/// <param name="heroInstanceID">Hero instance ID.</param>
	/// <param name="feederInstanceID">Feeder instance ID.</param>
	/// <param name="vaultFlag">Vault flag. 1 if it's a vault evolve, 0 if standard evolve.</param>
	public void EvolveHero (string heroInstanceID, string feederInstanceID, int vaultFlag) {
		// Path is base/uniqueId/heroId/feederId/vaultFlag; the IDs are inserted as they are,
		// without escaping.
		string fullEvolveURLString = EVOLVE_URL_STRING + Singleton<cData>.Instance.GameData.UniqueId + "/" + heroInstanceID + "/" + feederInstanceID + "/" + vaultFlag.ToString();
		Singleton<cServer>.Instance.SendGetRequest(fullEvolveURLString, EvolveHeroComplete, EvolveHeroFailed, kServer.REQUEST_TYPE.None, false);
	}
	
	// Success callback for evolving a hero
	public void EvolveHeroComplete (Dictionary<string, object> responseDict) {
		string generalFlag = GenericHelper.GetString("i8", responseDict);
		
		// Check the general response flag
        if(generalFlag != null && generalFlag.Equals("5005")) {
			string innerFlag = GenericHelper.GetString("i161", responseDict);
			
			if(innerFlag != null && innerFlag.Equals("5002")) { // not enough gold
				Singleton<cEvolvePanel>.Instance.ShowNotEnoughGoldDialog();
			}
			
			else {
				// Grab the new data for the pre-evolution hero
				Dictionary<string, object> newHeroDict = GenericHelper.GetDictionary("i3160", responseDict);
				// Only the first key is read, so a single hero per dictionary is expected; an
				// empty dictionary throws.
				string newHeroKey = new List<string>(newHeroDict.Keys)[0];
				Dictionary<string, object> newHeroBodyDict = GenericHelper.GetDictionary(newHeroKey, newHeroDict);
				int newHeroBaseID = GenericHelper.GetInt("i57", newHeroBodyDict);
				mHeroBase newHeroBase = GenericHelper.GetValue<string, mHeroBase>(Singleton<cData>.Instance.GameData.HeroBaseItems, newHeroBaseID.ToString());
				// Create the new pre-evolution hero
				mHero newPreEvolutionHero = new mHero(newHeroBodyDict, newHeroBase, newHeroKey);
				
				// Update the player's data manager with the new hero
				Singleton<cData>.Instance.PlayerData.HeroDictionary[newHeroKey] = newPreEvolutionHero;
				
				// First we need to get the user data so the replace the current version of the user
				Dictionary<string, object> userData = GenericHelper.GetDictionary("i4", responseDict);
				// Update the user
				Singleton<cData>.Instance.UpdateUserData(userData, false);
				
				// Get the dictionary that specifies which heroes were cleared from the altar
				Dictionary<string, object> clearAltar = GenericHelper.GetDictionary("i2007", responseDict);
				
				// First we need to clear all of the champions off the altar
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
				
				// Check if the dict is null
				if(clearAltar != null) {
					string leftGuardian = GenericHelper.GetString("i2003", clearAltar);
					string leftHand = GenericHelper.GetString("i2001", clearAltar);
					string leader = GenericHelper.GetString("i2005", clearAltar);
					string rightHand = GenericHelper.GetString("i2002", clearAltar);
					string rightGuardian = GenericHelper.GetString("i2004", clearAltar);
					
					// The slot indices 0..4 passed to AssignChampion follow the order left
					// guardian, left hand, leader, right hand, right guardian.
					if(leftGuardian != null) {
						// The hero is looked up after the HeroDictionary update above, so a
						// reassigned target resolves to the new object.
						Singleton<cData>.Instance.PlayerData.LeftGuardian = GenericHelper.GetValue<string, mHero>(Singleton<cData>.Instance.PlayerData.HeroDictionary, leftGuardian);
						Singleton<cData>.Instance.PlayerData.LeftGuardian.AssignChampion(0);
					}
					if(leftHand != null) {
						Singleton<cData>.Instance.PlayerData.LeftHand = GenericHelper.GetValue<string, mHero>(Singleton<cData>.Instance.PlayerData.HeroDictionary, leftHand);
						Singleton<cData>.Instance.PlayerData.LeftHand.AssignChampion(1);
					}
					
					if(leader != null) {
						Singleton<cData>.Instance.PlayerData.Leader = GenericHelper.GetValue<string, mHero>(Singleton<cData>.Instance.PlayerData.HeroDictionary, leader);
						Singleton<cData>.Instance.PlayerData.Leader.AssignChampion(2);
					}
					
					if(rightHand != null) {
						Singleton<cData>.Instance.PlayerData.RightHand = GenericHelper.GetValue<string, mHero>(Singleton<cData>.Instance.PlayerData.HeroDictionary, rightHand);
						Singleton<cData>.Instance.PlayerData.RightHand.AssignChampion(3);
					}
					
					if(rightGuardian != null) {
						Singleton<cData>.Instance.PlayerData.RightGuardian = GenericHelper.GetValue<string, mHero>(Singleton<cData>.Instance.PlayerData.HeroDictionary, rightGuardian);
						Singleton<cData>.Instance.PlayerData.RightGuardian.AssignChampion(4);
					}
				}
				
				// Next generate the target hero as it was before evolving
				Dictionary<string, object> postHeroDict = GenericHelper.GetDictionary("i3200", responseDict);
				// i3200 holds the same hero as i3160, under the same instance id, so newHeroDict's
				// key finds it.
				string postHeroKey = new List<string>(newHeroDict.Keys)[0];
				Dictionary<string, object> postHeroBodyDict = GenericHelper.GetDictionary(postHeroKey, postHeroDict);
				int postHeroBaseID = GenericHelper.GetInt("i57", postHeroBodyDict);
				mHeroBase postHeroBase = GenericHelper.GetValue<string, mHeroBase>(Singleton<cData>.Instance.GameData.HeroBaseItems, postHeroBaseID.ToString());
				// Create the new pre-evolution hero
				mHero newPostEvolutionHero = new mHero(postHeroBodyDict, postHeroBase, postHeroKey);
				
				// Get the dictionary that has the hero that was removed from the player's data
				Dictionary<string, object> removed = GenericHelper.GetDictionary("i3201", responseDict);
				string removedID = new List<string>(removed.Keys)[0];
				
				string targetMax = GenericHelper.GetString("i2021", responseDict);
				string feederMax = GenericHelper.GetString("i2020", responseDict);
				
				// The feeder is removed from HeroDictionary only after the animation has started.
				Singleton<cEvolvePanel>.Instance.StartPostEvolveAnimation(newPreEvolutionHero, newPostEvolutionHero, targetMax, feederMax);
				
				// Remove the old hero from the player's heroes dictionary
				Singleton<cData>.Instance.PlayerData.HeroDictionary.Remove(removedID);
			}
		}
    }
	
	/// <summary>
	/// Evolve call failed is called after the request servicer attempts to resend the evolve hero web call several times.
	/// </summary>
	public void EvolveHeroFailed() {
	}
}
