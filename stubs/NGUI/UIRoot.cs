// Stand-in for NGUI's UIRoot: the top of the UI, scaled so that the screen is activeHeight pixels high.
using UnityEngine;

public class UIRoot : MonoBehaviour
{
	[SerializeField] int mManualHeight = 720;

	public int activeHeight
	{
		get { return mManualHeight; }
	}
}
