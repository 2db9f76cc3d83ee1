/*
 * Sends a champion assignment request and applies the server's reply to the player's five champion
 * slots. AssignChampion remembers the chosen hero's instance ID and issues a GET through cServer,
 * with AssignChampionComplete and AssignChampionFailed as callbacks. On an accepted reply, every
 * slot is rebuilt from the response and the hero matching the remembered ID is picked out.
 * cHeroSelectorScreen is then told to close and reload champions for that hero's champion type.
 */
using System.Collections.Generic;
using UnityEngine;

public class cHeroSelectorScreenServer : Singleton<cHeroSelectorScreenServer>
{
	#region Constants
	private const string ASSIGN_URL_STRING = "altar_of_heroes/assign_champion/";
	#endregion
	
	#region Private Properties
	private string instanceID;
	
	private mHero assignedChampion;
	#endregion

	protected cHeroSelectorScreenServer()
	{
	}

	#region Public Methods
	/// <summary>
	/// Call service to assign champion to hero
	/// </summary>
	public void AssignChampion(string designation, string heroInstanceID)
	{
		// Stored so the later reply can tell which returned slot holds the hero just chosen.
		this.instanceID = heroInstanceID;

		// Joined with slashes: for slot key i2001 and hero ID abc the path is
		// altar_of_heroes/assign_champion/, then the player's UniqueId, then /i2001/abc.
		string urlAppendString = ASSIGN_URL_STRING + Singleton<cData>.Instance.GameData.UniqueId + "/" + designation + "/" + heroInstanceID;
		
		Singleton<cServer>.Instance.SendGetRequest(urlAppendString, AssignChampionComplete, AssignChampionFailed);
	}
	
	/// <summary>
	/// Called after server response comes
	/// </summary>
	public void AssignChampionComplete(Dictionary<string, object> responseDict)
	{
		string codeString = GenericHelper.GetString("i8", responseDict);
		
		// Only a reply whose i8 value is 5005 changes any state; any other reply, or a missing i8,
		// leaves the slots untouched and the selector open.
		if (codeString != null && codeString.Equals("5005"))
		{
			Dictionary<string, object> championsDict = GenericHelper.GetDictionary("i2007", responseDict);

			// Every current slot holder has RemoveChampion called and its slot set to null before
			// the reply is applied, so the reply is taken as the full set: a slot absent from it
			// stays empty.
			if (Singleton<cData>.Instance.PlayerData.LeftGuardian != null)
			{
				Singleton<cData>.Instance.PlayerData.LeftGuardian.RemoveChampion();

				Singleton<cData>.Instance.PlayerData.LeftGuardian = null;
			}

			if (Singleton<cData>.Instance.PlayerData.LeftHand != null)
			{
				Singleton<cData>.Instance.PlayerData.LeftHand.RemoveChampion();
				
				Singleton<cData>.Instance.PlayerData.LeftHand = null;
			}

			if (Singleton<cData>.Instance.PlayerData.Leader != null)
			{
				Singleton<cData>.Instance.PlayerData.Leader.RemoveChampion();
				
				Singleton<cData>.Instance.PlayerData.Leader = null;
			}

			if (Singleton<cData>.Instance.PlayerData.RightHand != null)
			{
				Singleton<cData>.Instance.PlayerData.RightHand.RemoveChampion();
				
				Singleton<cData>.Instance.PlayerData.RightHand = null;
			}

			if (Singleton<cData>.Instance.PlayerData.RightGuardian != null)
			{
				Singleton<cData>.Instance.PlayerData.RightGuardian.RemoveChampion();
				
				Singleton<cData>.Instance.PlayerData.RightGuardian = null;
			}
			
			string leftGuardianInstanceID = GenericHelper.GetString("i2003", championsDict);
			string leftHandInstanceID = GenericHelper.GetString("i2001", championsDict);
			string leaderInstanceID = GenericHelper.GetString("i2005", championsDict);
			string rightHandInstanceID = GenericHelper.GetString("i2002", championsDict);
			string rightGuardianInstanceID = GenericHelper.GetString("i2004", championsDict);
			
			// Each present ID is looked up in HeroDictionary and given that slot's champion type;
			// the hero whose ID equals instanceID becomes assignedChampion.
			if (leftGuardianInstanceID != null)
			{
				Singleton<cData>.Instance.PlayerData.LeftGuardian = GenericHelper.GetValue<string, mHero>(Singleton<cData>.Instance.PlayerData.HeroDictionary, leftGuardianInstanceID);
				Singleton<cData>.Instance.PlayerData.LeftGuardian.AssignChampion(kHero.GSV_USER_LEFT_GUARDIAN);

				if (instanceID.Equals(leftGuardianInstanceID))
				{
					assignedChampion = Singleton<cData>.Instance.PlayerData.LeftGuardian;
				}
			}

			if (leftHandInstanceID != null)
			{
				Singleton<cData>.Instance.PlayerData.LeftHand = GenericHelper.GetValue<string, mHero>(Singleton<cData>.Instance.PlayerData.HeroDictionary, leftHandInstanceID);
				Singleton<cData>.Instance.PlayerData.LeftHand.AssignChampion(kHero.GSV_USER_LEFT_HAND);

				if (instanceID.Equals(leftHandInstanceID))
				{
					assignedChampion = Singleton<cData>.Instance.PlayerData.LeftHand ;
				}
			}

			if (leaderInstanceID != null)
			{
				Singleton<cData>.Instance.PlayerData.Leader = GenericHelper.GetValue<string, mHero>(Singleton<cData>.Instance.PlayerData.HeroDictionary, leaderInstanceID);
				Singleton<cData>.Instance.PlayerData.Leader.AssignChampion(kHero.GSV_USER_BATTLE_LEADER);

				if (instanceID.Equals(leaderInstanceID))
				{
					assignedChampion = Singleton<cData>.Instance.PlayerData.Leader;
				}
			}

			if (rightHandInstanceID != null)
			{
				Singleton<cData>.Instance.PlayerData.RightHand = GenericHelper.GetValue<string, mHero>(Singleton<cData>.Instance.PlayerData.HeroDictionary, rightHandInstanceID);
				Singleton<cData>.Instance.PlayerData.RightHand.AssignChampion(kHero.GSV_USER_RIGHT_HAND);

				if (instanceID.Equals(rightHandInstanceID))
				{
					assignedChampion = Singleton<cData>.Instance.PlayerData.RightHand;
				}
			}

			if (rightGuardianInstanceID != null)
			{
				Singleton<cData>.Instance.PlayerData.RightGuardian = GenericHelper.GetValue<string, mHero>(Singleton<cData>.Instance.PlayerData.HeroDictionary, rightGuardianInstanceID);
				Singleton<cData>.Instance.PlayerData.RightGuardian.AssignChampion(kHero.GSV_USER_RIGHT_GUARDIAN);

				if (instanceID.Equals(rightGuardianInstanceID))
				{
					assignedChampion = Singleton<cData>.Instance.PlayerData.RightGuardian;
				}
			}

			// The reloaded champion type comes from assignedChampion, the hero matched to
			// instanceID above.
			Singleton<cHeroSelectorScreen>.Instance.CloseAndReloadChampions(assignedChampion.ChampionType);
		}
	}

	/// <summary>
	/// Called if server throws an error
	/// </summary>
	public void AssignChampionFailed()
	{
	}
	#endregion
}
