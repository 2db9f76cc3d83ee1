/*
 * Keeps the client-side lists of packages received from the server in four dictionaries (supplies,
 * ordinary gifts, VIP gifts and come-back gifts), each keyed by package id and holding mGiftSupply
 * values, and drives the gift view and the gift icon on cIso from them. Received batches are
 * merged in by the ProcessReceived methods, expired entries are pruned by CheckGiftSupplyExpiry,
 * and DisplayGifts turns the dictionaries into cards. Sending and opening go out through
 * cGiftsServer, whose success callbacks come back into SendGiftComplete, SendSupplyComplete and
 * OpenPackageComplete here to update player data, dialogs and the dictionaries. Leaving,
 * disbanding or being kicked from an alliance drops every stored supply.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;

/**
 * Handles all the Gift related activites like Receiving , Sending, Deleting, Opening etc
 **/
public class cGifts : Singleton<cGifts>
{
    // For polling purpose
    private int latestSupplyTimeStamp;
    /// <summary>
    /// Highest Timestamp seen among supplies merged by ProcessReceivedSupplies; it only grows
    /// through Math.Max there, though the public setter lets other code overwrite it.
    /// </summary>
    public int LatestSupplyTimeStamp { get { return latestSupplyTimeStamp; } set { latestSupplyTimeStamp = value; }}

    /// <summary>
    /// Highest Timestamp among ordinary and come-back gifts merged here; VIP gifts never move it.
    /// </summary>
    private int latestGiftTimeStamp;
    public int LatestGiftTimeStamp { get { return latestGiftTimeStamp; } set { latestGiftTimeStamp = value; }}

    /// <summary>
    /// Mirrors giftDictionary.Count after each gift merge or opened gift;
    /// GetGiftWindowSizeToRetrieve subtracts it from the display window.
    /// </summary>
    private int localGiftCount;
    public int LocalGiftCount { get { return localGiftCount; } set { localGiftCount = value; }}

    /// <summary>
    /// The four package stores map a package id to an mGiftSupply boxed as object, and readers in
    /// this class cast each value back with as mGiftSupply.
    /// </summary>
    protected Dictionary<string, object> giftDictionary = new Dictionary<string, object>();
    protected Dictionary<string, object> supplyDictionary = new Dictionary<string, object>();
    protected Dictionary<string, object> vipGiftDictionary = new Dictionary<string, object>();
    protected Dictionary<string, object> comeBackGiftDictionary = new Dictionary<string, object>();

    /// <summary>
    /// Protected so the class cannot be created with new from outside its hierarchy; the instance
    /// is reached through Singleton&lt;cGifts&gt;.Instance.
    /// </summary>
    protected cGifts () {} 

    /// <summary>
    /// Subscribes one handler to three alliance events; OnDisable removes exactly these three so a
    /// disabled instance stops reacting.
    /// </summary>
    private void OnEnable()
    {
        Singleton<cMyAllianceUpdated>.Instance.OnAllianceLeave.AddListener (OnAllianceLeftDisbandedKicked);
        Singleton<cInbox>.Instance.OnPlayerKicked.AddListener (OnAllianceLeftDisbandedKicked);
        Singleton<cManageAllianceUpdated>.Instance.OnDisbandAlliance.AddListener (OnAllianceLeftDisbandedKicked);
    }

    private void OnDisable()
    {
        Singleton<cMyAllianceUpdated>.Instance.OnAllianceLeave.RemoveListener (OnAllianceLeftDisbandedKicked);
        Singleton<cInbox>.Instance.OnPlayerKicked.RemoveListener (OnAllianceLeftDisbandedKicked);
        Singleton<cManageAllianceUpdated>.Instance.OnDisbandAlliance.RemoveListener (OnAllianceLeftDisbandedKicked);
    }

