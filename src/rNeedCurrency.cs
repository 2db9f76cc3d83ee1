/*
 * Singleton holding the currency dialog's labels, its coin character and the dlgType code that
 * cNeedCurrency.OK reads.
 */
using UnityEngine;

public class rNeedCurrency : Singleton<rNeedCurrency> 
{
	public UILabel title;
	public UILabel description;
	public UILabel buttonOKText;
	public GameObject characterCoins;
	public int dlgType;
	
	protected rNeedCurrency ()
	{
		
	}
}
