/*
 * Drives the armory screen: its localized labels, its three equipment strips and its sort
 * controls. Open fetches the shared rArmory reference from cStats. It rebuilds the weapon, armor
 * and mount strips only when the player has an army and cArmory reports its lists as not
 * initialized. It then always localizes and fills the score, army, reputation and base-bonus
 * labels. Each strip is rebuilt by clearing its scroll view's children and creating one item
 * widget per entry in cArmory's selected lists. The sort methods keep the buttons, the title and
 * the used-equipment count in step with cArmory.sortType.
 */
using UnityEngine;
using System.Collections.Generic;

public class cArmoryView : Singleton<cArmoryView> {

	/// <summary>
	/// Assigned afresh on every Open, and every other method reads through it, so Open must run
	/// before any of them.
	/// </summary>
	public rArmory refs;

	protected cArmoryView() {
	}

	public void Open () {
		refs = Singleton<cStats>.Instance.statsRef.armoryViewRef;
        // Strips are rebuilt only when ArmyCount is positive and cArmory.ListsInitialized is
        // false; otherwise the existing item widgets and no-items labels are left untouched.
        if (Singleton<cData>.Instance.PlayerData.ArmyCount > 0 && !Singleton<cArmory>.Instance.ListsInitialized)
        {
		    RenderLists();
            SetNoItemsLbl();
        }
		// Runs on every Open whichever way the branch above went, so the labels always reflect the
		// current PlayerData.
		LocalizeAndSetData();
	}

	private void LocalizeAndSetData()
	{
		Singleton<cLocale>.Instance.SetLabelString("KEY_STATS",refs.statsLbl);
		Singleton<cLocale>.Instance.SetLabelString("KEY_ATTACK",refs.attackLbl);
		Singleton<cLocale>.Instance.SetLabelString("KEY_DEFENSE",refs.defenceLbl);   
		Singleton<cLocale>.Instance.SetLabelString("KEY_BASE_BONUS",refs.baseLbl);   
		Singleton<cLocale>.Instance.SetLabelString("KEY_VIEW_EQUIPMENT_BY",refs.sortByLbl);   
		Singleton<cLocale>.Instance.SetLabelString("KEY_ATTACK",refs.attackBtnLbl);   
		Singleton<cLocale>.Instance.SetLabelString("KEY_DEFENSE",refs.defenceBtnLbl);   
		Singleton<cLocale>.Instance.SetLabelString("KEY_SPARE",refs.spareBtnLbl);   
		Singleton<cLocale>.Instance.SetLabelString("KEY_EQUIPMENT_USED_DURING_ATTACK",refs.equipmentsTitleLbl);   
		Singleton<cLocale>.Instance.SetLabelString("KEY_WEAPONS",refs.weaponsLbl);   
		Singleton<cLocale>.Instance.SetLabelString("KEY_ARMOURS",refs.armorsLbl);   
		Singleton<cLocale>.Instance.SetLabelString("KEY_MOUNTS",refs.mountsLbl);   
		Singleton<cLocale>.Instance.SetLabelString("KEY_ARMORY_BOTTOM_DESC",refs.bottomDescLbl);   
		Singleton<cLocale>.Instance.SetLabelString("KEY_NO_WEAPON",refs.noWeaponsLbl);   
		Singleton<cLocale>.Instance.SetLabelString("KEY_NO_ARMOR",refs.noArmorsLbl);   
		Singleton<cLocale>.Instance.SetLabelString("KEY_NO_MOUNT",refs.noVehiclesLbl);   

		// The bracketed hex prefix is an NGUI color tag placed in front of the score text.
		refs.attackCountLbl.text = "[00FF00]"+Singleton<cData>.Instance.PlayerData.AttackScore;
		refs.defenceCountLbl.text = "[00FF00]"+Singleton<cData>.Instance.PlayerData.DefenseScore;

		// One dictionary serves four formatted strings. The Clear calls between uses matter
		// because Dictionary.Add throws on a duplicate key such as FMT_COLOR.
		Dictionary<string,string> replaceDict = new Dictionary<string,string>(2);
		replaceDict.Add("FMT_NUMBER",Singleton<cData>.Instance.PlayerData.ArmyCount.ToString());
		replaceDict.Add("FMT_COLOR","[00FF00]");
		refs.armyLbl.text = Singleton<cLocale>.Instance.GetStringWithFormat("KEY_ARMY_SIZE_COUNT",replaceDict);

		// Fills the used-equipment label for whichever sort type cArmory currently holds.
		SetUsedItemsCount(Singleton<cArmory>.Instance.sortType);
		
		replaceDict.Clear();
		replaceDict.Add("FMT_REP_GRADE",GenericHelper.GetUserReputationGrade());
		replaceDict.Add("FMT_COLOR","[00FF00]");
		refs.reputationLbl.text = Singleton<cLocale>.Instance.GetStringWithFormat("KEY_REPUTATION_GRADE",replaceDict);
		
		replaceDict.Clear();
		replaceDict.Add("FMT_AMOUNT",Singleton<cData>.Instance.PlayerData.ReputationPercentage.ToString());
		replaceDict.Add("FMT_COLOR","[00FF00]");
		refs.reputationDescLbl.text = Singleton<cLocale>.Instance.GetStringWithFormat("KEY_REPUTATION_DESC",replaceDict);

		replaceDict.Clear();
		// The plus sign is added here, so a BaseDefense of 15 reaches the localized string as
		// "+15".
		replaceDict.Add("FMT_NUMBER","+"+Singleton<cData>.Instance.PlayerData.BaseDefense);
		replaceDict.Add("FMT_COLOR","[00FF00]");
		refs.baseDescLbl.text = Singleton<cLocale>.Instance.GetStringWithFormat("KEY_BASE_BONUS_DESC",replaceDict);

		// Gives all three sort buttons the shared disabled color from cStats, which shows on the
		// one SetButtonsState disables.
		refs.attackBtn.disabledColor = Singleton<cStats>.Instance.disableStateColor;
		refs.defenceBtn.disabledColor = Singleton<cStats>.Instance.disableStateColor;
		refs.spareBtn.disabledColor = Singleton<cStats>.Instance.disableStateColor;
	}

