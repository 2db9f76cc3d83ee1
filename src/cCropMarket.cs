/*
 * Runs the crop market flow, from opening the market to planting seeds on farm plots. OpenMarket
 * stores the chosen plot and hands fresh data to cCropMarketView. A tap leads to PurchaseSeeds,
 * which either opens the plant-count dialog or plants one plot at once. PlantSeeds checks coins
 * and may detour through the vault dialog, and the vault, tutorial and direct routes all reach
 * PlantSeedsExecute, which sends the request to cFarmingServer. The server answers with
 * PlantSeedsCompleted or PlantingCanceledFromServerSide, and both clear the busyPlanting flag that
 * PlantSeedsExecute sets.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;

/*
 * Crop Market class that holds events happening at the Crop Market
 */
public class cCropMarket : Singleton<cCropMarket>
{
    // internal references
    private mCropMarketData viewData;
    /// <summary>
    /// Plot the player tapped; PlantSeedsExecute always puts it first among the targets, and
    /// PlantSeedsFromTutorial overwrites it.
    /// </summary>
    private mIsoObjectExt selectedFarmPlot;
    /// <summary>
    /// Set when a plant request is sent and cleared only by the two server callbacks below; while
    /// it is set, PlantSeeds drops new requests.
    /// </summary>
    private bool busyPlanting = false;

    #region View Methods

    /// <summary>
    /// Open market and render visible items
    /// </summary>
    public void OpenMarket(mIsoObjectExt selectedFarmPlot)
    {   
        this.selectedFarmPlot = selectedFarmPlot;
        viewData = new mCropMarketData();
        Singleton<cCropMarketView>.Instance.OpenMarket(viewData);
    }

    #endregion

    #region Crop Methods

    public void PurchaseSeeds(mCropMarketItem itemData)
    {
        // More than one empty plot lets the player choose how many to plant, so the market closes
        // without turning off the menu blocker, which stays up under the plant dialog.
        if (Singleton<cFarming>.Instance.GetEmptyFarmPlots().Count > 1)
        {
            CloseMarket(false);
            Singleton<cPlantView>.Instance.OpenPlantDialog(itemData);
        }
        else
        {
            // With at most one empty plot, only the selected plot is planted and the blocker is
            // released.
            CloseMarket();
            PlantSeeds(itemData, 1);
        }
    }

    /// <summary>
    /// Selects a seed from the market place, and plants it on the selected and other empty farm plots, up to count plots
    /// </summary>
    public void PlantSeeds(mCropMarketItem itemData, int count)
    {
        // The buttons are reset before the busy check, so they reset even when the request is then
        // dropped.
        Singleton<cIsoUIView>.Instance.ResetPlantButton();
        Singleton<cIsoUIView>.Instance.ResetRotateButton();
        Singleton<cIsoUIView>.Instance.ResetInfoButton();
        Singleton<cIsoUIView>.Instance.ResetSellButton();
        Singleton<cIsoUIView>.Instance.ResetStoreButton();

        if (busyPlanting) return;

        Singleton<cPlantView>.Instance.ClosePlantDialog();
        
        // Example: 20 coins per seed and count 3 cost 60; with 50 Gold and 30 BankCoins the
        // combined 80 covers it and the vault bulk purchase opens, while with 5 BankCoins the 55
        // total falls short and the need-coins dialog shows.
        int purchaseAmount = itemData.coins * count;
        if (purchaseAmount > Singleton<cData>.Instance.PlayerData.Gold)
        {
            if (purchaseAmount <= Singleton<cData>.Instance.PlayerData.BankCoins + Singleton<cData>.Instance.PlayerData.Gold)
            {
                Singleton<cVaultDialogView>.Instance.ShowBulkPurchase(itemData.catalogItem, count, PlantSeedsFromVault);
                return;
            }
            else
            {
                Singleton<cNeedCurrency>.Instance.ShowNeedCoinsDlg(true);
                return;    
            }
        }
        
        // Gold alone covers the cost here, so the seeds are bought without the vault.
        PlantSeedsExecute(itemData.catalogItem, count, false);
    }

    public void PlantSeedsFromVault(mIsoObjectExt catalogItem, int count)
    {
        PlantSeedsExecute(catalogItem, count, true);
    }

    public void PlantSeedsFromTutorial(mIsoObjectExt targetFarmPlot, mIsoObjectExt crop)
    {
        this.selectedFarmPlot = targetFarmPlot;
        PlantSeedsExecute(crop, 1, false);
    }

