/*
 * Holds the image dialog's label, texture and close-button references, which
 * cCommonDialogWithImage fills or toggles.
 */
using UnityEngine;

public class rCommonDialogWithImage : MonoBehaviour
{
	public UILabel titleLabel;
	public UILabel textLabel;
	public UILabel buttonTextLabel;
	public UILabel imageDataLabel;
	public UITexture imageTexture;
	public UIButton closeButton;
}