    /// <summary>
    /// Only supplyDictionary is cleared here, yet the icon is hidden even if gifts remain; the view
    /// is rebuilt only when it is open, because RemoveAllSupplies and UpdateGiftView both work on
    /// the open view.
    /// </summary>
    private void OnAllianceLeftDisbandedKicked()
    {
        supplyDictionary.Clear ();
        Singleton<cIso>.Instance.HideGiftIcon ();
        if (Singleton<cGiftsView>.Instance.isOpen)
        {
            Singleton<cGiftsView>.Instance.RemoveAllSupplies();
            UpdateGiftView();
        }
    }

    /// <summary>
    /// isUIOpen is raised here and lowered in CloseGiftShop, so the two calls are meant to be
    /// paired.
    /// </summary>
    public void OpenGiftShop()
    {
        Singleton<cGiftsView>.Instance.Open ();
        Singleton<cIso>.Instance.isUIOpen = true;
    }

    /// <summary>
    /// The view is popped from cViewStack before it closes, and GenericHelper.FreeMemory runs once
    /// the UI is down.
    /// </summary>
    public void CloseGiftShop()
    {
        Singleton<cViewStack>.Instance.PopView (Singleton<cGiftsView>.Instance.giftView);
        Singleton<cIso>.Instance.isUIOpen = false;
        Singleton<cGiftsView>.Instance.Close();
        GenericHelper.FreeMemory();
    }
    
    //this method gets window size of gift shop to be retrieved from server
    public int GetGiftWindowSizeToRetrieve()
    {
        // Example: a MaxGiftDisplayWindow of 20 with 12 gifts held gives 8; the result is negative
        // when localGiftCount exceeds the window.
        return Singleton<cData>.Instance.GameData.MaxGiftDisplayWindow - localGiftCount;
    }

    /// <summary>
    /// Two passes, supplies then gifts: ids whose Expiry compares lower than the current GameTimer
    /// rendered as a string are collected first and removed afterwards, because removing from a
    /// Dictionary inside its own foreach throws InvalidOperationException.
    /// </summary>
    public void CheckGiftSupplyExpiry()
    {
        bool isRemoveSupply = false;
        ArrayList removeIdsList = new ArrayList();
        mGiftSupply supplyObj;

        if (supplyDictionary.Count > 0)
        {
            foreach (KeyValuePair<string, object> supplyPair in supplyDictionary)
            {
                supplyObj = supplyPair.Value as mGiftSupply;
                if (supplyObj.Type == ((int)kServer.GIFT_TYPE.VIP_GIFT).ToString ())
                    break;
                if (supplyObj.Expiry.CompareTo(Singleton<cData>.Instance.GameData.GameTimer.ToString ()) == -1)
                    removeIdsList.Add(supplyObj.GiftSupplyId);
            }
        }

        // Each removed id is also taken off the view while it is open, so cards and dictionary
        // stay in step.
        foreach (string removeId in removeIdsList)
        {
            supplyDictionary.Remove(removeId);
            isRemoveSupply = true;
            if (Singleton<cGiftsView>.Instance.isOpen)
            {
                    Singleton<cGiftsView>.Instance.RemoveGiftFromDisplay(removeId);
            }
        }

        // The list is reused for the gift pass, so it has to be emptied here or the supply ids
        // would be processed a second time.
        removeIdsList.Clear();

        if (giftDictionary.Count > 0)
        {
            foreach (KeyValuePair<string, object> giftPair in giftDictionary)
            {
                supplyObj = giftPair.Value as mGiftSupply;
                if (supplyObj.Expiry.CompareTo(Singleton<cData>.Instance.GameData.GameTimer.ToString()) == -1)
                    removeIdsList.Add(supplyObj.GiftSupplyId);
            }
        }

        foreach (string removeId in removeIdsList)
        {
            giftDictionary.Remove(removeId);
            isRemoveSupply = true;
            if (Singleton<cGiftsView>.Instance.isOpen)
            {
                    Singleton<cGiftsView>.Instance.RemoveGiftFromDisplay(removeId);
            }
        }

        // The icon check only runs when something expired; RemoveGiftIconOnIso then decides
        // whether any packages are left.
        if (isRemoveSupply)
            RemoveGiftIconOnIso();
    }

