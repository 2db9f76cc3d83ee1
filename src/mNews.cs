/*
 * A news entry model with the other player's name, time, type, coins, honor points, attacker and
 * defender health damage, and a win string, plus read and shown flags. It is built from a server
 * reply with caller-supplied flags, or from a saved dictionary that also holds the flags.
 * ConvertToDictionary writes every field under the keys the one-argument constructor reads, so
 * saved news round-trips in full.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class mNews
{
	protected string newsId;
	protected string username;
	protected string timestamp;
	protected int type;
	protected bool read;
	protected bool shown;
	protected int coins;
	protected int honorPoints;
	protected float attackerHealthDamage;
	protected float defenderHealthDamage;
	protected string attackerWon;
	
	public mNews ()
	{
		newsId = string.Empty;
		username = string.Empty;
		timestamp = string.Empty;
		// Type, coins and honor points start at -1 rather than 0, so a default entry differs from
		// one read with zeros.
		type = -1;
		read = false;
		shown = false;
		coins = -1;
		honorPoints = -1;
		attackerHealthDamage = 0;
		defenderHealthDamage = 0;
		// A default entry carries kServer.ATTACKER_LOST, the same string form the dictionary
		// constructors read from ATTACKER_WON.
		attackerWon = kServer.ATTACKER_LOST;
	}
	
	public mNews (Dictionary<string, object> dict, bool isRead, bool isShown)
	{
		newsId = GenericHelper.GetString (NWParameters.NEWS_ID, dict);
		username = GenericHelper.GetString (NWParameters.USER_NAME, dict);
		timestamp = GenericHelper.GetString (NWParameters.NEWS_TIME, dict);
		type = GenericHelper.GetInt (NWParameters.NEWS_TYPE, dict);
		// Read and shown come from the caller; every other field comes from the dictionary.
		read = isRead;
		shown = isShown;
		coins = GenericHelper.GetInt (NWParameters.COINS, dict);
		honorPoints = GenericHelper.GetInt(NWParameters.HONOR_POINTS, dict);
		attackerHealthDamage = GenericHelper.GetFloat(NWParameters.HEALTH_DAMAGE_ATTACKER, dict);
		defenderHealthDamage = GenericHelper.GetFloat(NWParameters.HEALTH_DAMAGE_DEFENDER, dict);
		attackerWon = GenericHelper.GetString (NWParameters.ATTACKER_WON, dict);
	}
	
	/// <summary>
	/// Reads read and shown from JALVONOR_READ and JALVONOR_SHOWN, the keys ConvertToDictionary writes, so
	/// saved news reloads with its flags.
	/// </summary>
	public mNews (Dictionary<string, object> dict)
	{
		newsId = GenericHelper.GetString (NWParameters.NEWS_ID, dict);
		username = GenericHelper.GetString (NWParameters.USER_NAME, dict);
		timestamp = GenericHelper.GetString (NWParameters.NEWS_TIME, dict);
		type = GenericHelper.GetInt (NWParameters.NEWS_TYPE, dict);
		read = GenericHelper.GetBool (NWParameters.JALVONOR_READ, dict);
		shown = GenericHelper.GetBool (NWParameters.JALVONOR_SHOWN, dict);
		coins = GenericHelper.GetInt (NWParameters.COINS, dict);
		honorPoints = GenericHelper.GetInt(NWParameters.HONOR_POINTS, dict);
		attackerHealthDamage = GenericHelper.GetFloat(NWParameters.HEALTH_DAMAGE_ATTACKER, dict);
		defenderHealthDamage = GenericHelper.GetFloat(NWParameters.HEALTH_DAMAGE_DEFENDER, dict);
		attackerWon = GenericHelper.GetString (NWParameters.ATTACKER_WON, dict);
	}

	//=================================================================
	//		Property
	//=================================================================
	public string NewsId {
		get {
			return newsId;
		}
		set {
			newsId = value;
		}
	}

	public string Username {
		get {
			return username;
		}
		set {
			username = value;
		}
	}

	public string Timestamp {
		get {
			return timestamp;
		}
		set {
			timestamp = value;
		}
	}

	
	public int Type {
		get {
			return type;
		}
		set {
			type = value;
		}
	}

	public bool Read {
		get {
			return read;
		}
		set {
			read = value;
		}
	}
	
	public bool Shown {
		get {
			return shown;
		}
		set {
			shown = value;
		}
	}

	
	public int Coins {
		get {
			return coins;
		}
		set {
			coins = value;
		}
	}
	
	public int HonorPoints {
		get {
			return honorPoints;
		}
		set {
			honorPoints = value;
		}
	}

	public float AttackerHealthDamage {
		get {
			return attackerHealthDamage;
		}
		set {
			attackerHealthDamage = value;
		}
	}
	
	public float DefenderHealthDamage {
		get {
			return defenderHealthDamage;
		}
		set {
			defenderHealthDamage = value;
		}
	}	

	public string AttackerWon {
		get {
			return attackerWon;
		}
		set {
			attackerWon = value;
		}
	}
	
	public Dictionary<string, object> ConvertToDictionary() {
		
		// Unlike mMessage, every field is written, honor points and the shown flag included.
		Dictionary<string, object> dict = new Dictionary<string, object>();
		
		dict.Add(NWParameters.NEWS_ID, newsId);
		dict.Add(NWParameters.USER_NAME, Username);
		dict.Add(NWParameters.NEWS_TIME, Timestamp);
		dict.Add(NWParameters.NEWS_TYPE, Type);
		dict.Add(NWParameters.JALVONOR_READ, Read);
		dict.Add(NWParameters.JALVONOR_SHOWN, Shown);
		dict.Add(NWParameters.COINS, Coins);
		dict.Add(NWParameters.HONOR_POINTS, HonorPoints);
		dict.Add(NWParameters.HEALTH_DAMAGE_ATTACKER, AttackerHealthDamage);
		dict.Add(NWParameters.HEALTH_DAMAGE_DEFENDER, DefenderHealthDamage);
		dict.Add(NWParameters.ATTACKER_WON, AttackerWon);
		return dict;
	}
}
