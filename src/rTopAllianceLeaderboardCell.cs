/*
 * Widget references for one top-alliance row; allianceID is stored on the row so
 * eTopAllianceLeaderboardCell can open that alliance's info.
 */
using UnityEngine;

public class rTopAllianceLeaderboardCell : MonoBehaviour 
{
	public string allianceID;
	public UILabel serialNumberLabel;
	public UILabel allianceNameLabel;
	public UILabel honorpointsLabel;
	public UILabel infoButtonLabel;
	public UILabel membersLabel;
	public UILabel memberCountLabel;
	public UISprite darkOverlay;
	public UISprite playerRowBackground;
	public UISprite infoButton;
	public UISprite sigilIcon;
}