    /**
     * Add new supplied to supplyDictionary
     **/
    public void ProcessReceivedSupplies(Dictionary<string, object> receivedSupplyList)
    {
        if (receivedSupplyList.Count > 0)
        {
            foreach (KeyValuePair<string, object> keyValue in receivedSupplyList)
            {
                // Ids already held are skipped, so a poll that returns packages already merged
                // adds nothing and keeps the existing objects.
                if (!supplyDictionary.ContainsKey(keyValue.Key))
                {
                    mGiftSupply supplyObj = new mGiftSupply(keyValue.Value as Dictionary<string, object>);
                    supplyDictionary.Add(keyValue.Key, supplyObj);
                    // Example: with 1000 stored, a new supply whose Timestamp is "1050" raises it
                    // to 1050, while one at "900" leaves 1000.
                    latestSupplyTimeStamp = Math.Max(latestSupplyTimeStamp, GenericHelper.IntValue(supplyObj.Timestamp));
                }
            }
        }

        // The icon is shown whenever any supply is held, not only when this batch added one, so an
        // empty batch with stored supplies still shows it.
        if (supplyDictionary.Count > 0)
        {
            Singleton<cIso>.Instance.ShowGiftIcon();
        }
    }

    /**
     * Add new gifts to giftDictionary
     **/
    public void ProcessReceivedGifts(Dictionary<string, object> receivedGiftList)
    {
        if (receivedGiftList.Count > 0)
        {
            foreach (KeyValuePair<string, object> keyValue in receivedGiftList)
            {
                if (!giftDictionary.ContainsKey(keyValue.Key))
                {
                    mGiftSupply giftObj = new mGiftSupply(keyValue.Value as Dictionary<string, object>);
                    giftDictionary.Add(keyValue.Key, giftObj);
                    latestGiftTimeStamp = Math.Max(latestGiftTimeStamp, GenericHelper.IntValue(giftObj.Timestamp));
                }
            }
        }

        // Taken from the full dictionary count rather than the batch size, so repeated ids leave
        // it unchanged.
        this.localGiftCount = giftDictionary.Count;

        if (this.localGiftCount > 0)
        {
            Singleton<cIso>.Instance.ShowGiftIcon();
        }
    }

    /**To Process vip gifts received**/
    public void ProcessReceivedVipGifts(Dictionary<string, object> receivedVipGiftList)
    {

        // Unlike the supply and gift merges, this merge and the come-back merge accept a null list
        // and simply skip it.
        if (receivedVipGiftList != null && receivedVipGiftList.Count > 0)
        {
            foreach (KeyValuePair<string, object> keyValue in receivedVipGiftList)
            {
                if (!vipGiftDictionary.ContainsKey(keyValue.Key))
                {
                    mGiftSupply giftObj = new mGiftSupply(keyValue.Value as Dictionary<string, object>);
                    vipGiftDictionary.Add(keyValue.Key, giftObj);
                }
            }
        }

        if (vipGiftDictionary.Count > 0)
        {
            Singleton<cIso>.Instance.ShowGiftIcon();
        }

    }

    public void ProcessReceivedComeBackGifts(Dictionary<string, object> receivedComeBackGiftList)
    {
        if (receivedComeBackGiftList != null && receivedComeBackGiftList.Count > 0)
        {
            foreach (KeyValuePair<string, object> keyValue in receivedComeBackGiftList)
            {
                if (!comeBackGiftDictionary.ContainsKey(keyValue.Key))
                {
                    mGiftSupply giftObj = new mGiftSupply(keyValue.Value as Dictionary<string, object>);
                    comeBackGiftDictionary.Add(keyValue.Key, giftObj);
                    // Come-back gifts advance latestGiftTimeStamp together with ordinary gifts but
                    // do not change localGiftCount.
                    latestGiftTimeStamp = Math.Max(latestGiftTimeStamp, GenericHelper.IntValue(giftObj.Timestamp));
                }
            }
        }

        if (comeBackGiftDictionary.Count > 0)
        {
            Singleton<cIso>.Instance.ShowGiftIcon();
        }

    }

