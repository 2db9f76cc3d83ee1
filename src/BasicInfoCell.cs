using UnityEngine.UI;

/// <summary>
/// Cell that displays user's message in ui.
/// </summary>
public class BasicInfoCell : InfoCellData
{
}
