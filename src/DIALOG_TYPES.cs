/// <summary>
/// Dialog kinds that cViewStack tracks apart from the stack. NONE is first, so a fresh stack holds
/// NONE.
/// </summary>
public enum DIALOG_TYPES
{
	NONE,
	ISO_INFO_VIEW
}