    public void PlantSeedsExecute(mIsoObjectExt isoObject, int count, bool purchaseFromVault)
    {
        Singleton<cAudioUtilities>.Instance.PlaySfxFarming();

        busyPlanting = true;
        List<mIsoObjectExt> targetFarmPlots = new List<mIsoObjectExt>();

        targetFarmPlots.Add(selectedFarmPlot);
        Singleton<cIsoUI>.Instance.PlantStart(selectedFarmPlot);

        // Add other empty farm plots that are not busy until count is reached
        List<mIsoObjectExt> nearFarmPlots = Singleton<cFarming>.Instance.GetEmptyFarmPlots();
        // The selected plot goes first with no busy check, then other empty plots that are not
        // busy are added in list order. Example: count 3 with empty plots A (selected), B, C, D
        // targets A, B and C; with fewer free plots the list stays shorter than count.
        for (int i = 0; i < nearFarmPlots.Count; i ++)
        {
            if (targetFarmPlots.Count == count)
            {
                break;
            }

            mIsoObjectExt currFarmPlot = nearFarmPlots[i];
            if (currFarmPlot.InstanceId != selectedFarmPlot.InstanceId && !Singleton<cIsoUI>.Instance.IsBusy(currFarmPlot.InstanceId))
            {
                targetFarmPlots.Add(currFarmPlot);
                Singleton<cIsoUI>.Instance.PlantStart(currFarmPlot);
            }
        }

        Singleton<cFarmingServer>.Instance.DoPlantSeeds(isoObject, targetFarmPlots, purchaseFromVault);
    }

    /// <summary>
    /// Update farm plots with crops
    /// </summary>
    public void PlantSeedsCompleted(mIsoObjectExt crop, List<mIsoObjectExt> farmPlots, int cropTimeStamp, int lastFarmTimeStamp, int seedAvailability)
    {
        Singleton<cOverFarming>.Instance.UpdateSeedInfo(crop.ItemID, seedAvailability, lastFarmTimeStamp);

        foreach (mIsoObjectExt farmPlot in farmPlots)
        {
            farmPlot.SpriteOffsetX = crop.SpriteOffsetX;
            farmPlot.SpriteOffsetY = crop.SpriteOffsetY;
            farmPlot.CropItemID = crop.ItemID;
            farmPlot.CropTimeStamp = cropTimeStamp;
            
            Singleton<cData>.Instance.UpdatePlayerInventory(farmPlot);
            Singleton<cIsoUI>.Instance.PlantComplete(farmPlot);
        }

        // Tick runs after every plot is updated, and only then does busyPlanting clear so the next
        // plant request is accepted.
        Singleton<cIso>.Instance.Tick();

        busyPlanting = false;
    }

    /// <summary>
    /// Called when the planting was attempted when the player don't have enough coins.
    /// </summary>
    /// <param name="farmPlots">Farm plots.</param>
    public void PlantingCanceledFromServerSide (List<mIsoObjectExt> farmPlots)
    {
        Singleton<cCommonDialog>.Instance.Show("KEY_OOPS", "KEY_LOST_COINS", cCommonDialog.dialogButtonType.Ok, null);

        Singleton<cIsoUI>.Instance.DestroyPlantProgressBar(farmPlots);
        busyPlanting = false;
    }
    
    public void PlantCanceled()
    {
        Singleton<cIsoUIView>.Instance.ResetPlantButton();
        Singleton<cIsoUIView>.Instance.ResetRotateButton();
        Singleton<cIsoUIView>.Instance.ResetInfoButton();
        Singleton<cIsoUIView>.Instance.ResetSellButton();
        Singleton<cIsoUIView>.Instance.ResetStoreButton();
        Singleton<cPlantView>.Instance.ClosePlantDialog();
        viewData = null;
        GenericHelper.FreeMemory ();
    }

    public void CloseMarket()
    {
        CloseMarket(true);    
    }

    public void CloseMarket(bool disableMenuBlocker)
    {
        Singleton<cViewStack>.Instance.PopView(Singleton<cCropMarketView>.Instance.marketWindow);
        Singleton<cIsoUIView>.Instance.ResetPlantButton();
        Singleton<cIsoUIView>.Instance.ResetRotateButton();
        Singleton<cIsoUIView>.Instance.ResetInfoButton();
        Singleton<cIsoUIView>.Instance.ResetSellButton();
        Singleton<cIsoUIView>.Instance.ResetStoreButton();
        Singleton<cCropMarketView>.Instance.CloseMarket(disableMenuBlocker);
        viewData = null;
        GenericHelper.FreeMemory ();
    }
    
    #endregion
}
