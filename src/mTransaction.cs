/*
 * Records one pending game action, such as moving a placed object, a goal, a crate or a read
 * message, for later lookup by id. Each factory method builds a fresh instance, not the one it is
 * called on, and fills only the fields for its kind. It then registers the new instance in
 * cData.Instance.GameData.TransactionDict under the next value of GameData.TransactionId. The
 * returned object's TransactionID equals that dictionary key.
 */
using System.Collections.Generic;
using UnityEngine;

public class mTransaction 
{
	private int transactionID;
	
	private int countNumber;
	
	private int regionID;
	// for IsoObject
	private mIsoObjectExt isoObject;
	private string stackInfo;
	private string flipInfo;
	private Vector3 location;
	
	// for RealEstate
	private List<mIsoObjectExt> farmPlots;
	
	// for Crate
	private mCrate crateData;
	// for Goal
	private mGoal goalData;
	//for message read
	private string messageId;
	
	// Keys of a hero entry and of the champion block in a reply.
	public const string kC_ITEM_BASE_ID = "i57";
	public const string kC_LEADER = "i2005";
	
	public mTransaction() 
	{
	}
	
	public int TransactionID 
	{
		get { return transactionID;}
		set { transactionID = value;}
	}
	
	public int RegionID 
	{
		get { return regionID;}
		set { regionID = value;}
	}
	
	public Vector3 Location 
	{
		get { return location;}
		set { location = value;}
	}
	
	public mCrate CrateData 
	{
		get { return crateData;}
		set { crateData = value;}
	}
	
	public mGoal GoalData 
	{
		get { return goalData;}
		set { goalData = value;}
	}
	
	public int CountNumber 
	{
		get { return countNumber;}
		set { countNumber = value;}
	}
	
	public mIsoObjectExt IsoObject 
	{
		get { return isoObject;}
		set { isoObject = value;}
	}
	
	public string StackInfo 
	{
		get { return stackInfo;}
		set { stackInfo = value;}
	}
	
	public string FlipInfo 
	{
		get { return flipInfo;}
		set { flipInfo = value;}
	}
	
	public List<mIsoObjectExt> FarmPlots 
	{
		get { return farmPlots;}
		set { farmPlots = value;}
	}
	public string MessageId
	{
		get{ return messageId;}
		set{ messageId = value;}
	}
	
	// init method for character or building move
	public mTransaction Init(mIsoObjectExt isoObject, int count = 1)
	{
		// The caller's own instance is left unchanged; all data goes into this new object.
		mTransaction transaction = new mTransaction();
		transaction.IsoObject = isoObject;
		
		// Store location and flipinfo for undo 
		Dictionary <string, object> isoObjectInfo = cIso.Instance.GetObjectDisplayInfo(transaction.IsoObject);
		
		if (isoObjectInfo != null) 
		{
			// Coordinates come from the display info keys x, y and z, and FlipInfo becomes 1 when
			// flipped is true, otherwise 0.
			transaction.Location = new Vector3(GenericHelper.IntValue(isoObjectInfo.GetValue("x")), GenericHelper.IntValue(isoObjectInfo.GetValue("y")), GenericHelper.IntValue(isoObjectInfo.GetValue("z")));
			transaction.RegionID = GenericHelper.IntValue(isoObjectInfo.GetValue("regionId"));
			transaction.FlipInfo = (GenericHelper.GetBool("flipped", isoObjectInfo) ? 1 : 0).ToString();
		} 
		else 
		{
			// Without display info the move falls back to the origin and the current region, and
			// FlipInfo takes the text false.
			transaction.Location = Vector3.zero;
			transaction.RegionID = cData.Instance.GameData.CurrentRegion;
			transaction.FlipInfo = "false";
		}
		
		if(isoObject.IsGroundTile)
		{
			// Ground tiles also carry their z in FlipInfo; a flipped tile at z 3 gives 1.3.
			transaction.FlipInfo = transaction.FlipInfo+"."+transaction.Location.z;
		}
        
        if(isoObject.ItemType == 39 || isoObject.ItemType == 11 || isoObject.ItemType == 12 ) 
		{
			// For these three item types x and y become -1 while z is kept.
			transaction.Location = new Vector3(-1,-1,transaction.Location.z);
		}
		
		transaction.CountNumber = count;
		
		// StackInfo is a string code, 5002 for stackable objects and 5003 otherwise.
		if (GenericHelper.IsStackableobject(isoObject)) 
		{
			transaction.StackInfo = "5002";
		} 
		else 
		{
			transaction.StackInfo = "5003";
		}
		
		// register current transaction to transaction list
		cData.Instance.GameData.TransactionDict.Add(++cData.Instance.GameData.TransactionId, transaction);
		// The counter is raised before Add, so if TransactionId was 7 the entry goes under key 8
		// and TransactionID is 8, keeping the two in step.
		transaction.TransactionID = cData.Instance.GameData.TransactionId;	
				
		return transaction;
	}
	/// <summary>
	/// Prepares the goal transaction.
	/// </summary>
	/// <returns>The goal transaction.</returns>
	/// <param name="goal">Goal.</param>
	public mTransaction PrepareGoalTransaction(mGoal goal)
	{
		mTransaction transaction = new mTransaction();
		transaction.GoalData = goal;				
		// register current transaction to transaction list
		cData.Instance.GameData.TransactionDict.Add(++cData.Instance.GameData.TransactionId, transaction);
		// Goal, crate and message transactions skip all location fields, leaving them at their
		// defaults.
		transaction.TransactionID = cData.Instance.GameData.TransactionId;				
		return transaction;
	}
	public mTransaction PrepareCrateTransaction(mCrate crate)
	{
		mTransaction transaction = new mTransaction();
		// Writing the field directly has the same effect as setting CrateData.
		transaction.crateData = crate;				
		// register current transaction to transaction list
		cData.Instance.GameData.TransactionDict.Add(++cData.Instance.GameData.TransactionId, transaction);
		transaction.TransactionID = cData.Instance.GameData.TransactionId;				
		return transaction;
	}
	public mTransaction PrepareMessageTransaction(string messageId)
	{
		mTransaction transaction= new mTransaction();
		transaction.messageId = messageId;
		// register current transaction to transaction list
		cData.Instance.GameData.TransactionDict.Add(++cData.Instance.GameData.TransactionId, transaction);
		transaction.TransactionID = cData.Instance.GameData.TransactionId;				
		return transaction;
	}
}