    public void SendBackGift(mGiftSupply gift)
    {
        // The reply goes back to the original sender; the loader is shown and the opened-gift view
        // torn down before the request starts.
        string receiverName = gift.SenderName;
        int typeOfGift = GenericHelper.IntValue(gift.Type);
        Singleton<SNSLoader>.Instance.Show(false);
        CloseGiftOpened();
        // Only the SUPPLY type replies with a supply; every other type, VIP and come-back
        // included, replies with an ordinary gift.
        if (typeOfGift == (int)kServer.GIFT_TYPE.SUPPLY) // Supply type
            SendSupply(receiverName);
        else
            SendGift(receiverName);

    }

    public void SendGift(string username)
    {
        Singleton<cGiftsServer>.Instance.SendGift(username);
    }

    /// <summary>
    /// Reached only after cGiftsServer saw the success status. Three limit fields are checked in
    /// order, i546, i3400 then i558; the first one equal to "5002" shows its own limit dialog and
    /// returns, so player data, the success message, the sound and goals are all skipped.
    /// </summary>
    public void SendGiftComplete(Dictionary<string, object> responseDict)
    {
        string successKey = GenericHelper.GetString("i546",responseDict);
        if (successKey == "5002")
        {
            Singleton<cCommonDialog>.Instance.Show ("KEY_GIFT_LIMIT_REACHED", "KEY_CHAT_GIFT_LIMIT_REACHED", cCommonDialog.dialogButtonType.Ok, null);
            return;
        }
        
        string diceSuccessKey = GenericHelper.GetString("i3400", responseDict);
        if (diceSuccessKey == "5002")
        {
            Singleton<cCommonDialog>.Instance.Show ("KEY_GIFT_LIMIT_REACHED", "KEY_GIFT_LIMIT_CURRENT_PERSON_REACHED", cCommonDialog.dialogButtonType.Ok, null);
            return;
        }
        
        string giftSuccessKey = GenericHelper.GetString("i558",responseDict);
        if (giftSuccessKey == "5002")
        {
            Singleton<cCommonDialog>.Instance.Show ("KEY_GIFT_LIMIT_REACHED", "KEY_GIFT_NO_MORE_TO_CURRENT_TODAY", cCommonDialog.dialogButtonType.Ok, null);
            return;
        }

       // Fresh user data under i4 is applied only when the response carries a dictionary there.
       Dictionary<string, object> userDataDict;
       userDataDict =  GenericHelper.GetValue(responseDict, "i4") as Dictionary<string, object>;
        if (userDataDict != null)
        {
            Singleton<cData>.Instance.UpdateUserData(userDataDict, true);
        }

        Dictionary <string, string> messageDict = new Dictionary<string, string> ();
        // The value under i31 fills the FMT_NAME placeholder of the success text.
        string artifactName = GenericHelper.GetString ("i31", responseDict);
        messageDict.Add ("FMT_NAME", artifactName);
       
        Singleton<cCommonDialog>.Instance.ShowText (Singleton<cLocale>.Instance.GetString ("KEY_SUCCESS"), 
            Singleton<cLocale>.Instance.GetStringWithFormat ("KEY_GIFT_SUCCESSFULLY_SENT", messageDict), cCommonDialog.dialogButtonType.Ok, null);

        Singleton<cAudioUtilities>.Instance.PlaySfxGiftSent();

        CheckGoals(responseDict);
    }


