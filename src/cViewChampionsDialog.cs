/*
 * Shows five champion slots in a full-screen dialog, for either an opponent or the local player.
 * For an opponent, Open shows the loader and asks the server class for data, and the reply arrives
 * through OpenChampionsDialog. For the player, the slots are read straight from player data. Both
 * paths store a dictionary keyed by slot id, build the dialog, push it on the view stack with
 * Close as its handler and fill each card.
 */
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;

public class cViewChampionsDialog : Singleton<cViewChampionsDialog> {
    private rViewChampionsDialog viewChampionsDialogRef;
    /// <summary>
    /// Slot id to hero for the dialog being shown; it is replaced on each open.
    /// </summary>
    private Dictionary<string, mHero> championsDictionary;
    private GameObject viewChampionsDialog;

    protected cViewChampionsDialog() {
    }

    /// <summary>
    /// Only sends the request. The dialog appears when the server reply calls OpenChampionsDialog,
    /// and the loader is hidden there.
    /// </summary>
    public void Open(string playerName){
        SNSLoader.Instance.Show(false);
        cViewChampionsDialogServer.Instance.GetOpponentChampions(playerName);
    }

    public void OpenChampionsDialog(Dictionary<string, mHero> championsDictionary)
    {
        this.championsDictionary = championsDictionary;
        LoadViewHeroesPrefab();
    }
    
    
    public void OpenMyChampionsDialog(){
        GetMyChampions();
        LoadViewHeroesPrefab();
    }

    /// <summary>
    /// Maps the five position ids to the player's heroes. A null hero is drawn as an empty card.
    /// </summary>
    private void GetMyChampions(){
        championsDictionary = new Dictionary<string, mHero>();
        championsDictionary.Add("i2003", cData.Instance.PlayerData.LeftGuardian);
        championsDictionary.Add("i2001", cData.Instance.PlayerData.LeftHand);
        championsDictionary.Add("i2005", cData.Instance.PlayerData.Leader);
        championsDictionary.Add("i2002", cData.Instance.PlayerData.RightHand);
        championsDictionary.Add("i2004", cData.Instance.PlayerData.RightGuardian);
    }

    /// <summary>
    /// The view is pushed before parenting. The dialog is then placed at the HUD camera's origin at
    /// unit scale, titled and filled.
    /// </summary>
    private void LoadViewHeroesPrefab()
    {
        viewChampionsDialog = Instantiate(Resources.Load("ViewChampionsDialog")) as GameObject;
        cViewStack.Instance.PushView (viewChampionsDialog, Close, ViewScreen.FullScreenBlurr);
        viewChampionsDialog.transform.parent = cHUD.Instance.hudRefs.camera.transform;
        viewChampionsDialog.transform.localPosition = Vector3.zero;
        viewChampionsDialog.transform.localScale = Vector3.one;
        viewChampionsDialogRef = (rViewChampionsDialog)viewChampionsDialog.GetComponent<rViewChampionsDialog>();
        
        cLocale.Instance.SetLabelString ("KEY_CHAMPIONS", viewChampionsDialogRef.titleLabel);
        LoadChampions();
    }


