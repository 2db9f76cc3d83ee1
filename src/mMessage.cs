/*
 * An inbox message model, built from a server reply or from a saved dictionary and written back by
 * ConvertToDictionary. Body and subject arrive either as a plain string or as a nested dictionary;
 * the dictionary, when present, is kept and the string field is left unset. Only type "7" messages
 * carry the six stats fields, in all three places. The read flag and "Viewed" written by
 * ConvertToDictionary are the keys the one-argument constructor reads, so a saved message reloads
 * with them.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class mMessage
{
	protected string messageId;
	protected string username;
	protected string message;
	protected string subject;
	/// <summary>
	/// These are non-null only when the body or subject came as a nested dictionary;
	/// ConvertToDictionary then writes the dictionary in place of the string.
	/// </summary>
	protected Dictionary<string, object> multiLingualMessage;
	protected Dictionary<string, object> multiLingualSubject;
	protected string type;
	protected string timestamp;
	protected bool read;
	/// <summary>
	/// The stats fields are filled only for type "7". Otherwise they stay empty under the default
	/// constructor and null under the dictionary constructors.
	/// </summary>
	protected string level;
	protected string fightsWon;
	protected string defenseScore;
	protected string armySize;
	protected string warPoints;
	protected string bountyKills;
	/// <summary>
	/// Read only by the two-argument constructor and not written by ConvertToDictionary, so a
	/// message reloaded through the one-argument constructor has 0 honor points.
	/// </summary>
	protected int honorPoints;
	/// <summary>
	/// Defaults to 0 and is read and written under the literal key "Viewed", not an NWParameters
	/// constant, so both sides must keep that spelling.
	/// </summary>
	protected int isViewed=0;
	
	public mMessage ()
	{
		// Every string starts empty rather than null and the multilingual dictionaries stay null,
		// so a default message serialises with plain-string body and subject.
		messageId = string.Empty;
		username = string.Empty;
		message = string.Empty;
		subject = string.Empty;
		type = string.Empty; 
		timestamp = string.Empty;
		read = false;
		level = string.Empty;
		fightsWon = string.Empty;
		defenseScore = string.Empty;
		armySize = string.Empty;
		warPoints = string.Empty;
		bountyKills = string.Empty;
		honorPoints = 0;
	}
	
	public mMessage (Dictionary<string, object> dict, bool isRead)
	{
		// The read flag comes from the caller, not the dictionary. Fields not assigned on a path
		// stay null; for example, message stays null when the body is a nested dictionary.
		messageId = GenericHelper.GetString (NWParameters.MESSAGE_ID, dict);
		username = GenericHelper.GetString (NWParameters.USER_NAME, dict);
		type = GenericHelper.GetString (NWParameters.MESSAGE_TYPE, dict);
		honorPoints = GenericHelper.GetInt(NWParameters.HONOR_POINTS, dict);
		// GetDictionary is checked first. A body that is a nested dictionary goes to
		// MultiLingualMessage, and only a non-dictionary body is read as a string.
		if (GenericHelper.GetDictionary (NWParameters.MESSAGE_BODY, dict) != null) {
			MultiLingualMessage = GenericHelper.GetDictionary (NWParameters.MESSAGE_BODY, dict);
		} else {
			message = GenericHelper.GetString (NWParameters.MESSAGE_BODY, dict);
		}
		
		if (GenericHelper.GetDictionary (NWParameters.MESSAGE_SUBJECT, dict) != null) {
			MultiLingualSubject = GenericHelper.GetDictionary (NWParameters.MESSAGE_SUBJECT, dict);
		} else {
			subject = GenericHelper.GetString (NWParameters.MESSAGE_SUBJECT, dict);
		}
		// Type is compared as a string, so the stats are read only when MESSAGE_TYPE holds exactly
		// "7".
		if(type=="7")
		{
			level = GenericHelper.GetString(NWParameters.LEVEL, dict);
			fightsWon = GenericHelper.GetString(NWParameters.FIGHTS_WON, dict);
			defenseScore = GenericHelper.GetString(NWParameters.DEFENSE_SCORE, dict);
			armySize = GenericHelper.GetString(NWParameters.ARMY_SIZE, dict);
			warPoints = GenericHelper.GetString(NWParameters.WAR_POINTS, dict);
			bountyKills = GenericHelper.GetString(NWParameters.BOUNTY_KILLS, dict);
		}
		timestamp = GenericHelper.GetString (NWParameters.TIMESTAMP, dict);
		read = isRead;
		isViewed=GenericHelper.GetInt("Viewed",dict);
		
	}
	
	/// <summary>
	/// Same as the two-argument constructor but takes the read flag from JALVONOR_READ, matching what
	/// ConvertToDictionary stores; honor points are not read here.
	/// </summary>
	public mMessage (Dictionary<string, object> dict)
	{
		messageId = GenericHelper.GetString (NWParameters.MESSAGE_ID, dict);
		username = GenericHelper.GetString (NWParameters.USER_NAME, dict);
		type = GenericHelper.GetString (NWParameters.MESSAGE_TYPE, dict);
		if (GenericHelper.GetDictionary (NWParameters.MESSAGE_BODY, dict) != null) {
			multiLingualMessage = GenericHelper.GetDictionary (NWParameters.MESSAGE_BODY, dict);
		} else {
			message = GenericHelper.GetString (NWParameters.MESSAGE_BODY, dict);
		}
		
		if (GenericHelper.GetDictionary (NWParameters.MESSAGE_SUBJECT, dict) != null) {
			multiLingualSubject = GenericHelper.GetDictionary (NWParameters.MESSAGE_SUBJECT, dict);
		} else {
			subject = GenericHelper.GetString (NWParameters.MESSAGE_SUBJECT, dict);
		}
		if(type=="7")
		{
			level = GenericHelper.GetString(NWParameters.LEVEL, dict);
			fightsWon = GenericHelper.GetString(NWParameters.FIGHTS_WON, dict);
			defenseScore = GenericHelper.GetString(NWParameters.DEFENSE_SCORE, dict);
			armySize = GenericHelper.GetString(NWParameters.ARMY_SIZE, dict);
			warPoints = GenericHelper.GetString(NWParameters.WAR_POINTS, dict);
			bountyKills = GenericHelper.GetString(NWParameters.BOUNTY_KILLS, dict);
		}
		timestamp = GenericHelper.GetString (NWParameters.TIMESTAMP, dict);
		// Read from JALVONOR_READ, the key ConvertToDictionary writes, instead of from a
		// parameter.
		read = GenericHelper.GetBool (NWParameters.JALVONOR_READ, dict);
		isViewed=GenericHelper.GetInt("Viewed",dict);
	}
	
	
	//=================================================================
	//		Property
	//=================================================================
	
	public string MessageId {
		get {
			return messageId;
		}
		set {
			messageId = value;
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
	
	public string Message {
		get {
			return message;
		}
		set {
			message = value;
		}
	}
	
	public string Subject {
		get {
			return subject;
		}
		set {
			subject = value;
		}
	}
	
	public string Type {
		get {
			return type;
		}
		set {
			type = value;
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
	
	public bool Read {
		get {
			return read;
		}
		set {
			read = value;
		}
	}
	
	public string Level {
		get {
			return level;
		}
		set {
			level = value;
		}
	}
	
	public string FightsWon {
		get {
			return fightsWon;
		}
		set {
			fightsWon = value;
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
		
	public string DefenseScore {
		get {
			return defenseScore;
		}
		set {
			defenseScore = value;
		}
	}
	
	public string ArmySize {
		get {
			return armySize;
		}
		set {
			armySize = value;
		}
	}
	
	public string WarPoints {
		get {
			return warPoints;
		}
		set {
			warPoints = value;
		}
	}
	
	public string BountyKills {
		get {
			return bountyKills;
		}
		set {
			bountyKills = value;
		}
	}

	public int IsViewed {
		get {
			return isViewed;
		}
		set {
			isViewed = value;
		}
	}

	public Dictionary<string, object> MultiLingualMessage {
		get {
			return multiLingualMessage;
		}
		set {
			multiLingualMessage = value;
		}
	}

	public Dictionary<string, object> MultiLingualSubject {
		get {
			return multiLingualSubject;
		}
		set {
			multiLingualSubject = value;
		}
	}

	public Dictionary<string, object> ConvertToDictionary() {
		
		// Each key is written once into a new dictionary, in the layout the one-argument
		// constructor reads back.
		Dictionary<string, object> dict = new Dictionary<string, object>();
		
		dict.Add(NWParameters.MESSAGE_ID, messageId);
		dict.Add(NWParameters.USER_NAME, Username);
		// Subject and body are written as dictionaries when the multilingual form is set, so the
		// constructor's GetDictionary check takes the same branch on reload.
		if(multiLingualSubject == null)
			dict.Add(NWParameters.MESSAGE_SUBJECT, subject);
		else
			dict.Add(NWParameters.MESSAGE_SUBJECT, multiLingualSubject);
		
		if(multiLingualMessage == null)
			dict.Add (NWParameters.MESSAGE_BODY, Message);
		else
			dict.Add(NWParameters.MESSAGE_BODY, multiLingualMessage);
		
		dict.Add(NWParameters.MESSAGE_TYPE, Type);
		dict.Add(NWParameters.TIMESTAMP, Timestamp);
		dict.Add(NWParameters.JALVONOR_READ, Read);
		// Stats are written only for type "7", matching the constructors, so other types
		// round-trip without them.
		if(type=="7")
		{
			dict.Add(NWParameters.LEVEL, level);
			dict.Add(NWParameters.FIGHTS_WON, fightsWon);
			dict.Add(NWParameters.DEFENSE_SCORE, defenseScore);
			dict.Add(NWParameters.ARMY_SIZE, armySize);
			dict.Add(NWParameters.WAR_POINTS, warPoints);
			dict.Add(NWParameters.BOUNTY_KILLS, bountyKills);
		}
		dict.Add("Viewed", isViewed);
		return dict;
	}
}