    /** CheckGoals
     * This has to be called when we sucessfully send a gift to check are goals
     * */
    void CheckGoals (Dictionary<string, object> dictionary)
    {
        // With the gift view open, only the send-back goal is updated; otherwise a combined count
        // is built from the goal block under i711, and nothing is reported when that block is
        // missing or empty.
        if (Singleton<cGiftsView>.Instance.isOpen)
        {
            Singleton<cGoalsUpdate>.Instance.Update_GOAL_GIFTS_SENDBACK ();
        }
        else
        {
            Dictionary<string, object> goalsDictionary = GenericHelper.GetDictionary ("i711", dictionary);
            if (goalsDictionary != null && goalsDictionary.Count > 0)
            {
                int giftGoalsAchieved = GenericHelper.GetInt ("i551", goalsDictionary);
                // Negative values from the response are clamped to zero.
                giftGoalsAchieved = (giftGoalsAchieved > 0) ? giftGoalsAchieved : 0;
                // Example: i551 = 2, MaxGiftOpenAllowed 5, MaxGiftSendAllowed 10 and SendGiftCount
                // 3 give a start of 10 and 7 sends left, so 3 is added for 13; with SendGiftCount
                // 10 nothing is added and 10 is reported.
                int totalGoals = giftGoalsAchieved * Singleton<cData>.Instance.GameData.MaxGiftOpenAllowed;
                int availableGoals = Singleton<cData>.Instance.GameData.MaxGiftSendAllowed - Singleton<cData>.Instance.PlayerData.SendGiftCount;
                if (availableGoals > 0)
                {
                    totalGoals += Singleton<cData>.Instance.PlayerData.SendGiftCount;
                }
                Singleton<cGoalsUpdate>.Instance.Update_GOAL_GIFTS (totalGoals);
            }
        }
    }

    public void SendSupply(string username)
    {
        Singleton<cGiftsServer>.Instance.SendSupply(username);
    }

    /// <summary>
    /// Follows the same pattern as SendGiftComplete, but for supplies: two alliance checks come
    /// first, then the supply-limit field i544 and the duplicate field i545, each ending in a
    /// dialog with no further work; no goals are updated on success.
    /// </summary>
    public void SendSupplyComplete(Dictionary<string, object> responseDict)
    {
        if (Singleton<cAllianceUtills>.Instance.IsTrue("i525", responseDict))
        {
            // The flag is cleared before the dialog whose button handler is
            // AllianceDisbandedOrPlayerKicked.
            Singleton<cAllianceManager>.Instance.showdisbandOrkickNotification = false;
            Singleton<cCommonDialog>.Instance.Show("KEY_SORRY", "KEY_YOU_NOT_MEMBER_ANY_ALLIANCE", cCommonDialog.dialogButtonType.Ok, Singleton<cAllianceUtills>.Instance.AllianceDisbandedOrPlayerKicked);
            return;
        }

        if (Singleton<cAllianceUtills>.Instance.IsTrue("i499", responseDict))
        {
            Singleton<cCommonDialog>.Instance.Show("KEY_SORRY", "KEY_MEMBER_NOT_IN_ALLIANCE", cCommonDialog.dialogButtonType.Ok, null);
            return;
        }

        string successKey = GenericHelper.GetString("i544",responseDict);
        if (successKey == "5002")
        {
            // The limit shown is recomputed locally from alliance rank and honour points, the same
            // formula OpenGift uses to allow supply opens.
            int suppliesOpenerAllowed = Singleton<cData>.Instance.GameData.AllianceSettings.getOpenSupplyCount (Singleton<cData>.Instance.PlayerData.AllianceInfo.AllianceRank, Singleton<cData>.Instance.PlayerData.HonourPts);

            Dictionary <string, string> supplyDict = new Dictionary<string, string>();
            supplyDict.Add ("FMT_SUPPLIES", suppliesOpenerAllowed.ToString());

            Singleton<cCommonDialog>.Instance.ShowText (Singleton<cLocale>.Instance.GetString ("KEY_ERROR"), 
                Singleton<cLocale>.Instance.GetStringWithFormat ("KEY_SUPPLY_LIMIT_REACHED_INFO", supplyDict), cCommonDialog.dialogButtonType.Ok, null);
            
            return;

        }

        string duplicateKey = GenericHelper.GetString("i545", responseDict);
        if (duplicateKey == "5002")
        {
            Singleton<cCommonDialog>.Instance.Show("KEY_ERROR", "KEY_DUPLICATE_SUPPLY", cCommonDialog.dialogButtonType.Ok, null);
            return;
        }
        Dictionary<string, object> userDataDict;

        userDataDict = GenericHelper.GetValue(responseDict, "i4") as Dictionary<string, object>;
        if (userDataDict != null)
        {
            Singleton<cData>.Instance.UpdateUserData(userDataDict, true);
        }

        Dictionary <string, string> messageDict = new Dictionary<string, string> ();
        string artifactName = GenericHelper.GetString ("i31", responseDict);
        messageDict.Add ("FMT_NAME", artifactName);

        Singleton<cCommonDialog>.Instance.ShowText (Singleton<cLocale>.Instance.GetString ("KEY_SUCCESS"), 
            Singleton<cLocale>.Instance.GetStringWithFormat ("KEY_SUPPLY_SUCCESSFULLY_SENT", messageDict), cCommonDialog.dialogButtonType.Ok, null);

        Singleton<cAudioUtilities>.Instance.PlaySfxGiftSent();
    }

