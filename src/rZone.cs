/*
 * Holds inspector-assigned references for the zone prefab. cZoneView indexes every list by hub
 * slot, so each list needs one entry per hub in the zone.
 */
using UnityEngine;
using System.Collections.Generic;

public class rZone : MonoBehaviour {
	
	public UISprite woodenFrame;
	
	public UILabel titleLabel;
	
	public List<UIWidget> hubPackageList;
	public List<UISprite> hubIconList;
	public List<UISprite> hubProgressBarList;
	public List<UISprite> hubProgressBarHolderList;
	public List<UISprite> hubLockedIconList;
	public List<UISprite> notifyingPopupList;
	public List<UISprite> hubCompletedIconList;
	
	public List<UILabel> notifyingPopupLabelList;
	public List<UILabel> hubNameLabel;
	public List<UILabel> hubProgressPercentageLabelList;
}
