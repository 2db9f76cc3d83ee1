/*
 * Button handlers for the continent map that forward close, arrow and zone taps to cContinent; a
 * zone button's number is read from its GameObject name.
 */
using UnityEngine;

public class eContinent : MonoBehaviour
{	
	public void CloseButtonTapped()
	{
		Singleton<cContinent>.Instance.Close();
	}
	
	public void PreviousArrowTapped()
	{
		Singleton<cContinent>.Instance.LoadPreviousContinent();
	}

	public void NextArrowTapped()
	{
		Singleton<cContinent>.Instance.LoadNextContinent();
	}

	public void ZoneTapped(GameObject button)
	{
		string buttonName = button.name;
		
		string str = "Zone";
		int index = buttonName.IndexOf(str);
		// Only the first occurrence of each word is removed. For example, Zone3Button becomes "3",
		// which opens zone index 2.
		buttonName = (index < 0) ? buttonName : buttonName.Remove(index, str.Length);
		
		str = "Button";
		index = buttonName.IndexOf(str);
		buttonName = (index < 0) ? buttonName : buttonName.Remove(index, str.Length);
		
		//zoneTapped arrays are base 1 and ContinentSpecificZones list is from base 0
		int zoneTapped = System.Convert.ToInt32(buttonName);
		Singleton<cContinent>.Instance.OpenZone(zoneTapped - 1);
	}
}
