using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// View of the alliance list used by the join and scan tabs: one cell per alliance, the search
/// field and the first, previous, next and last page buttons.
/// </summary>
public class cSearchAllianceViewUpdated : Singleton<cSearchAllianceViewUpdated>
{
    rSearchAllianceUpdated refs;

    protected cSearchAllianceViewUpdated() { }

    /// <summary>
    /// refs is fetched on every Open, so the other methods rely on Open having run.
    /// </summary>
    public void Open()
    {
        refs = Singleton<cAllianceManager>.Instance.refs.joinAllianceGrpRef;
        NGUITools.SetActive(refs.gameObject, true);
        Init();
    }

    void Init()
    {
        Singleton<cLocale>.Instance.SetLabelString("KEY_SEARCH_ALLIANCES", refs.titleMainLbl);
        Singleton<cLocale>.Instance.SetLabelString("KEY_SEARCH_ALLIANCE_TITLE2", refs.titleSubLbl);
        Singleton<cLocale>.Instance.SetLabelString("KEY_RANK", refs.rankHeadingLbl);
        Singleton<cLocale>.Instance.SetLabelString("KEY_ALLIANCE_NAME", refs.allianceNameHeadingLbl);
        Singleton<cLocale>.Instance.SetLabelString("KEY_MEMBERS", refs.membersCountHeadingLbl);
        Singleton<cLocale>.Instance.SetLabelString("KEY_LEADER", refs.LeaderHeadingLbl);
        Singleton<cLocale>.Instance.SetLabelString("KEY_MEMBERSHIP", refs.membershipHeadingLbl);
        Singleton<cLocale>.Instance.SetLabelString("KEY_SEARCH", refs.searchBtnLbl);
        Singleton<cLocale>.Instance.SetLabelString("KEY_NO_ALLIANCES_FOUND", refs.noAllianceFoundLbl);
        Singleton<cLocale>.Instance.SetLabelString("KEY_PAGE", refs.pageTextLbl);

        Dictionary<string, string> format = new Dictionary<string, string>(2);
        format.Add("FMT_MIN", Singleton<cData>.Instance.GameData.AllianceSettings.AllianceNameMinLength.ToString());
        format.Add("FMT_MAX", Singleton<cData>.Instance.GameData.AllianceSettings.AllianceNameLength.ToString());
        refs.minimumSearchKeyLengthLbl.text = Singleton<cLocale>.Instance.GetStringWithFormat("KEY_CHARS_BETWEEN", format);

        refs.searchInput.characterLimit = Singleton<cData>.Instance.GameData.AllianceSettings.AllianceNameLength;
        refs.searchInput.defaultText = Singleton<cLocale>.Instance.GetString("KEY_ENTER_ALLIANCE_NAME");

        SetSearchKeyLengthWarningState(false);
        SetNoAllianceFoundLblState(false);
        SetCancelSearchState(false);
        SetPagingButtonsPanelState(false);
    }

    /// <summary>
    /// Fills the grid with the alliances of one page; the rank column counts on from the alliances
    /// of the pages before it.
    /// </summary>
    public void LoadList(List<mAllianceInfo> alliances, int page)
    {
        GameObject go = null;
        rSearchAllianceCell cell;
        int index = 0;

        ClearGrid();
        refs.scrollView.ResetPosition();

        foreach (mAllianceInfo info in alliances)
        {
            // As in the member list, later cells are cloned from the previous one and keep its
            // scroll view links.
            if (go == null)
            {
                go = Instantiate(Resources.Load("SearchAllianceCell") as GameObject) as GameObject;
                cell = go.GetComponent<rSearchAllianceCell>();
                cell.cellDragScroll.scrollView = refs.scrollView;
                cell.infoBtnDragScroll.scrollView = refs.scrollView;
            }
            else
            {
                go = Instantiate(go) as GameObject;
                cell = go.GetComponent<rSearchAllianceCell>();
            }
            go.transform.parent = refs.grid.transform;
            go.transform.localPosition = Vector3.zero;
            go.transform.localScale = Vector3.one;
            go.name = "cell";

            cell.info = info;
            cell.rankLbl.text = (page * Singleton<cData>.Instance.GameData.AllianceSettings.AlliancePageSize + index + 1).ToString();
            cell.allianceNameLbl.text = info.AllianceName;
            cell.sigilIcon.spriteName = Singleton<cAllianceUtills>.Instance.GetAllianceSigilName(info.SigilId);
            cell.membersCountLbl.text = info.MemberCount + "/" + Singleton<cData>.Instance.GameData.AllianceSettings.AllianceMaxMembers;
            cell.leaderName.text = info.LeaderName;
            cell.MemberShipLbl.text = Singleton<cAllianceUtills>.Instance.GetStatusAsString(info.AllianceStatus);
            Singleton<cLocale>.Instance.SetLabelString("KEY_INFO", cell.InfoBtnLbl);

            // Odd rows glow, and the player's own alliance is pointed at instead.
            bool isOwnAlliance = info.AllianceID != null && info.AllianceID.Equals(Singleton<cData>.Instance.PlayerData.AllianceInfo.AllianceId);
            NGUITools.SetActive(cell.selfPointer, isOwnAlliance);
            NGUITools.SetActive(cell.bgGlow.gameObject, index % 2 == 1 && !isOwnAlliance);
            cell.bgGlow.color = kAlliances.ALTERNATE_CELL_GLOW_COLOR;

            index++;
        }

        refs.grid.repositionNow = true;
    }

    /// <summary>
    /// Pages count from firstPage (0); the page label shows them from 1.
    /// </summary>
    public void SetPageNavigationButtonsState(int currentPage, int lastPage, int firstPage)
    {
        SetPagingButtonsPanelState(true);

        NGUITools.SetActive(refs.previousPageBtn, currentPage > firstPage);
        NGUITools.SetActive(refs.firstPageBtn, currentPage > firstPage);
        NGUITools.SetActive(refs.nextPageBtn, currentPage < lastPage);
        NGUITools.SetActive(refs.lastPageBtn, currentPage < lastPage);

        refs.pageCountLbl.text = (currentPage + 1) + "/" + (lastPage + 1);
    }

    public void SetPagingButtonsPanelState(bool state)
    {
        NGUITools.SetActive(refs.pagingGrp, state);
    }

    public void SetNoAllianceFoundLblState(bool state)
    {
        NGUITools.SetActive(refs.noAllianceFoundLbl.gameObject, state);
    }

    public void SetCancelSearchState(bool state)
    {
        NGUITools.SetActive(refs.cancelSearchBtn, state);
    }

    public void SetSearchKeyLengthWarningState(bool state)
    {
        NGUITools.SetActive(refs.minimumSearchKeyLengthLbl.gameObject, state);
    }

    public void ClearSearchInputField()
    {
        refs.searchInput.value = string.Empty;
    }

    public string GetSearchInput()
    {
        return refs.searchInput.value.Trim();
    }

    public void ClearGrid()
    {
        foreach (Transform t in refs.grid.GetChildList())
        {
            Destroy(t.gameObject);
        }
    }

    /// <summary>
    /// Hides the list while an alliance's info is shown over it.
    /// </summary>
    public void SetSearchViewState(bool state)
    {
        NGUITools.SetActive(refs.gameObject, state);
    }
}
