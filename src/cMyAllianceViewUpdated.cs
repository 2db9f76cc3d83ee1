/*
 * Fills in and shows or hides the "my alliance" panel from an mAllianceDetailInfo that
 * cMyAllianceUpdated passes in. Open stores the data, takes the widget references from
 * cAllianceManager and activates the panel. It then sets the header labels, shows or hides the
 * announcement button and rebuilds one grid cell per member. The refs field is assigned only in
 * Open, so Close, SetMyAllianceViewState, UpdateDescription and UpdateSuppliesCount need Open to
 * have run first. Rank, supply and localised values are read again from the cData, cAllianceUtills
 * and cLocale singletons on each call rather than kept here.
 */
using UnityEngine;

public class cMyAllianceViewUpdated : Singleton<cMyAllianceViewUpdated>
{
    /** Class instances */
    rMyAlliance refs;
    /// <summary>
    /// Detail data shown by the panel; it is replaced on every Open and read by Init for the header
    /// text.
    /// </summary>
    mAllianceDetailInfo allianceInfo;

    protected cMyAllianceViewUpdated() { }


    /// <summary>
    /// Method is used to set data to the widgets and call other methods to open
    /// </summary>
    public void Open(mAllianceDetailInfo info)
    {
        allianceInfo = info;
        // Must come before Init, SetView and LoadMembers, because all three dereference refs.
        refs = Singleton<cAllianceManager>.Instance.refs.myAllianceGrpRefs;
        NGUITools.SetActive(refs.gameObject, true);

        Init();

        SetView();

        LoadMembers(allianceInfo);
    }

    /// <summary>
    /// Method is used to show various elements
    /// </summary>
    void SetView()
    {
        // Only warlords and war chiefs see the announcement button, the same rank check
        // cMyAllianceUpdated.AnnounceClicked makes before it opens a broadcast message.
        if (Singleton<cAllianceUtills>.Instance.IsWarlord(Singleton<cData>.Instance.PlayerData.AllianceInfo.AllianceRank) || 
            Singleton<cAllianceUtills>.Instance.IsWarChief(Singleton<cData>.Instance.PlayerData.AllianceInfo.AllianceRank))
        {
            NGUITools.SetActive(refs.announcementBtn, true);
        }
        else
        {
            NGUITools.SetActive(refs.announcementBtn, false);
        }
    }

