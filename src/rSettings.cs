/*
 * Inspector-assigned references for the settings prefab, read by cSettingsView after it
 * instantiates the prefab and handed to the tab controllers it opens.
 */
using UnityEngine;
using System.Collections.Generic;

public class rSettings : MonoBehaviour {
    
    //List of label for each tab
	public List<UIButton> 				tabList;
	/// <summary>
	/// tabList, tabLabelList and tabsItemsContainer are parallel: index i is tab number i+1, in the
	/// order General, Notifications, Languages. tabLabelList must be at least as long as tabList.
	/// </summary>
	public List<UILabel> 				tabLabelList;
	//The Ui container for each sub tab
	public List<UIWidget> 				tabsItemsContainer;
    //GeneralSettings Panel
	public UILabel 						usernameLabel;
	public UILabel 						emailLabel;
    public UILabel                      emailNotRegisteredLabel;

    public UILabel                      soundFXLabel;
    public UILabel                      musicLabel;
	public UILabel 						renameFreeBtnLabel;
    public UILabel                      renamePaidBtnLabel;
    public UILabel                      renameCostLabel;
    public UILabel                      ignoredPlayersLabel;
	public UILabel						recoverAccountLabel;
	public UILabel						recoveryEmailLabel;
	public UIButton 					renameFreeButton;
	public UIButton						renamePaidButton;
	public UIToggle 					soundFXToggleButton;
	public UIToggle 					musicToggleButton;
	public UITexture					heroImage;
	public UISprite						noHeroImage;
	public Shader 						shader;
	public UITexture 					mask;

	/// <summary>
	/// Labels and toggles for the Notifications tab.
	/// </summary>
	public UILabel 						staminaLabel;
	public UILabel						energyLabel;
	public UILabel						cropsLabel;
	public UILabel						dailySummonLabel;
	public UILabel						donotDisturbLabel;
	public UILabel						timingLabel;
	public UIToggle 					staminaToggleButton;
	public UIToggle						energyToggleButton;
	public UIToggle 					cropsToggleButton;
	public UIToggle						dailySummonToggleButton;
	public UIToggle						donotDisturbToggleButton;

	//language select
	public UILabel						selectLanguageLabel;
	public UILabel						englishButtonLabel;
	public UILabel 						chineseButtonLabel;

	//Feedback
	public UILabel						feedbackBtnLabel;
	//devpanel
	public UILabel						buildVersionLabel;
	public UILabel						serverEnvironmentLabel;
	public UIButton						devPanelButton;
}
