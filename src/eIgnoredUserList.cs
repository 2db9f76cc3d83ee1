/*
 * Forwards UI button events to the cIgnoredUserList singleton. SelectIgnoredUser reads the
 * rIgnoredName on its own GameObject, so this component must be on a list cell.
 */
using UnityEngine;

public class eIgnoredUserList : MonoBehaviour 
{
	
///// User Actions /////
	public void SelectIgnoredUser()
	{
		rIgnoredName refItem			= this.gameObject.GetComponent<rIgnoredName>();
		Singleton<cIgnoredUserList>.Instance.SelectIgnoredUser(refItem);
	}
	
	public void UnignoreUser()
	{
		Singleton<cIgnoredUserList>.Instance.UnignoreUser();
	}
	
	public void CloseButtonTapped()
	{
		Singleton<cIgnoredUserList>.Instance.Close();
	}
}
