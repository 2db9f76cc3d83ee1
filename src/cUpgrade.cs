/*
 * Runs an item upgrade. Open stores the item and shows the upgrade view, then UpgradeItem asks
 * cMarketPurchase how the item can be bought. The upgrade proceeds through DoUpgrade either at
 * once or after the vault dialog calls back. cUpgradeServer later calls UpgradeCompleted or
 * UpgradeFailed. Open must run first, because upgradeItem is set only there.
 */
using System.Collections;using UnityEngine;
public class cUpgrade : Singleton < cUpgrade > 
{
    private mIsoObjectExt upgradeItem;
    /// <summary>
    /// This flag is 0 for a normal purchase and 1 for a vault purchase, and it is sent to the
    /// server as purchaseFromVault.
    /// </summary>
    private int isUpgradingFromVault;
    public cUpgrade ()
	{
		
	}

    public void Open(mIsoObjectExt selectedItem)
    {
        this.upgradeItem = selectedItem;
        Singleton<cUpgradeView>.Instance.Open(selectedItem);
    }
    public void UpgradeItem()
    {
        int value = Singleton<cMarketPurchase>.Instance.CanPurchase(this.upgradeItem);

        if (value == cMarketPurchase.kMarketCanBuy)
        {
            isUpgradingFromVault = 0;
            DoUpgrade();
        }
        else if (value == cMarketPurchase.kMarketCanPurchaseFromVault)
        {
            isUpgradingFromVault = 1;
            // On the vault path, DoUpgrade waits until the dialog invokes UpgradeFromVault.
            Singleton <cVaultDialogView>.Instance.Show (this.upgradeItem, UpgradeFromVault);
        }
        else if (value == cMarketPurchase.kMarketNotEnoughCurrency)
        {

        }
    }

    public void UpgradeFromVault(mIsoObjectExt item)
    {
        DoUpgrade();
    }

    public void DoUpgrade()
    {
        Singleton<cIsoUI>.Instance.UpgradeStart(this.upgradeItem);
        Singleton<cIso>.Instance.isoLib.theIsoView.RemoveSelectedObjectGhost();
        Singleton<cUpgradeServer>.Instance.UpgradeItem(this.upgradeItem, 1, isUpgradingFromVault);
    }
	
	public void UpgradeCompleted(mIsoObjectExt upgradedItem)
    {
        Singleton<cAudioUtilities>.Instance.PlaySfxCoins();

        Singleton<cIsoUI>.Instance.UpgradeComplete(upgradedItem);
		Singleton<cIso>.Instance.addToCurrentPlayerInventory(upgradedItem);
		
		// The matching entry is replaced by the upgraded object, which moves it to the end of the
		// list. The break stops the loop right after RemoveAt and Add, so no entry is visited
		// twice.
		for (int count  = 0; count < Singleton<cIso>.Instance.updateObjectsList.Count; count++)
		{
			if (Singleton< cIso>.Instance.updateObjectsList[count].InstanceId == upgradedItem.InstanceId)
			{
				Singleton<cIso>.Instance.updateObjectsList.RemoveAt(count);
				Singleton<cIso>.Instance.updateObjectsList.Add(upgradedItem);
				break;
			}	
		}
		
	}

	/// <summary>
	/// A refused or failed upgrade frees the item and ends its bar without the stat pop-ups.
	/// </summary>
	public void UpgradeFailed()
	{
		Singleton<cIsoUI>.Instance.DestroyUpgradeProgressBar(this.upgradeItem);
	}
	
	public void Close()
	{
		
	}

}
