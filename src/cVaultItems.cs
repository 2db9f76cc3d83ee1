/// <summary>
/// Objects kept in the vault (stored from the map). Restoring one closes the inventory and lets
/// the player place it on the map again; cIso restores it on the server once its place is
/// confirmed.
/// </summary>
public class cVaultItems : Singleton<cVaultItems>
{
	protected cVaultItems()
	{
	}

	public void RestoreItem(int itemId, string instanceId)
	{
		mIsoObjectExt storedObject = Singleton<cInventory>.Instance.GetItemFromInventoryObjectsDict(itemId, instanceId);
		if (storedObject == null)
			return;

		Singleton<cInventory>.Instance.Close();
		Singleton<cIso>.Instance.RestoreObject(storedObject);
	}
}
