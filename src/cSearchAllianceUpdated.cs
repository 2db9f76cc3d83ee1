/*
 * Runs the alliance browser: it pages through the server's alliance list, searches by name and
 * restores the default list when a search is cancelled. The last paged reply is cached in
 * defaultAllianceDict and reused by Open and CancelSearch. getDataFromServer decides whether Open
 * fetches again; it is cleared after a non-empty page loads and set again by cMyAllianceUpdated
 * after the player leaves an alliance. Server replies arrive through cSearchAllianceServerUpdated,
 * and paged and searched results both go through LoadAlliances, which sorts them and hands them to
 * the view.
 */
using System;
using System.Collections.Generic;

public class cSearchAllianceUpdated : Singleton<cSearchAllianceUpdated>
{
    private List<mAllianceInfo> alliancesList;
    /// <summary>
    /// Last paged list reply, possibly empty; searches never overwrite it, so it is what
    /// CancelSearch and a cached Open show.
    /// </summary>
    private Dictionary<string, object> defaultAllianceDict;

    private int currentPage = 0;
    private int firstPage = 0;
    public int lastPage = 0;

    public string searchString = string.Empty;
    public string previousSearchString = string.Empty;

    public bool getDataFromServer = true ;

    protected cSearchAllianceUpdated(){}

    public void Open ()
    {
        // A null cache forces a fetch even when the flag is false, and this branch is where
        // alliancesList is created, which LoadAlliances depends on.
        if(getDataFromServer || defaultAllianceDict == null)
        {
            currentPage = firstPage;
            previousSearchString = string.Empty;
            searchString = string.Empty;

            currentPage = 0;
            firstPage = 0;
            lastPage = 0;

            defaultAllianceDict = new Dictionary<string, object>();
            alliancesList = new List<mAllianceInfo>();

            Singleton<cSearchAllianceViewUpdated>.Instance.Open();
            Singleton<cSearchAllianceServerUpdated>.Instance.GetAlliancesList(currentPage);
        }
        else
        {
            previousSearchString = string.Empty;
            Singleton<cSearchAllianceViewUpdated>.Instance.Open();
            Singleton<cSearchAllianceViewUpdated>.Instance.ClearSearchInputField();
            Singleton<cSearchAllianceViewUpdated>.Instance.SetCancelSearchState(false);
            Singleton<cSearchAllianceViewUpdated>.Instance.SetNoAllianceFoundLblState(false);
            // Shows the cached page again without a request, after the search input, cancel button
            // and no-result label have been reset.
            LoadAlliances(defaultAllianceDict);
        }
    }

    public void CancelSearch()
    {
        previousSearchString = string.Empty;
        Singleton<cSearchAllianceViewUpdated>.Instance.ClearSearchInputField();
        Singleton<cSearchAllianceViewUpdated>.Instance.SetNoAllianceFoundLblState(false);
        Singleton<cSearchAllianceViewUpdated>.Instance.SetCancelSearchState(false);
        LoadAlliances(defaultAllianceDict);
    }

    public void GetAlliancesComplete(Dictionary<string,object> resDict)
    {
        Dictionary<string,object> tempDict = GenericHelper.GetDictionary("i490", resDict);
        // Cached even when empty or null, so CancelSearch will then show the no-alliance label;
        // getDataFromServer stays true in that case, so the next Open fetches again.
        defaultAllianceDict = tempDict;

        if(tempDict == null || tempDict.Count < 1)
        {
            Singleton<cSearchAllianceViewUpdated>.Instance.SetNoAllianceFoundLblState(true);
            return;
        }
        // Read only for non-empty replies; an empty page keeps the previous lastPage.
        lastPage = GenericHelper.GetInt("i492", resDict);

        LoadAlliances(tempDict);
        getDataFromServer = false;
    }

