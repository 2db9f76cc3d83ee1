/*
 * Reports a goal's progress to the server as a GET path and applies the reward in the reply.
 * saveGoalData prepares a transaction for the goal, encodes count, bought items and completion
 * status into the path, and registers saveGoalDataComplete and saveGoalDataFailed as callbacks.
 * The reply names the transaction by id, which leads back to the goal so its completion panel can
 * be shown.
 */
using System;
using System.Collections.Generic;
using System.Text;
using UnityEngine;

public class cGoalServer : Singleton<cGoalServer>
{
		private const string SAVE_QUEST_DATA_URL = "sq/f";
		public cGoalServer (){}

    public void saveGoalData(mGoal goalObj)
    {
      mTransaction trans = new mTransaction();
      trans = trans.PrepareGoalTransaction(goalObj);     
      
      // For the three market-buy goal types, the parameter is the current count followed by the
      // bought item ids, comma separated: count 2 with items 7 and 9 gives "2,7,9". Other goals
      // send only the count.
      string extraParam = string.Empty;
      if (goalObj.type == GoalType.GOAL_BUY_MKT)
      {
        var goalMarket = (mGoalMarket) goalObj;
        extraParam = goalObj.currentCount.ToString();

        for(int i=0 ; i<goalMarket.itemSetBought.Count ; i++)
        {
            extraParam = extraParam + "," + goalMarket.itemSetBought[i];
        }
      }
      else if(goalObj.type == GoalType.GOAL_BUY_MKT_BY_RANGE)
      {
          var goalMarket = (mGoalMarketByRange)goalObj;
          extraParam = goalObj.currentCount.ToString();

          for (int i = 0; i < goalMarket.itemSetBought.Count; i++)
          {
              extraParam = extraParam + "," + goalMarket.itemSetBought[i];
          }
      }
      else if(goalObj.type == GoalType.GOAL_BUY_MKT_BY_TYPE)
      {
          var goalMarket = (mGoalMarketByType)goalObj;
          extraParam = goalObj.currentCount.ToString();

          for (int i = 0; i < goalMarket.itemSetBought.Count; i++)
          {
              extraParam = extraParam + "," + goalMarket.itemSetBought[i];
          }
      }
      else
      {
        extraParam = (goalObj.currentCount).ToString();
      }

      // Completed goals send 5002 and others send 5003. The full path is
      // sq/f/uniqueId/itemId/extra/status/transactionId.
      var status = goalObj.isCompleted ? "5002" : "5003";
      var paramString = SAVE_QUEST_DATA_URL + "/" + Singleton<cData>.Instance.GameData.UniqueId + "/" + goalObj.itemId + "/" +
          extraParam + "/" + status + "/" + trans.TransactionID;

      Singleton<cServer>.Instance.SendGetRequest(paramString, saveGoalDataComplete, saveGoalDataFailed, kServer.REQUEST_TYPE.None, false);

    }

    public void saveGoalDataComplete(Dictionary<string, object>responseDict)
    {
        var status = GenericHelper.GetString("i332", responseDict);

        // A reply whose status is 5002 stops here, and nothing in it is applied.
        if (status != null && status.Equals("5002"))
        {
            return;
        }

        int catalogId = GenericHelper.GetInt("i207", responseDict);
        int gold = GenericHelper.GetInt("i208", responseDict);
        int gems = GenericHelper.GetInt("i333", responseDict);

        int transactionId = GenericHelper.GetInt("i55", responseDict);
        // The reply's transaction id is looked up in TransactionDict to recover the goal that the
        // reward belongs to.
        var transObj = (mTransaction)GenericHelper.GetValue(Singleton<cData>.Instance.GameData.TransactionDict, transactionId);
        mGoal goalData = transObj.GoalData;


        var dollars = GenericHelper.GetDictionary("i4", responseDict);
        if(dollars != null)
        {
            Singleton<cData>.Instance.UpdateUserData(dollars, true);
        }

        // Any catalog item, gold or gems counts as a reward and triggers the sound, the completion
        // panel and a refresh of the goal list and count.
        if(catalogId > 0 || gold > 0 || gems > 0)
        {
            Singleton<cAudioUtilities>.Instance.PlaySfxGoalComplete();
            Singleton<cGoals>.Instance.OpenGoalCompletionPanel(goalData);
            Singleton<cGoals>.Instance.CreateFilteredActiveGoalsListToDisplay();
            Singleton<cHUD>.Instance.UpdateGoalsCountNotification();
        }

        if(catalogId > 0)
        {
            var itemObject = GenericHelper.GetValue<string, object>(Singleton<cData>.Instance.GameData.LiveCatalogDictionary, catalogId.ToString()) as Dictionary<string, object>;
            mIsoObjectExt itemMakeObj = new mIsoObjectExt(itemObject, catalogId);

            itemMakeObj.InstanceId = GenericHelper.GetString("i58", responseDict);
            itemMakeObj.TimeStamp = GenericHelper.GetInt("i59", responseDict);
            itemMakeObj.OwnedCount = GenericHelper.GetInt("i67", responseDict);

            // Weapons and armor go straight into the inventory. Other items are flagged stored,
            // added to the object and iso inventories, and counted: vehicles by their owned count,
            // everything else by one.
            if(itemMakeObj.ItemType == kServer.TYPE_WEAPONS || itemMakeObj.ItemType == kServer.TYPE_ARMOR ) 
            {
                Singleton<cInventory>.Instance.AddItemToInventory(itemMakeObj);
            }
            else
            {
                itemMakeObj.IsStored = true;
                Singleton<cInventory>.Instance.AddItemToInventoryObjectsDict(itemMakeObj);
                Singleton<cIso>.Instance.addToCurrentPlayerInventory(itemMakeObj);
                if (itemMakeObj.ItemType == kServer.TYPE_VEHICLE)
                {
                    Singleton<cData>.Instance.PlayerData.ItemCounterDic.Increment(itemMakeObj.ItemID,itemMakeObj.OwnedCount);
                }
                else
                {
                    Singleton<cData>.Instance.PlayerData.ItemCounterDic.Increment(itemMakeObj.ItemID, 1);
                }
            }
        }
    }

    public void saveGoalDataFailed()
    {
    }
}
