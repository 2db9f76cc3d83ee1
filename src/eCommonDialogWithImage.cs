/*
 * Forwards the image dialog's main button to DialogButtonFunctionality and its close button to
 * Close, which skips the callback.
 */
using UnityEngine;

public class eCommonDialogWithImage : MonoBehaviour
{
	public void CommonDialogButtonTapped()
	{
		Singleton<cCommonDialogWithImage>.Instance.DialogButtonFunctionality();
	}
	
	public void CloseButtonTapped()
	{
		Singleton<cCommonDialogWithImage>.Instance.Close();
	}
}