    /// <summary>
    /// Set localized string
    /// </summary>
    public void Init()
    {
        Singleton<cLocale>.Instance.SetLabelString("KEY_LEADER", refs.leaderTextLbl);
        Singleton<cLocale>.Instance.SetLabelString("KEY_MEMBERS", refs.membersLbl);
        Singleton<cLocale>.Instance.SetLabelString("KEY_RANK",refs.titleTextLbl);
        Singleton<cLocale>.Instance.SetLabelString("KEY_MEMBERS", refs.membersHeadingLbl);
        Singleton<cLocale>.Instance.SetLabelString("KEY_LEVEL", refs.levelTextLbl);
        Singleton<cLocale>.Instance.SetLabelString("KEY_HONOR", refs.honorHeadingLbl);
        Singleton<cLocale>.Instance.SetLabelString("KEY_ALLIANCE_HONOR", refs.honorTextLbl);
        Singleton<cLocale>.Instance.SetLabelString("KEY_YOUR_TITLE", refs.yourTitleLbl);
        Singleton<cLocale>.Instance.SetLabelString("KEY_SUPPLY_LIMIT", refs.supplyLimitTextLbl);
        Singleton<cLocale>.Instance.SetLabelString("KEY_LEAVE", refs.manageBtnLbl);
        Singleton<cLocale>.Instance.SetLabelString("KEY_STATUS", refs.statusTextLbl);
        Singleton<cLocale>.Instance.SetLabelString("KEY_ABOUT", refs.aboutLbl);

        // The colon is appended after localisation so that it follows the translated label text.
        refs.leaderTextLbl.text += ":";
        refs.membersLbl.text += ":";
        refs.statusTextLbl.text += ":";
        refs.aboutLbl.text += ":";

        refs.allianceNameLbl.text = allianceInfo.AllianceName;
        // The background grows with the name label plus a fixed margin of 100, so a name 220 wide
        // gives a background 320 wide.
        refs.titleBg.width = refs.allianceNameLbl.width + 100;
        refs.leaderNameLbl.text = allianceInfo.LeaderName;
        // Shown as current/maximum, so 12 members with a limit of 50 reads "12/50".
        refs.membersCountLbl.text = allianceInfo.MemberCount + "/" + Singleton<cData>.Instance.GameData.AllianceSettings.AllianceMaxMembers;
        refs.honorCountLbl.text = allianceInfo.AllianceHonorPoints.ToString();
        refs.supplyLimitCountLbl.text = Singleton<cAllianceUtills>.Instance.GetRemainingSupplies() + "/" + Singleton<cAllianceUtills>.Instance.GetSupplyLimit();
        // NGUI colour markup tints the localised "About:" prefix, and [-] restores the default
        // colour before the description; UpdateDescription builds the same string.
        refs.descriptionLbl.text = "[FF8A2AFF]" + Singleton<cLocale>.Instance.GetString("KEY_ABOUT") + ":[-] " + allianceInfo.AllianceDesc;
        refs.myRankLbl.text = Singleton<cAllianceUtills>.Instance.GetRankTitle(Singleton<cData>.Instance.PlayerData.AllianceInfo.AllianceRank, Singleton<cData>.Instance.PlayerData.HonourPts);
        refs.rankBadge.spriteName = Singleton<cAllianceUtills>.Instance.GetRankSpriteName(Singleton<cData>.Instance.PlayerData.AllianceInfo.AllianceRank, Singleton<cData>.Instance.PlayerData.HonourPts);
        refs.sigilIcon.spriteName = Singleton<cAllianceUtills>.Instance.GetAllianceSigilName(allianceInfo.SigilId);
        refs.statusLbl.text = Singleton<cAllianceUtills>.Instance.GetStatusAsString(allianceInfo.AllianceStatus);

        refs.supplyIcon.spriteName = Singleton<cAllianceUtills>.Instance.GetSupplyCrateName(Singleton<cData>.Instance.PlayerData.AllianceInfo.AllianceRank, Singleton<cData>.Instance.PlayerData.HonourPts);
    }

