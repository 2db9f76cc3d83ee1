/*
 * Holds the label, texture and TweenScale references for the event reward popup, set in the
 * Inspector.
 */
using UnityEngine;
public class rEventReward : MonoBehaviour 
{
	public UILabel eventNameLbl;
	public UILabel eventEndedLbl;
	public UILabel rankLbl;
	public UILabel claimLbl;
	public TweenScale tweenScale;
	public UITexture eventTitleImage;
}