    public void OpenPackage(string supplyId)
    {
        Singleton<cGiftsServer>.Instance.OpenPackage(supplyId);
    }

    /// <summary>
    /// The opening sound plays before the id is checked, so it also plays when GetString yields
    /// null for i562 and nothing else happens.
    /// </summary>
    public void OpenPackageComplete(Dictionary<string, object> responseDict)
    {
        Singleton<cAudioUtilities>.Instance.PlaySfxOpenGift();
        string giftSupplyId = GenericHelper.GetString ("i562", responseDict);
        if (giftSupplyId != null)
        {
            mGiftSupply giftSupplyObj = new mGiftSupply ();
            // Looks the id up in the gift, supply, VIP and come-back dictionaries in that order
            // and removes it from the first match; only the gift branch refreshes localGiftCount.
            // With no match, the empty mGiftSupply created above is what the open dialog receives.
            if (giftDictionary.ContainsKey(giftSupplyId))
            {
                giftSupplyObj = GenericHelper.GetValue(giftDictionary, giftSupplyId) as mGiftSupply;
                giftDictionary.Remove(giftSupplyId);
                localGiftCount = giftDictionary.Count;
            }
            else if (supplyDictionary.ContainsKey(giftSupplyId))
            {
                giftSupplyObj = GenericHelper.GetValue(supplyDictionary, giftSupplyId) as mGiftSupply;
                supplyDictionary.Remove(giftSupplyId);
            }
            else if (vipGiftDictionary.ContainsKey(giftSupplyId)) // VIP gift type
                {
                giftSupplyObj = GenericHelper.GetValue(vipGiftDictionary, giftSupplyId) as mGiftSupply;
                vipGiftDictionary.Remove(giftSupplyId);
            }
            else if (comeBackGiftDictionary.ContainsKey(giftSupplyId))
            {
                giftSupplyObj = GenericHelper.GetValue(comeBackGiftDictionary, giftSupplyId) as mGiftSupply;
                comeBackGiftDictionary.Remove(giftSupplyId);
            }

            // The icon check runs after the removal, so opening the last package hides it.
            RemoveGiftIconOnIso();

            Singleton<cGiftsView>.Instance.RemoveGiftFromDisplay(giftSupplyId);

            Singleton<cGiftsView>.Instance.ShowOpenGiftDialog(giftSupplyObj, responseDict);
            Singleton<cGiftsView>.Instance.UpdateGiftSupplyOpened();

        }
    }