    /// <summary>
    /// Set member data to the widgets of each cell
    /// </summary>
    public void LoadMembers(mAllianceDetailInfo allianceInfoData)
    {
        // go holds the last created cell, so after the first member each new cell is cloned from
        // the previous one instead of being loaded again from Resources.
        GameObject go = null;
        ClearGrid();
        refs.scroll.ResetPosition();
        rMyAllianceMemberCell cell;
        int index = 0;
        foreach (mAllianceMemberInfo info in allianceInfoData.MembersList)
        {
            if (go == null)
            {
                // Only the first cell, made from the prefab, needs its drag-scroll views pointed
                // at refs.scroll; Unity's Instantiate keeps those references in every clone made
                // from it.
                go = Instantiate(Resources.Load("MyAllianceMemberCell") as GameObject) as GameObject;
                go.GetComponent<UIDragScrollView>().scrollView = refs.scroll;
                cell = go.GetComponent<rMyAllianceMemberCell>();
                cell.supplyBtnDragScrollView.scrollView = refs.scroll;
                cell.moreBtnDragScrollView.scrollView = refs.scroll;
            }
            else
            {
                go = Instantiate(go) as GameObject;
                cell = go.GetComponent<rMyAllianceMemberCell>();
                // A clone copies the previous cell's button state and colours, so these are reset
                // before the new member's data is applied.
                cell.supplyBtn.isEnabled = true;
                cell.moreBtn.isEnabled = true;
                cell.supplyBtn.defaultColor = Color.white;
                cell.moreBtn.defaultColor = Color.white;
            }
            go.transform.parent = refs.grid.transform;
            go.transform.localPosition = Vector3.zero;
            go.transform.localScale = Vector3.one;
            go.name = "cell";

            cell.info = info;
            cell.rankLbl.text = info.RankTitle;
            cell.memberNameLbl.text = info.PlayerName;
            cell.levelLbl.text = info.Level.ToString();
            cell.honorLbl.text = info.HonorPoints.ToString();
            cell.rankBadgeImg.spriteName = info.RankBadgeSpriteName;
            Singleton<cLocale>.Instance.SetLabelString("KEY_SUPPLY", cell.supplyLbl);
            Singleton<cLocale>.Instance.SetLabelString("KEY_MORE", cell.moreLbl);


            // Both branches set the button visibility, because a cloned cell would otherwise keep
            // the previous row's state; the player's own row gets no supply or more buttons.
            if (Singleton<cData>.Instance.PlayerData.PlayerName.Equals(info.PlayerName))
            {
                NGUITools.SetActive(cell.moreBtnGo, false);
                NGUITools.SetActive(cell.supplyBtnGo, false);
            }
            else
            {
                NGUITools.SetActive(cell.moreBtnGo, true);
                NGUITools.SetActive(cell.supplyBtnGo, true );
            }

            // Rows alternate: indexes 0, 2 and 4 have no glow, while indexes 1, 3 and 5 glow in
            // the alternate colour.
            if (index % 2 == 0)
            {
                NGUITools.SetActive(cell.bgGlow.gameObject, false);
            }
            else
            {
                NGUITools.SetActive(cell.bgGlow.gameObject, true);
                cell.bgGlow.color = kAlliances.ALTERNATE_CELL_GLOW_COLOR;
            }

            // Runs after the striping step, so the player's own row shows the pointer and never
            // the glow, even at an odd index.
            if (info.PlayerName == Singleton<cData>.Instance.PlayerData.PlayerName)
            {
                NGUITools.SetActive(cell.selfPointer, true);
                NGUITools.SetActive(cell.bgGlow.gameObject, false);
            }
            else
            {
                NGUITools.SetActive(cell.selfPointer, false);
            }
            index++;
        }

        // Sets the flag so the grid lays out the new children on its next update rather than at
        // once.
        refs.grid.repositionNow = true;
    }

    /// <summary>
    /// Returns the grid to initial values by removing its children
    /// </summary>
    public void ClearGrid()
    {
        // Unity's Destroy takes effect at the end of the frame, so removed cells may still be
        // children of the grid while LoadMembers adds the new ones.
        foreach (Transform t in refs.grid.GetChildList())
        {
            Destroy(t.gameObject);
        }

        // Puts the grid back at a fixed local position, so every rebuild starts from the same
        // offset whatever scrolling came before.
        refs.grid.transform.localPosition = new Vector3(0f,115f,0f);
    }

    /// <summary>
    /// Closes the View
    /// </summary>
    public void Close()
    {
        NGUITools.SetActive(refs.gameObject, false);
    }

    /// <summary>
    /// Enables/Disables MyAlliance View
    /// </summary>
    public void SetMyAllianceViewState(bool state)
    {
        NGUITools.SetActive(refs.gameObject, state);
    }

    /// Called when a player applies new changes to the Announcement Data only in view
    /// 
    public void UpdateDescription(string desc)
    {
        // Only the label changes here; cMyAllianceUpdated.UpdateDescription updates allianceData's
        // description to match.
        refs.descriptionLbl.text = "[FF8A2AFF]" + Singleton<cLocale>.Instance.GetString("KEY_ABOUT") + ":[-] " + desc;
    }

    /// <summary>
    /// Update the Sypply Count in the View
    /// </summary>
    public void UpdateSuppliesCount()
    {
        // Recomputes remaining/limit from cAllianceUtills in the same format Init uses, so 3 left
        // of 5 shows "3/5".
        refs.supplyLimitCountLbl.text = Singleton<cAllianceUtills>.Instance.GetRemainingSupplies() + "/" + Singleton<cAllianceUtills>.Instance.GetSupplyLimit();
    }
}
