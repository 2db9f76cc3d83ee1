/*
 * Singleton holding the sell dialog's labels and item image, which cSellObjectDlg fills.
 */
using UnityEngine;

public class rSellObjectDlg : Singleton<rSellObjectDlg> 
{
	public UILabel title;
	public UILabel description;
	public UILabel okBtnText;
	public UITexture itemImage;
	
	protected rSellObjectDlg ()
	{

	}
}
