/*
 * Forwards taps on the iso object's action buttons to the iso, iso UI, iso view and crop market
 * singletons, with one handler per button.
 */
using UnityEngine;


public class eIsoDlgTaps : MonoBehaviour
{
	/// <summary>
	/// Set from outside; PlantTap passes it to the crop market.
	/// </summary>
	public	mIsoObjectExt	selectedItem	= null;
	//
	// eIsoDlgTaps
	//
	public	void	PlaceTap()
	{
		Singleton<cIso>.Instance.ConfirmObjectAddingClicked();
	}

	public  void    RotateTap()
    {
        Singleton<cIsoUI>.Instance.RotateTapped();
    }

    public  void    CancelTap()
    {
		// In tutorial mode, cancel does not remove the object being added; it only disables the
		// info button.
		if ( Singleton<cTutorialNew>.Instance.IsTutorialMode() )
		{
			Singleton<cIsoUIView>.Instance.DisableInfoButton();
			return;
		}
        Singleton<cIso>.Instance.CancelObjectAdding();
    }

    public  void    StoreTap()
    {
        Singleton<cIso>.Instance.StoreObject();
    }

    public  void    SellTap()
    {
        Singleton<cIso>.Instance.SellItem();
    }

    public  void    InfoTap()
    {
        Singleton<cIsoUI>.Instance.InfoTapped();
    }

	public	void	PlantTap()
	{
		// Every action button is disabled before the market opens for the selected item.
		Singleton<cIsoUIView>.Instance.DisablePlantButton();
		Singleton<cIsoUIView>.Instance.DisableSellButton();
		Singleton<cIsoUIView>.Instance.DisableStoreButton();
		Singleton<cIsoUIView>.Instance.DisableRotateButton();
		Singleton<cIsoUIView>.Instance.DisableInfoButton();
		Singleton<cCropMarket>.Instance.OpenMarket(this.selectedItem);
	}

    public  void    UpgradeTap()
    {
        Singleton<cIsoUI>.Instance.UpgradeTapped();
    }
}
