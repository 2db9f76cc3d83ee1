/*
 * Forwards the common dialog's button tap to cCommonDialog, passing this object's rCommonDlg.
 */
using UnityEngine;

public class eCommonDialog : MonoBehaviour
{
	public void CommonDialogButtonTapped()
	{
		rCommonDlg referenceFile = GetComponent<rCommonDlg>();
		Singleton<cCommonDialog>.Instance.DialogButtonFunctionality(referenceFile);	
	}
}