    public void LoadAlliances(Dictionary<string, object> allianceDict)
    {
        if (allianceDict == null || allianceDict.Count < 1)
        {
            Singleton<cSearchAllianceViewUpdated>.Instance.SetNoAllianceFoundLblState(true);
            return;
        }

        Singleton<cSearchAllianceViewUpdated>.Instance.SetNoAllianceFoundLblState(false);

        alliancesList.Clear();

        foreach (KeyValuePair<string,object> kvp in allianceDict)
        {
            // Each value must itself be a dictionary; any other value makes the cast throw
            // InvalidCastException.
            mAllianceInfo tempInfo = new mAllianceInfo((Dictionary<string,object>)kvp.Value);            
            alliancesList.Add(tempInfo);
        }

        // Sorts by honour points, highest first, within the loaded set, so 300, 1200 and 800
        // become 1200, 800 and 300.
        alliancesList.Sort((mAllianceInfo obj1, mAllianceInfo obj2) =>
        {
            return (-1 * (obj1.AllianceHonorPoints).CompareTo(obj2.AllianceHonorPoints));
        });

        Singleton<cSearchAllianceViewUpdated>.Instance.LoadList(alliancesList,currentPage);
        Singleton<cSearchAllianceViewUpdated>.Instance.SetPageNavigationButtonsState(currentPage, lastPage, firstPage);
    }

    public void GoToNextPage()
    {
        // currentPage changes before the request, so when the reply arrives LoadAlliances passes
        // the new page to the view.
        currentPage++;
        Singleton<cSearchAllianceServerUpdated>.Instance.GetAlliancesList(currentPage);
    }

    public void GoToPreviousPage()
    {
        currentPage--;
        Singleton<cSearchAllianceServerUpdated>.Instance.GetAlliancesList(currentPage);
    }

    public void GoToLastPage()
    {
        currentPage = lastPage;
        Singleton<cSearchAllianceServerUpdated>.Instance.GetAlliancesList(lastPage);
    }

    public void GoToFirtPage()
    {
        currentPage = firstPage;
        Singleton<cSearchAllianceServerUpdated>.Instance.GetAlliancesList(firstPage);
    }

    public void SearchAlliance()
    {
        searchString = Singleton<cSearchAllianceViewUpdated>.Instance.GetSearchInput();
        // Empty input, or the same term as the last successful search, is ignored;
        // previousSearchString is set only when a search returned results, so a search that found
        // nothing can be repeated.
        if(searchString.Length == 0 || searchString.Equals(previousSearchString))
        {
            return;
        }
        // With a minimum length of 3, for example, "ab" shows the length warning and sends no
        // request.
        if(searchString.Length < Singleton<cData>.Instance.GameData.AllianceSettings.AllianceNameMinLength)
        {
            Singleton<cSearchAllianceViewUpdated>.Instance.SetSearchKeyLengthWarningState(true);
        }
        else
        {
            Singleton<SNSLoader>.Instance.Show(false);
            Singleton<cSearchAllianceViewUpdated>.Instance.SetSearchKeyLengthWarningState(false);
            Singleton<cSearchAllianceViewUpdated>.Instance.ClearGrid();
            Singleton<cSearchAllianceViewUpdated>.Instance.SetPagingButtonsPanelState(false);
            Singleton<cSearchAllianceServerUpdated>.Instance.SearchAlliances(searchString);    
        }     
    }

    public void SearchAllianceCompleted(Dictionary<string,object> dict)
    {
        // Recording the term blocks an identical search until CancelSearch or Open clears it.
        previousSearchString = searchString;
        searchString = string.Empty;
        LoadAlliances(dict);
        // Search results form a single unpaged set, so the paging panel stays hidden even after
        // LoadAlliances has set the navigation button state.
        Singleton<cSearchAllianceViewUpdated>.Instance.SetPagingButtonsPanelState(false);
    }

    public void OpenAllianceInfo(string allianceId)
    {
        Singleton<cAllianceInfoUpdated>.Instance.Open(allianceId , cAllianceInfoUpdated.PreviousView.None);
    }

    public void EnableSearchView()
    {
        Singleton<cSearchAllianceViewUpdated>.Instance.SetSearchViewState(true);
    }

    public void DisableSearchView()
    {
        Singleton<cSearchAllianceViewUpdated>.Instance.SetSearchViewState(false);
    }
}
