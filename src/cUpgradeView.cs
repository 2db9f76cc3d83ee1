/*
 * Builds the upgrade dialog from the UpgradeDlg prefab and parents it to the HUD camera. The
 * dialog is pushed on cViewStack with Close as its close callback. Open fills in the title, the
 * defense figures, the image and the cost, then disables the HUD behind a menu blocker. Close pops
 * and destroys the dialog, restores the HUD and then tells cUpgrade.
 */
using System;
using System.Collections.Generic;using UnityEngine;
public class cUpgradeView : Singleton < cUpgradeView > 

{
    private GameObject upgradeDlg;
    private rUpgrade refs;
    private string prefabName = "UpgradeDlg";
	
	public cUpgradeView ()
	{
	}

    public void Open(mIsoObjectExt isoOjbect)
    {	
		upgradeDlg = UnityEngine.Object.Instantiate(Resources.Load(prefabName)) as GameObject;		
		Singleton<cViewStack>.Instance.PushView(upgradeDlg, Close, ViewScreen.Dialog);		
        upgradeDlg.transform.parent = Singleton<cHUD>.Instance.hudRefs.camera.transform;
        upgradeDlg.transform.localPosition = Vector3.zero;
        upgradeDlg.transform.localScale = Vector3.one;
	    refs = upgradeDlg.GetComponent<rUpgrade>();
        Dictionary<string, string> tokens = new Dictionary<string, string>();
        // The title names the level being bought, which is one above CurrentUpgradeLevel.
        tokens.Add(gLocale.FMT_LEVEL, (isoOjbect.CurrentUpgradeLevel + 1).ToString());
        tokens.Add(gLocale.FMT_NAME, isoOjbect.ItemName);
        
        refs.title.text = Singleton<cLocale>.Instance.GetStringWithFormat(gLocale.KEY_UPGRADE_ITEM_TO_LEVEL, tokens);
        refs.upgradeBtnLabel.text = Singleton<cLocale>.Instance.GetString(gLocale.KEY_UPGRADE);
        refs.defenceLable.text = Singleton<cLocale>.Instance.GetString(gLocale.KEY_BASE_DEFENSE);

        // With Defense 5 at level 2, the current value reads 10 and the upgraded value reads 15.
        refs.defenceValueLabel.text = (isoOjbect.Defense  * isoOjbect.CurrentUpgradeLevel).ToString();
        refs.defenceUpgradeValueLabel.text = ((isoOjbect.Defense * isoOjbect.CurrentUpgradeLevel) + isoOjbect.Defense).ToString();
        refs.upgradeCostLabel.text = Singleton<cLocale>.Instance.GetString(gLocale.KEY_COST);
		
        UITexture imageTexture    = refs.image;
        // The widget size is captured before GetUIImage runs. The scale then compares 1.8 times
        // that size with the size read after the texture is set.
        int imageWidth = imageTexture.width;
        int imageHeight = imageTexture.height;

        refs.image.mainTexture = Singleton<cCatalog>.Instance.GetUIImage(isoOjbect, refs.image);
        refs.image.transform.localScale *= GenericHelper.GetImageScale(imageWidth * 1.8f, imageHeight * 1.8f, imageTexture.width, imageTexture.height, true);
        // A coin price takes precedence, and diamonds show only when Coins is 0 or less. If
        // neither price is positive, the cost label and icons keep their prefab state.
        if (isoOjbect.Coins > 0)
        {
            refs.coinImage.SetActive(true);
            refs.gemImage.SetActive(false);
            refs.upgradeCostValueLabel.text = isoOjbect.Coins.ToString();
        }
        else if (isoOjbect.Diamonds > 0)
        {
            refs.coinImage.SetActive(false);
            refs.gemImage.SetActive(true);
            refs.upgradeCostValueLabel.text = isoOjbect.Diamonds.ToString();
        }
        Singleton<cHUD>.Instance.DisableHud();
        Singleton<cHUD>.Instance.hudRefs.menuBlocker.SetActive(true);
    }
	
	public void Close()
	{
		Singleton<cViewStack>.Instance.PopView(upgradeDlg);
		Singleton<cHUD>.Instance.EnableHud();
		// The blocker shown in Open is turned off one frame later, not at once.
		Singleton<cHUD>.Instance.hudRefs.DisableMenuBlockerNextFrame();
		UnityEngine.Object.DestroyObject(upgradeDlg);	
		refs = null;		
		GenericHelper.FreeMemory();
        Singleton<cUpgrade>.Instance.Close();
		
	}

}
