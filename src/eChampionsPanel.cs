using UnityEngine;

/// <summary>
/// Declares only a protected constructor and adds no behaviour of its own.
/// </summary>
public class eChampionsPanel : MonoBehaviour {
	protected eChampionsPanel() {
	}
}
