using UnityEngine;

/// <summary>
/// The grid lines over the base that go with the iso editor; ToggleGLBase switches them on or
/// off (showGLBase).
/// </summary>
public class glLines : MonoBehaviour
{
	public bool showGLBase = false;

	public void ToggleGLBase()
	{
		showGLBase = !showGLBase;
	}
}
