/*
 * Fills and runs the battle's army-info dialog, which compares attacker and defender side by side.
 * Open must run first. It keeps the reference holder, builds one list item per equipment entry for
 * each side, then writes localized captions, figures from the current cBattle battle data, and
 * leader portraits. ShowArmyInfoView later shows the filled dialog and pushes it on the view stack
 * with Close as its callback, and the help panel is pushed on top of it the same way. Close undoes
 * both: it closes the help and any open item detail before it hides and pops the dialog.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class cArmyInfoView : Singleton<cArmyInfoView>
{
    /// <summary>
    /// Reference holder passed to Open; every other method reads its widgets, so none of them may
    /// run before Open.
    /// </summary>
    private rArmyInfo rArmyInfo;

    public cArmyInfoView ()
    {

    }

    public void Open(rArmyInfo rArmyInfo)
    {
        // Stored before CreateScroll runs, because each created item takes its drag scroll view
        // from this holder.
        this.rArmyInfo = rArmyInfo;

        // The attacker list is built before the defender list. Both read equipment arrays from
        // cBattle.battleData, so that data must already be parsed when Open is called.
        CreateScroll(true);
        CreateScroll(false);

        initializeElements();
    }

    private void initializeElements()
    {
        // locales
        Singleton<cLocale>.Instance.SetLabelString("KEY_ARMY_INFO", rArmyInfo.maintitleLbl);
        // Attacker and defender captions reuse the same locale keys; only the target label
        // differs.
        Singleton<cLocale>.Instance.SetLabelString("KEY_LEVEL_COLON", rArmyInfo.attackerLevel_text);
        Singleton<cLocale>.Instance.SetLabelString("KEY_ARMY_SIZE_COLON", rArmyInfo.attackerArmySize_text);
        Singleton<cLocale>.Instance.SetLabelString("KEY_EQUIPMENT_USED", rArmyInfo.attackerEquipmentUsed_text);
        Singleton<cLocale>.Instance.SetLabelString("KEY_REPUTATION_COLON", rArmyInfo.attackerHappiness_Text);
        Singleton<cLocale>.Instance.SetLabelString("KEY_BONUS_DAMAGE", rArmyInfo.defenderBonusDamage_Text);

        Singleton<cLocale>.Instance.SetLabelString("KEY_LEVEL_COLON", rArmyInfo.defenderLevel_text);
        Singleton<cLocale>.Instance.SetLabelString("KEY_ARMY_SIZE_COLON", rArmyInfo.defenderArmySize_text);
        Singleton<cLocale>.Instance.SetLabelString("KEY_EQUIPMENT_USED", rArmyInfo.defenderEquipmentUsed_text);
        Singleton<cLocale>.Instance.SetLabelString("KEY_REPUTATION_COLON", rArmyInfo.defenderHappiness_Text);
        Singleton<cLocale>.Instance.SetLabelString("KEY_BASE_DEFENSE_COLON", rArmyInfo.defenderDefense_Text);
        Singleton<cLocale>.Instance.SetLabelString("KEY_BONUS_DEFENSE", rArmyInfo.attackerBonusDefense_Text);

        // Help panel captions are filled here as well, though the panel stays hidden until
        // OpenArmyInfoHelp.
        Singleton<cLocale>.Instance.SetLabelString("KEY_HELP", rArmyInfo.titleLbl);
        Singleton<cLocale>.Instance.SetLabelString("KEY_ARMY_HELP_DESC", rArmyInfo.generalDesc);
        Singleton<cLocale>.Instance.SetLabelString("KEY_WEAPON", rArmyInfo.weaponLbl);
        Singleton<cLocale>.Instance.SetLabelString("KEY_ARMOURS", rArmyInfo.armorLbl);
        Singleton<cLocale>.Instance.SetLabelString("KEY_VEHICLE", rArmyInfo.vehicleLbl);
        Singleton<cLocale>.Instance.SetLabelString("KEY_ARMY_HELP_SOLDIER", rArmyInfo.soldierDesc);
        Singleton<cLocale>.Instance.SetLabelString("KEY_ARMY_HELP_REP", rArmyInfo.repDesc);
        Singleton<cLocale>.Instance.SetLabelString("KEY_ARMY_HELP_DEF", rArmyInfo.defDesc);

        // text value
        rArmyInfo.attackerArmySize_value.text = GenericHelper.GetInt("i15", Singleton<cBattle>.Instance.battleData.Attacker_data).ToString();
        rArmyInfo.attackerName.text = Singleton<cBattle>.Instance.battleData.AttackerPlayer.Name;
        // The attacker's level comes from the local player's data in cData, while the defender's
        // is read from Defender_data under key i28.
        rArmyInfo.attackerLevel_value.text = Singleton<cData>.Instance.PlayerData.Level.ToString();
        rArmyInfo.attackerEquipmentUsed_value.text = Singleton<cBattle>.Instance.battleData.AttackerTotalEuipmentUsed.ToString();
        // The float is wrapped in a plus sign and a percent sign, so a value of 12.5 is shown as
        // +12.5%.
        rArmyInfo.attackerHappiness_Value.text = "+" + GenericHelper.GetFloat("i166", Singleton<cBattle>.Instance.battleData.Attacker_data).ToString() + "%";

        // Same key as the attacker line, read from Defender_data instead, so both columns show
        // matching figures.
        rArmyInfo.defenderArmySize_value.text = GenericHelper.GetInt("i15", Singleton<cBattle>.Instance.battleData.Defender_data).ToString();
        rArmyInfo.defenderName.text = Singleton<cBattle>.Instance.battleData.DefenderPlayer.Name;
        rArmyInfo.defenderLevel_value.text = GenericHelper.GetInt("i28", Singleton<cBattle>.Instance.battleData.Defender_data).ToString();
        rArmyInfo.defenderEquipmentUsed_value.text = Singleton<cBattle>.Instance.battleData.DefenderTotalEuipmentUsed.ToString();
        rArmyInfo.defenderHappiness_Value.text = "+" + GenericHelper.GetFloat("i166", Singleton<cBattle>.Instance.battleData.Defender_data).ToString() + "%";
        // An integer with a leading plus and no percent sign, so 30 is shown as +30.
        rArmyInfo.defenderDefense_Value.text = "+" + GenericHelper.GetInt("i169", Singleton<cBattle>.Instance.battleData.Defender_data).ToString();
        // heroes
        createHero(Singleton<cBattle>.Instance.battleData.AttackerPlayer.LeaderSlot.BattleHero, rArmyInfo.attackerHero);
        // If a side's leader slot holds no hero, createHero returns at once and that portrait is
        // left as it was.
        createHero(Singleton<cBattle>.Instance.battleData.DefenderPlayer.LeaderSlot.BattleHero, rArmyInfo.defenderHero);
    }

    /// <summary>
    /// Puts the hero's evolution image into the given texture, masks it with the battle view's
    /// square mask and shader, and shifts the widget against the image offset. A null hero changes
    /// nothing.
    /// </summary>
    private void createHero(mHero hero, UITexture heroSprite)
    {
        if (hero == null) return;
        float imgOffsetX = hero.GetImageOffsetsAccToEvolution().x;
        float imgOffsetY = hero.GetImageOffsetsAccToEvolution().y;

        Texture texture = hero.GetImageNameAccToEvolution();
        heroSprite.mainTexture = texture;
        GenericHelper.MaskTexture(heroSprite, Singleton<cBattleView>.Instance.rBattle.maskSquare, new Vector2(imgOffsetX, imgOffsetY), Singleton<cBattleView>.Instance.rBattle.shader);
        // The shift runs opposite to the offset, scaled by 0.37 horizontally and 0.4 vertically.
        // An offset of (10, 20) moves the widget by -3.7 and -8 from its current local position.
        heroSprite.transform.localPosition = new Vector3(heroSprite.transform.localPosition.x + (imgOffsetX * -0.37f), heroSprite.transform.localPosition.y + (imgOffsetY * -0.4f), heroSprite.transform.position.z);
    }

    //Function for showing army info view at the time of battle view
    public void ShowArmyInfoView()
    {
        // Ignored while an attack is playing, so the dialog cannot open in the middle of one.
        if (Singleton<cBattleView>.Instance.attackInProgress)
            return;

        NGUITools.SetActive(Singleton<cBattleView>.Instance.rBattle.armyInfo.gameObject, true);

        // Scroll positions and grid layout are reset after activation, so each opening starts from
        // freshly laid-out lists.
        rArmyInfo.attackerScroll.ResetPosition();
        rArmyInfo.attackerGrid.Reposition();
        rArmyInfo.defenderScroll.ResetPosition();
        rArmyInfo.defenderGrid.Reposition();

        // Close is registered as the view stack's callback for this dialog, shown as a Dialog
        // screen.
        Singleton<cViewStack>.Instance.PushView(Singleton<cBattleView>.Instance.rBattle.armyInfo.gameObject, Close, ViewScreen.Dialog);
    }

    // Create Scroll
    private void CreateScroll(bool isAttacker)
    {
        // isAttacker picks both the equipment list and the receiving grid. The grid comes from
        // cBattleView's rBattle, while the drag target set below comes from rArmyInfo.
        List<mIsoObjectExt> objArray = isAttacker ? Singleton<cBattle>.Instance.battleData.AttackerEquipmentArray : Singleton<cBattle>.Instance.battleData.DefenderEquipmentArray;
        Transform grid = isAttacker ? Singleton<cBattleView>.Instance.rBattle.attackerGrid.transform : Singleton<cBattleView>.Instance.rBattle.defenderGrid.transform;
        for (int i = 0; i < objArray.Count; i++)
        {
            // One prefab instance is created per entry, loaded from Resources; an empty list
            // creates no items.
            GameObject item = UnityEngine.Object.Instantiate(Resources.Load("itemArmyInfo")) as GameObject;
            rItemInArmyInfo itemRef = item.gameObject.GetComponent<rItemInArmyInfo>();
            eItemInfo itemEvents = item.gameObject.GetComponent<eItemInfo>();

            // The item is parented to the grid first, then given unit scale and zero local
            // position relative to it.
            item.transform.parent = grid;
            item.transform.localScale = new Vector3(1, 1, 1);
            item.transform.localPosition = new Vector3(0, 0, 0);

            // The entry is handed to the item's eItemInfo component.
            itemEvents.item = objArray[i];
            // set item count
            itemRef.itemCount.text = "x" + objArray[i].OwnedCount.ToString();
            // set item image 
            itemRef.itemImage.mainTexture = Singleton<cCatalog>.Instance.GetUIImage(objArray[i], itemRef.itemImage);

            // set item Image size 
            float whScale = GenericHelper.GetImageScale(60, 60, itemRef.itemImage.width, itemRef.itemImage.height, false);
            // The image is made square. The factor from GetImageScale, with a 60 by 60 target, is
            // applied to the width, and the result is used for both sides: a factor of 0.5 on a
            // 120-wide image gives 60 by 60.
            int width = (int)(itemRef.itemImage.GetComponent<UIWidget>().width * whScale);

            itemRef.itemImage.GetComponent<UIWidget>().width = width;
            itemRef.itemImage.GetComponent<UIWidget>().height = width;

            UIDragScrollView drag = itemRef.itemImage.GetComponent<UIDragScrollView>();
            // Drags that start on the image are routed to the matching side's scroll view.
            drag.scrollView = isAttacker ? rArmyInfo.attackerScroll : rArmyInfo.defenderScroll;
        }
    }

    // when we click on any item in the list
    public void ShowItemInfo(mIsoObjectExt obj)
    {
        // Open the item view
        Singleton<cCrateItemInfo>.Instance.OpenForArmyInfo(obj);
    }

    #region Help View functions
    public void OpenArmyInfoHelp()
    {
        // The panel is shown, then pushed with CloseArmyInfoHelp as its view stack callback.
        rArmyInfo.armyHelp.SetActive(true);

        Singleton<cViewStack>.Instance.PushView(rArmyInfo.armyHelp, CloseArmyInfoHelp, ViewScreen.Dialog);
    }

    public void CloseArmyInfoHelp()
    {
        // Only an active panel is hidden and popped. Repeated calls, or calls when help was never
        // opened, leave the view stack alone; Close relies on this when it calls here
        // unconditionally.
        if (rArmyInfo.armyHelp.activeSelf)
        {
            rArmyInfo.armyHelp.SetActive(false);

            Singleton<cViewStack>.Instance.PopView(rArmyInfo.armyHelp);
        }
    }
    #endregion

    public void Close()
    {
    	// In tutorial mode, before the battle is submitted, the attack arrow is enabled again.
    	// This runs even when the dialog is not active.
    	if(Singleton<cTutorialNew>.Instance.IsTutorialMode() && !Singleton<cTutorialNew>.Instance.IsBattleSubmitted()) 
    	{
    		Singleton<cTutorialNew>.Instance.EnableAttackArrow();
    	}
        // The guard keeps a second Close from popping the dialog twice.
        if (Singleton<cBattleView>.Instance.rBattle.armyInfo.gameObject.activeSelf)
        {
            // Help is closed first, since it was pushed on top of the dialog.
            CloseArmyInfoHelp();

            // Item detail is closed only when its refs exist.
            if (Singleton<cCrateItemInfo>.Instance.refs != null)
                Singleton<cCrateItemInfo>.Instance.Close();

            NGUITools.SetActive(Singleton<cBattleView>.Instance.rBattle.armyInfo.gameObject, false);

            Singleton<cViewStack>.Instance.PopView(Singleton<cBattleView>.Instance.rBattle.armyInfo.gameObject);
        }
    }
}