    /// <summary>
    /// Card order is fixed: left guardian, left hand, leader, right hand, right guardian, with ids
    /// i2003, i2001, i2005, i2002 and i2004. Each card gets its localized position label and its
    /// hero, or an empty card when no dictionary is set.
    /// </summary>
    public void LoadChampions()
    {
        rViewChampionsCell championCell1 = (rViewChampionsCell)viewChampionsDialogRef.championCardList[0].GetComponent<rViewChampionsCell>();
        cLocale.Instance.SetLabelString("KEY_LEFT_GUARDIAN", championCell1.championTypeLabel);
        if(championsDictionary != null)
            PopulateChampionCard(championCell1, GenericHelper.GetValue(championsDictionary, "i2003"));
        else
            PopulateChampionCard(championCell1);

        rViewChampionsCell championCell2 = (rViewChampionsCell)viewChampionsDialogRef.championCardList[1].GetComponent<rViewChampionsCell>();
        cLocale.Instance.SetLabelString("KEY_LEFT_HAND", championCell2.championTypeLabel);
        if (championsDictionary != null)
            PopulateChampionCard(championCell2, GenericHelper.GetValue(championsDictionary, "i2001"));
        else
            PopulateChampionCard(championCell2);

        rViewChampionsCell championCell3 = (rViewChampionsCell)viewChampionsDialogRef.championCardList[2].GetComponent<rViewChampionsCell>();
        cLocale.Instance.SetLabelString("KEY_LEADER", championCell3.championTypeLabel);
        if (championsDictionary != null)
            PopulateChampionCard(championCell3, GenericHelper.GetValue(championsDictionary, "i2005"));
        else
            PopulateChampionCard(championCell3);

        rViewChampionsCell championCell4 = (rViewChampionsCell)viewChampionsDialogRef.championCardList[3].GetComponent<rViewChampionsCell>();
        cLocale.Instance.SetLabelString("KEY_RIGHT_HAND", championCell4.championTypeLabel);
        if (championsDictionary != null)
            PopulateChampionCard(championCell4, GenericHelper.GetValue(championsDictionary, "i2002"));
        else
            PopulateChampionCard(championCell4);

        rViewChampionsCell championCell5 = (rViewChampionsCell)viewChampionsDialogRef.championCardList[4].GetComponent<rViewChampionsCell>();
        cLocale.Instance.SetLabelString("KEY_RIGHT_GUARDIAN", championCell5.championTypeLabel);
        if (championsDictionary != null)
            PopulateChampionCard(championCell5, GenericHelper.GetValue(championsDictionary, "i2004"));
        else
            PopulateChampionCard(championCell5);
    }

    /// <summary>
    /// Grade and Order are 1-based. Grade 1 tints the frame and background with BASE_COLORS[0], and
    /// order 2 shows orderIcons[1].
    /// </summary>
    public void PopulateChampionCard(rViewChampionsCell championCellRef, mHero champion = null)
    {
        if (champion != null)
        {
            NGUITools.SetActive(championCellRef.heroImage.gameObject, true);
            NGUITools.SetActive(championCellRef.heroName.gameObject, true);
            NGUITools.SetActive(championCellRef.attackDefensePlaceholder.gameObject, true);
            NGUITools.SetActive(championCellRef.cardFrame.gameObject, true);
            NGUITools.SetActive(championCellRef.championSlotBackground.gameObject, true);
            championCellRef.cardFrame.color = (Color)kAltarOfHeroes.BASE_COLORS [(int)champion.Grade - 1];
            championCellRef.championSlotBackground.color = (Color)kAltarOfHeroes.BASE_COLORS [(int)champion.Grade - 1];

            switch (champion.Grade)
            {
                case 1:
                case 2:
                case 3:

                    NGUITools.SetActive(championCellRef.orderIcons[(int)champion.Order - 1].gameObject, true);
                    break;
                
                default:
                    NGUITools.SetActive(championCellRef.orderIcons[(int)champion.Order - 1].gameObject, true);
                    break;
            }

            NGUITools.SetActive(championCellRef.infoButtonImage.gameObject, true);
            championCellRef.heroName.text = champion.GetModifiedHeroName();

            championCellRef.heroImage.mainTexture = champion.GetImageNameAccToEvolution();
            championCellRef.heroAttack.text = champion.Attack.ToString();
            championCellRef.heroDefense.text = champion.Defense.ToString();
            championCellRef.hero = champion;

            championCellRef.skillLabel.text = champion.GetHeroSkillName();
        }
        else
        {
            // An empty card hides the frame, the order icons and the info button, tints the
            // background with the first base colour and shows the default image.
            NGUITools.SetActive(championCellRef.cardFrame.gameObject, false);
            NGUITools.SetActive(championCellRef.championSlotBackground.gameObject, true);
            championCellRef.championSlotBackground.color = (Color)kAltarOfHeroes.BASE_COLORS [0];
            
            foreach(UISprite order in championCellRef.orderIcons)
                NGUITools.SetActive(order.gameObject, false);
            
            NGUITools.SetActive(championCellRef.infoButtonImage.gameObject, false);
            NGUITools.SetActive(championCellRef.defaultHeroImage.gameObject, true);
        }
    }

    /// <summary>
    /// Pops the view, then destroys the object that holds the dialog's reference component.
    /// </summary>
    public void Close(){
        cViewStack.Instance.PopView(viewChampionsDialog);
        viewChampionsDialog = null;
        GameObject.Destroy(viewChampionsDialogRef.gameObject);
    }
}
