/*
 * Holds one unconfirmed purchase's product, receipt, transaction and sale IDs for cPlayerPrefs.
 * The constructor sets every field to an empty string, not null.
 */
using UnityEngine;


public class mPlayerPrefPendingItem
{
	public string productID;
    public string receipt;
    public string transactionID;
	public string salesID;
	
	public mPlayerPrefPendingItem()
	{
		productID	= string.Empty;
        receipt 	= string.Empty;
        transactionID = string.Empty;
		salesID		= string.Empty;
	}
} // END
