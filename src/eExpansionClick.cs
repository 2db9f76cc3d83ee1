/*
 * Forwards expansion dialog close and back clicks to cExpansions; close also frees memory.
 */
using UnityEngine;

public class eExpansionClick : MonoBehaviour
{
	public void CloseExpansionDlg()
	{
		Singleton<cExpansions>.Instance.CloseExpansionDlg();
	    GenericHelper.FreeMemory();
    }

	public void Back()
	{
		Singleton<cExpansions>.Instance.Back();
	}
}