    /// <summary>
    /// Refreshes the opened-package counter first, then asks the view for cards for every stored
    /// package.
    /// </summary>
    public void UpdateGiftView()
    {
        Singleton<cGiftsView>.Instance.UpdateGiftSupplyOpened();
        DisplayGifts();
    }

    public void DisplayGifts()
    {
        // Cards are requested in the order VIP gifts, supplies, gifts, come-back gifts.
        CreateGiftCard (vipGiftDictionary, true); 
        CreateGiftCard(supplyDictionary);
        CreateGiftCard(giftDictionary);
        CreateGiftCard(comeBackGiftDictionary);

        // Two cards or fewer are centred and more are left-aligned: one VIP gift plus one supply
        // is centred, and a third package switches the layout to left.
        if (vipGiftDictionary.Count + supplyDictionary.Count + giftDictionary.Count + comeBackGiftDictionary.Count <= 2)
        {
            Singleton<cGiftsView>.Instance.GiftRef.giftScroll.contentPivot = UIWidget.Pivot.Center;
            Singleton<cGiftsView>.Instance.GiftRef.giftGrid.pivot = UIWidget.Pivot.Center;
        }
        else
        {
            Singleton<cGiftsView>.Instance.GiftRef.giftScroll.contentPivot = UIWidget.Pivot.Left;
            Singleton<cGiftsView>.Instance.GiftRef.giftGrid.pivot = UIWidget.Pivot.Left;
        }

        // Called after the pivot change so the scroll view starts from its reset position under
        // the new layout.
        Singleton<cGiftsView>.Instance.GiftRef.giftScroll.ResetPosition();
    }

    private void CreateGiftCard(Dictionary<string, object> giftDict, bool vipGifts = false)
    {
        if (giftDict == null || giftDict.Count == 0)
            return;

        // VIP gifts are ordered by SortOnVipTier and every other dictionary by
        // SortOnQualityExpiry; null or empty dictionaries return before any sorting.
        List<mGiftSupply> giftAndSupplyList = ( vipGifts ? GenericHelper.SortOnVipTier(giftDict) : GenericHelper.SortOnQualityExpiry(giftDict));

        foreach (mGiftSupply giftSupply in giftAndSupplyList)
        {
            Singleton<cGiftsView>.Instance.CreateGiftCard(giftSupply);
        }
    }