	/// <summary>
	/// Adds one widget per list entry under the scroll view, left to right and 110 units apart,
	/// then resets the scroll position. An empty list adds nothing.
	/// </summary>
	public void RenderItemsList(List<mInventoryItem> list,UIScrollView scroll)	
	{		
		rEquipmentItem itemRef;
		GameObject itemObj = null;
		int xSpacing = 110;
		float tempX = 0;
		foreach(mInventoryItem property in list){
			// Only the first entry loads the EquipmentItem resource and links its drag handler to
			// this scroll view. Each later entry is a clone of the previous widget that is then
			// reparented, renamed and positioned.
			if(itemObj == null){
				itemObj = Instantiate(Resources.Load("EquipmentItem")) as GameObject;
				itemRef = itemObj.GetComponent<rEquipmentItem>();
				itemObj.transform.parent = scroll.transform;
				itemObj.transform.localScale = Vector3.one;
				itemObj.transform.localPosition = new Vector3(0,0,0);
				itemRef.dragScroll.scrollView = scroll;
			}	
			else{
				itemObj = GameObject.Instantiate(itemObj) as GameObject;
				itemObj.name = "item";
				itemRef = itemObj.GetComponent<rEquipmentItem>();
				itemObj.transform.parent = scroll.transform;
				itemObj.transform.localScale = Vector3.one;
				// tempX has grown by xSpacing once per earlier entry, so three entries land at x =
				// 0, 110 and 220.
				itemObj.transform.localPosition = new Vector3(tempX,0,0);
			}
			itemRef.attack.text = property.Attack.ToString();
			itemRef.defence.text = property.Defense.ToString();
			itemRef.count.text = "x"+property.OwnedCount;
			itemRef.item = property;           
			// The item reference is stored on the widget and the texture is fetched from cCatalog
			// for that item.
			itemRef.image.mainTexture = Singleton<cCatalog>.Instance.GetUIImage(property.ToMisoObjectExt(),itemRef.image);
			// Multiplies the image's current scale by the factor GenericHelper returns for an 80
			// by 60 box and the image's width and height.
			itemRef.image.transform.localScale*=GenericHelper.GetImageScale(80f,60f,itemRef.image.width,itemRef.image.height,false);  
			tempX+=xSpacing;	
		}
		// Runs once after every widget is placed, so the scroll view resets with its full content.
		scroll.ResetPosition();
	}

	/// <summary>
	/// Each call clears its own strip before rendering, so calling this again does not stack
	/// duplicate widgets.
	/// </summary>
	public void RenderLists()
	{
		RenderWespons();
		RenderArmors();
		RenderVehicles();
	}

	public void RenderArmors()
	{
		DeleteAllChildern(refs.armorsList.transform);
		RenderItemsList(Singleton<cArmory>.Instance.selectedArmors,refs.armorsList);
	}

	public void RenderWespons()
	{
		DeleteAllChildern(refs.weaponsList.transform);
		RenderItemsList(Singleton<cArmory>.Instance.selectedWeapons,refs.weaponsList);
	}

