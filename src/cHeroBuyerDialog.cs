/*
 * Shows a dialog that lists every base hero for purchase. Open loads the dialog prefab and pushes
 * it on the view stack with Close as its callback. It parents the dialog to the HUD camera and
 * fills the grid with one cell per HeroBaseItems entry; each cell keeps its hero so a tap can buy
 * it. BuyHero shows the loader and hands the hero id to cHeroBuyerDialogServer.
 */
using UnityEngine;
using System.Collections.Generic;

public class cHeroBuyerDialog : Singleton<cHeroBuyerDialog> 
{
    private rHeroBuyerDialog heroBuyerDialogRef;
    private GameObject heroBuyerDialog;

    protected cHeroBuyerDialog()
    {
    
    }

    public void Open() 
    {
        heroBuyerDialog = Instantiate(Resources.Load("HeroBuyerDialog")) as GameObject;
        Singleton<cViewStack>.Instance.PushView(heroBuyerDialog, Close, ViewScreen.Dialog);
        // Local position and scale are set after parenting, to centre the dialog at unit size
        // under the camera.
        heroBuyerDialog.transform.parent = Singleton<cHUD>.Instance.hudRefs.camera.transform;
        heroBuyerDialog.transform.localPosition = Vector3.zero;
        heroBuyerDialog.transform.localScale = Vector3.one;
        heroBuyerDialogRef = heroBuyerDialog.GetComponent<rHeroBuyerDialog>();
        LoadAllHeroes();
    }

    public void LoadAllHeroes() 
    {
        foreach(KeyValuePair<string, mHeroBase> entry in Singleton<cData>.Instance.GameData.HeroBaseItems)
        {
            mHeroBase baseHero = entry.Value;
            GameObject heroCell = Instantiate(Resources.Load("HeroBuyerCell")) as GameObject;
            heroCell.transform.parent = heroBuyerDialogRef.grid.transform;
            heroCell.transform.localPosition = Vector3.zero;
            heroCell.transform.localScale = Vector3.one;
            rHeroBuyerCell heroCellRef = heroCell.GetComponent<rHeroBuyerCell>();
            heroCellRef.heroName.text = baseHero.HeroName;
            heroCellRef.heroImage.mainTexture = baseHero.GetImage();
            heroCellRef.heroAttack.text = baseHero.BaseAttack.ToString();
            heroCellRef.heroDefense.text = baseHero.BaseDefense.ToString();
            heroCellRef.heroGrade.text = "Grade: " + baseHero.Grade.ToString();
            heroCellRef.hero = baseHero;
        }

        // The grid lays out the new cells on its next update.
        heroBuyerDialogRef.grid.repositionNow = true;
    }

    public void BuyHero(mHeroBase hero) 
    {
        Singleton<SNSLoader>.Instance.Show(false);
        Singleton<cHeroBuyerDialogServer>.Instance.BuyHero(hero.HeroID);
    }

    public void Close() 
    {
        Singleton<cViewStack>.Instance.PopView(heroBuyerDialog);
        heroBuyerDialog = null;
        // Destroys through the component's game object, which is the dialog the field held before
        // it was cleared.
        Destroy(heroBuyerDialogRef.gameObject);
    }
}
