/*
 * Singleton whose close-button handler forwards to cLowRepDialog.Close.
 */
using UnityEngine;

public class eLowRepDialog : Singleton<eLowRepDialog>
{
	protected eLowRepDialog()
	{
		
	}
	
	public void CloseBtnClicked()
	{
		Singleton<cLowRepDialog>.Instance.Close();
	}
}