	public void RenderVehicles()
	{
		DeleteAllChildern(refs.vehiclesList.transform);
		RenderItemsList(Singleton<cArmory>.Instance.selectedVehicles,refs.vehiclesList);
	}

	/// <summary>
	/// The button for the active sort type is disabled and the other two are enabled. Any value
	/// other than attack or defence is handled as spare.
	/// </summary>
	public void SetButtonsState(cArmory.SortType type)
	{
		if(type == cArmory.SortType.attack){
			refs.attackBtn.isEnabled = false;
			refs.spareBtn.isEnabled = true;
			refs.defenceBtn.isEnabled = true;
		}
		else if(type == cArmory.SortType.defence){
			refs.attackBtn.isEnabled = true;
			refs.spareBtn.isEnabled = true;
			refs.defenceBtn.isEnabled = false;
		}
		else{
			refs.attackBtn.isEnabled = true;
			refs.spareBtn.isEnabled = false;
			refs.defenceBtn.isEnabled = true;
		}
	}
	
	/// <summary>
	/// Uses the same fallback as SetButtonsState: any type other than attack or defence gets the
	/// spare title.
	/// </summary>
	public void SetEquipmentTitle(cArmory.SortType type)
	{
		if(type == cArmory.SortType.attack){
			Singleton<cLocale>.Instance.SetLabelString("KEY_EQUIPMENT_USED_DURING_ATTACK",refs.equipmentsTitleLbl);
		}
		else if(type == cArmory.SortType.defence){
			Singleton<cLocale>.Instance.SetLabelString("KEY_EQUIPMENT_USED_DURING_DEFENCE",refs.equipmentsTitleLbl);
		}
		else{
			Singleton<cLocale>.Instance.SetLabelString("KEY_SPARE_EQUIPMENT",refs.equipmentsTitleLbl);
		}
	}

	/// <summary>
	/// Each no-items label is shown when its list is empty and hidden when the list has at least
	/// one entry.
	/// </summary>
	public void SetNoItemsLbl()
	{
		if(Singleton<cArmory>.Instance.selectedWeapons.Count < 1){
			NGUITools.SetActive(refs.noWeaponsLbl.gameObject,true);
		}
		else{
			NGUITools.SetActive(refs.noWeaponsLbl.gameObject,false);
		}
		if(Singleton<cArmory>.Instance.selectedArmors.Count < 1){
			NGUITools.SetActive(refs.noArmorsLbl.gameObject,true);
		}
		else{
			NGUITools.SetActive(refs.noArmorsLbl.gameObject,false);
		}
		if(Singleton<cArmory>.Instance.selectedVehicles.Count < 1){
			NGUITools.SetActive(refs.noVehiclesLbl.gameObject,true);
		}
		else{
			NGUITools.SetActive(refs.noVehiclesLbl.gameObject,false);
		}
	}

	/// <summary>
	/// Unity defers Destroy to the end of the frame, so childCount stays fixed during this loop and
	/// every child index is visited. The children still exist until then.
	/// </summary>
	private void DeleteAllChildern(Transform parent)
	{
		for(int i=0;i<parent.childCount;i++){
			Destroy(parent.GetChild(i).gameObject);
		}
	}
    
    /// <summary>
    /// Updates only the two score labels and the used-equipment count, without re-localizing the
    /// static texts.
    /// </summary>
    public void RefreshLabels()
    {
		refs.attackCountLbl.text = "[00FF00]"+Singleton<cData>.Instance.PlayerData.AttackScore;
		refs.defenceCountLbl.text = "[00FF00]"+Singleton<cData>.Instance.PlayerData.DefenseScore;
        SetUsedItemsCount(Singleton<cArmory>.Instance.sortType);
    }

    public void SetUsedItemsCount(cArmory.SortType type)
    {
        // The attack key is the default, so any type other than defence or spare keeps it. In the
        // same case SetButtonsState falls back to spare.
        string key = "KEY_ATTACK_EQ";
        if (type == cArmory.SortType.defence) 
        {
            key = "KEY_DEFENSE_EQ";
        }
        else if (type == cArmory.SortType.spare)
        {
            key = "KEY_SPARE_EQ";
        }
        Dictionary<string, string> replaceDict = new Dictionary<string, string>(2);
        replaceDict.Add("FMT_NUMBER", Singleton<cArmory>.Instance.GetUsedEquipmentCount(type).ToString());
        replaceDict.Add("FMT_COLOR", "[00FF00]");
        refs.equipmentsUsedLbl.text = Singleton<cLocale>.Instance.GetStringWithFormat(key, replaceDict);
    }
}
