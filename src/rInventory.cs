using UnityEngine;

/// <summary>
/// Holds scene references for the armory prefab. The storage panel and grids are filled by
/// cInventoryView's storage tab.
/// </summary>
public class rInventory : MonoBehaviour {
	public UIPanel inventoryScrollPanel;
	public UIGrid  inventoryUpperGrid;
	public UIGrid  inventoryLowerGrid;
		
	public UIPanel storageScrollPanel;
	public UIGrid  storageUpperGrid;
	public UIGrid  storageLowerGrid;
	
	public GameObject noItems;
	public UILabel noItemsLbl;
	
	public UILabel  titleLabel;
	
	public GameObject closeBtnSpy;
	
	
}
