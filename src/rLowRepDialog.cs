/*
 * Holds the label references that cLowRepDialog.Initialize fills.
 */
using UnityEngine;

public class rLowRepDialog : MonoBehaviour
{
	public UILabel descLbl;
	public UILabel titleLbl;
	public UILabel currRepTitleLbl;
	public UILabel repAlphabetLbl;
	public UILabel hintLbl;

	protected rLowRepDialog()
	{
		
	}
}
