/*
 * Controls the raids screen. Open sets the open flag, makes sure a name-keyed dictionary exists
 * and shows the view. A server reply later reaches LoadFreshRaidList, which, only while the screen
 * is open, rebuilds that dictionary from raw response dictionaries and hands it to cRaidsView.
 * Close clears the flag, may pop the view and drop the list, and forwards the close to the view.
 * The button handlers pass a player name on to the battle or inventory lookup.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class cRaids : Singleton<cRaids>
{
    /// <summary>
    /// Set by Open and cleared by Close; LoadFreshRaidList ignores replies while it is false.
    /// </summary>
    public bool isOpen;

    private Dictionary<string, mRaidsListItem> raidsListDict;

    public Dictionary<string, mRaidsListItem> RaidsListDict
    {
        get { return raidsListDict; }
        set { raidsListDict = value; }
    }

    public void Open(cRaidsView.OpenTab tab = cRaidsView.OpenTab.Raids)
    {
        isOpen = true;
        if (raidsListDict == null)
        {
            raidsListDict = new Dictionary<string, mRaidsListItem>();
        }
        Singleton<cRaidsView>.Instance.Open(tab);
    }

    public void AttackBtnClicked(string playerName)
    {
        // Passes the runtime type of the raids singleton along with the player name.
        Singleton<cBattle>.Instance.PerformBattle(playerName, Singleton<cRaids>.Instance.GetType());
    }

    public void ScoutBtnClicked(string userName)
    {
        Singleton<cIso>.Instance.GetUserInventory(userName);
    }

    public void LoadFreshRaidList(List<object> raidsList)
    {
        // A list that arrives after Close is dropped: the view is gone.
        if (!isOpen)
        {
            return;
        }
        GenerateList(raidsList);
        Singleton<cRaidsView>.Instance.LoadRaidList(raidsListDict);
    }

    void GenerateList(List<object> raidsList)
    {
        // A null or empty reply returns before Clear, so the caller still reloads the view, with
        // the previous entries in place.
        if (raidsList == null || raidsList.Count == 0)
        {
            return;
        }

        raidsListDict.Clear();
        
        for (int i = 0; i < raidsList.Count; i++)
        {
            Dictionary<string, object> raidsDict = raidsList[i] as Dictionary<string, object>;

            mRaidsListItem item = new mRaidsListItem();

            if (Singleton<cTutorialNew>.Instance.IsTutorialMode()) {
	            // In tutorial mode "i31" holds a dictionary of names per language. It is stored on
	            // cTutorialNew, and the entry for the user's language becomes the item name.
	            Singleton<cTutorialNew>.Instance.opponentLocalizedNameDict = GenericHelper.GetDictionary("i31",raidsDict);
				item.Name = GenericHelper.GetStringFromDictionary(Singleton<cTutorialNew>.Instance.opponentLocalizedNameDict, Singleton<cLocale>.Instance.userLanguage);
	        } else {
			    item.Name = GenericHelper.GetStringFromDictionary(raidsDict, "i31");
	        }
			
            item.HeroId = GenericHelper.GetInt("i2005", raidsDict);
            item.HeroEvolution = GenericHelper.GetInt("i2017", raidsDict);
            item.ArmySize = GenericHelper.GetInt("i15", raidsDict);
            item.Level = GenericHelper.GetInt("i28", raidsDict);
            item.HonorPointsGain = GenericHelper.GetInt("i3283", raidsDict);
            item.HonorPointsLoss = GenericHelper.GetInt("i3284", raidsDict);

            /********** Alliance details ***************/
            item.AllianceName = GenericHelper.GetStringFromDictionary(raidsDict, "i452");
            // The sigil is read only for a non-null alliance name other than the literal "5010";
            // otherwise it is set to -1.
            if (item.AllianceName != null && !item.AllianceName.Equals("5010")) {
            	item.AllianceSigil = GenericHelper.GetInt("i3457", raidsDict);
            } else {
            	item.AllianceSigil = -1;
            }
            /********** End of Alliance details *************/

            item.WinXp = GenericHelper.GetInt("i3184", raidsDict);
            
            item.IsAttacked = false;

            // Add throws on a null name or on a name already in the dictionary, so names must be
            // unique within one reply.
            raidsListDict.Add(  item.Name, item);
        }

    }

    public void UpdateHud()
    {
        Singleton<cRaidsView>.Instance.UpdateHud();
    }

    public void CloseForBackButton()
    {
        // A full close: pops the view now, drops the list and switches to the isomap music.
        Close(false, false);
    }

    public void PopRaidsViewFromViewStack()
    {
        Singleton<cViewStack>.Instance.PopView(Singleton<cRaidsView>.Instance.rRaidsView.gameObject);
    }

    public void Close(bool preserveRaidList, bool delayClose)
    {
        isOpen = false;

        // With delayClose the view stays on the view stack, and can be popped later through
        // PopRaidsViewFromViewStack.
        if (!delayClose) { 
	        PopRaidsViewFromViewStack();
        }
        
        // Tutorial mode drops the list even when preservation is asked for. Outside tutorial, a
        // preserved list is what the next Open reuses.
        if (!preserveRaidList || Singleton<cTutorialNew>.Instance.IsTutorialMode())
        {
            raidsListDict = null;
        }

        if (!preserveRaidList)
        {
        	Singleton<cAudioUtilities>.Instance.PlayBgmIsomap();
        }
        
        Singleton<cRaidsView>.Instance.Close(!preserveRaidList);
    }
}
