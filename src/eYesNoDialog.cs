/*
 * Forwards yes and no taps on the yes/no dialog to cYesNoDialog.
 */
using UnityEngine;

public class eYesNoDialog : MonoBehaviour
{
	public void YesButtonTapped ()
	{
		Singleton<cYesNoDialog>.Instance.YesButtonFunctionality();
	}
	
	public void NoButtonTapped ()
	{
		Singleton<cYesNoDialog>.Instance.NoButtonFunctionality();
	}
}
