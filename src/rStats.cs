/*
 * Widget references on the root of the "stats" prefab that cStats creates. skillsViewRef and
 * armoryViewRef are the tab roots it toggles, and notification is the skill point badge.
 */
using UnityEngine;

public class rStats : MonoBehaviour 
{
	public UILabel playerName;
	public UILabel playerLevel;
	public UILabel allianceName;
	public UISprite allianceImage;
	public Transform playerInfoGrp;
	public Transform allianceInfoGrp;
	public UILabel coins;
	public UILabel gems;
	public UITexture heroImage;
	public UISprite noHeroImage;
	public Shader shader;
	public UITexture mask;
	public UIButton skillsTab;
	public UIButton armoryTab;
	public UILabel skillsTabLabel;
	public UILabel armoryTabLabel;
	public UILabel notificationLbl;
	public GameObject notification;
	
	public rSkills skillsViewRef;
	public rArmory armoryViewRef;
	
	public GameObject tutorialBlocker;
	public UISprite closeBtnSprite;	
}
