/*
 * Opens and closes the vehicle market view, deferring the open by one frame through a coroutine
 * before it builds the view and hides the loader. PopAndClose also removes the army menu from the
 * view stack.
 */
using System.Collections;

public class cVehicles : Singleton<cVehicles>
{
	protected cVehicles() {}

	//-----------------------------
	// Public methods
	//-----------------------------
	public void Open()
	{
		StartCoroutine(OpenCoroutine());
	}
	
	private IEnumerator OpenCoroutine()
	{
		yield return null;
		// Create vehicle view 
		Singleton<cVehiclesView>.Instance.Open();
		
		Singleton<SNSLoader>.Instance.Hide();
	}
	
	public void Close()
	{
		Singleton<cVehiclesView>.Instance.Close();
	}
	
	public void PopAndClose()
	{
		Singleton<cViewStack>.Instance.PopView( Singleton<cMarket>.Instance.marketRef.armyMenu );
		Singleton<cVehiclesView>.Instance.Close();
	}
}