    /// <summary>
    /// Checks locally before any request: the id must be in the dictionary that matches its Type,
    /// and gifts and supplies must still have opens left. Any other combination, such as an id
    /// already pruned by CheckGiftSupplyExpiry, shows the expired dialog. The loader is shown up
    /// front and hidden on every branch that sends no request.
    /// </summary>
    public void OpenGift(mGiftSupply giftSupply)
    {
        string giftSupplyId = giftSupply.GiftSupplyId;
        int giftSupplyType = GenericHelper.IntValue (giftSupply.Type);

        if (giftSupplyId != null)
        {
            Singleton<SNSLoader>.Instance.Show(false);

            if (giftDictionary.ContainsKey(giftSupplyId) && giftSupplyType == (int)kServer.GIFT_TYPE.GIFT)
            {
                // Example: MaxGiftOpenAllowed 5 with OpenGiftCount 5 gives 0, so the limit dialog
                // shows; an OpenGiftCount of 3 leaves 2 and the request is sent.
                int availableOpens = Singleton<cData>.Instance.GameData.MaxGiftOpenAllowed - Singleton<cData>.Instance.PlayerData.OpenGiftCount;
                if (availableOpens <= 0)
                    availableOpens = 0;
                if (availableOpens > 0)
                {
                    OpenPackage(giftSupplyId);
                }
                else
                {
                    //GIFT LIMIT REACHED
                    Singleton<SNSLoader>.Instance.Hide();
                    Singleton<cCommonDialog>.Instance.Show("KEY_GIFT_LIMIT_REACHED", "KEY_GIFT_OPEN_LIMIT_REACHED", cCommonDialog.dialogButtonType.Ok, null);
                }

            }
            else if (supplyDictionary.ContainsKey(giftSupplyId) && giftSupplyType == (int)kServer.GIFT_TYPE.SUPPLY)
            {
                // Supply opens are capped by the alliance-rank and honour-points formula instead
                // of a fixed game value.
                int suppliesOpenerAllowed = Singleton<cData>.Instance.GameData.AllianceSettings.getOpenSupplyCount (Singleton<cData>.Instance.PlayerData.AllianceInfo.AllianceRank, Singleton<cData>.Instance.PlayerData.HonourPts);
                int availableOpens = suppliesOpenerAllowed - Singleton<cData>.Instance.PlayerData.SuppliesOpenedCount;
                if (availableOpens <= 0)
                    availableOpens = 0;
                if (availableOpens > 0)
                {
                    OpenPackage(giftSupplyId);
                }
                else
                {
                    //SUPPLY LIMIT REACHED
                    Singleton<SNSLoader>.Instance.Hide();
                    Singleton<cCommonDialog>.Instance.Show("KEY_SUPPLY_LIMIT_REACHED_HEADER", "KEY_GIFT_OPEN_LIMIT_REACHED", cCommonDialog.dialogButtonType.Ok, null);
                }
            }
            else if (vipGiftDictionary.ContainsKey(giftSupplyId) && giftSupplyType == (int)kServer.GIFT_TYPE.VIP_GIFT) // VIP gift type
                {
                // VIP and come-back packages have no local limit check before the request.
                OpenPackage(giftSupplyId);
            }
            else if (comeBackGiftDictionary.ContainsKey(giftSupplyId) && giftSupplyType == (int)kServer.GIFT_TYPE.COMEBACK_GIFT)
            {
                    OpenPackage(giftSupplyId);
            }
            else
            {
                Singleton<SNSLoader>.Instance.Hide();
                Singleton<cCommonDialog>.Instance.Show("KEY_EXPIRED", "KEY_PACKAGE_EXPIRED", cCommonDialog.dialogButtonType.Ok, null);
            }
        }
    }

    /// <summary>
    /// Pops the view, destroys its object and clears the reference; GiftRef.giftOpenedView must be
    /// set beforehand, because its gameObject is dereferenced.
    /// </summary>
    public void CloseGiftOpened()
    {
        Singleton<cViewStack>.Instance.PopView(Singleton<cGiftsView>.Instance.giftOpenedView);
        GameObject.Destroy(Singleton<cGiftsView>.Instance.GiftRef.giftOpenedView.gameObject);
        Singleton<cGiftsView>.Instance.GiftRef.giftOpenedView = null;
    }

    /// <summary>
    /// Hides the icon only when supplies, ordinary gifts and VIP gifts are all absent or empty; in
    /// every other case it leaves the icon as it is and never shows it.
    /// </summary>
    public void RemoveGiftIconOnIso()
    {
        bool isSupplyNull = (supplyDictionary == null);
        bool isGiftDictionaryNull = (giftDictionary == null);
        bool isVipDictionaryNull = ( vipGiftDictionary == null || vipGiftDictionary.Count == 0);
        bool isSupplyCountZero = (supplyDictionary.Count == 0);
        bool isGiftCountZero = (giftDictionary.Count == 0);

       
        if (isSupplyNull || isSupplyCountZero)
        {
            if ((isGiftDictionaryNull || isGiftCountZero) && isVipDictionaryNull)
            {
                Singleton<cIso>.Instance.HideGiftIcon();
                return;
                    }
        }
        
    }
}
