/*
 * Shows a small info popup for the level or energy counter of the hub HUD. Open either reuses the
 * popup already on screen or loads a new one, hangs it under the tapped counter and fills its text
 * for that type. It then sizes the background to the text and bounces the popup from half to full
 * size. UpdateEnergyTimer refreshes the countdown line while the energy popup is showing, and
 * Close destroys the popup.
 */
using UnityEngine;
using System.Collections.Generic;
using DG.Tweening;

public class cQuestHudInfo : Singleton<cQuestHudInfo>
{
	protected cQuestHudInfo(){}

    /// <summary>
    /// True between Open and Close; Open checks it so it reuses the current popup instead of
    /// creating a second one.
    /// </summary>
    public bool isOpen = false;

	public DialogType dialogType;
	public rQuestHudInfo hudInfoRefs;
	
	public rHubHUD hubHudRefs;
	
	public enum DialogType{
		level,
		energy
	}
	
	public void Open(DialogType type){
		hubHudRefs = Singleton<cHubHUDView>.Instance.hubHUDRef;
		
		GameObject dialog = null;
		if(isOpen){
			dialog = hudInfoRefs.gameObject;
		}
		else{
			dialog = Instantiate(Resources.Load("questHudInfoDialog")) as GameObject;
			hudInfoRefs = dialog.GetComponent<rQuestHudInfo>();
		}
		
		isOpen = true;
		
		dialogType = type;
		
		// Parenting under the level or energy widget group makes the fixed offset below relative
		// to that counter.
		dialog.transform.parent = GetParent(type);
		
		dialog.transform.localPosition = new Vector3(0,-135,0);
		dialog.transform.localScale = new Vector3(0.5f,0.5f,0.5f);
		
		SetDialogData(type);

        // The background height is the text height plus 60 percent padding; labels totalling 100
        // units give 100 + 60 = 160.
        int height = hudInfoRefs.title.height + hudInfoRefs.longDesc.height + hudInfoRefs.shorDesc.height;
        hudInfoRefs.bgImage.height = height + (int)(height * 0.6);

		Sequence openTween = DOTween.Sequence();
		// Starts at half scale and bounces to full size in half a second.
		openTween.Append(dialog.transform.DOScale(Vector3.one,0.5f)).SetEase(Ease.OutBounce);
        openTween.Play();
	}
	
	private void SetDialogData(DialogType type){
		if(type == DialogType.level){
			Dictionary<string,string> replaceDic = new Dictionary<string, string>();
			replaceDic.Add("FMT_LEVEL",Singleton<cData>.Instance.PlayerData.Level.ToString());
			hudInfoRefs.title.text = Singleton<cLocale>.Instance.GetStringWithFormat("KEY_LEVEL_INFO_TITLE",replaceDic);
			
			// Shows experience within the current level as gained/needed, for example 50/200.
			string expStr = (Singleton<cData>.Instance.PlayerData.Experience - Singleton<cData>.Instance.GameData.ExpCurrentLevel).ToString()+"/"+(Singleton<cData>.Instance.GameData.ExpToNextLevel- Singleton<cData>.Instance.GameData.ExpCurrentLevel).ToString();
			replaceDic.Clear();
			replaceDic.Add("FMT_QUANTITY",expStr);
			hudInfoRefs.shorDesc.text = Singleton<cLocale>.Instance.GetStringWithFormat("KEY_LEVEL_INFO_SHORT_DESC",replaceDic);
			
			Singleton<cLocale>.Instance.SetLabelString("KEY_LEVEL_INFO_LONG_DESC",hudInfoRefs.longDesc);
		}
		else if(type == DialogType.energy){
			Singleton<cLocale>.Instance.SetLabelString("KEY_ENERGY_INFO_TITLE",hudInfoRefs.title);
			Singleton<cLocale>.Instance.SetLabelString("KEY_ENERGY_INFO_LONG_DESC",hudInfoRefs.longDesc);
			
			Dictionary<string,string> replaceDic = new Dictionary<string, string>();
			replaceDic.Add("FMT_TIMER",GenericHelper.getTimerStringValue(Singleton<cData>.Instance.GameData.NextEnergySec));
			hudInfoRefs.shorDesc.text = Singleton<cLocale>.Instance.GetStringWithFormat("KEY_ENERGY_INFO_SHORT_DESC",replaceDic);
		}
	}
	
	private Transform GetParent(DialogType type){
		if(type == DialogType.level){
			return hubHudRefs.playerLevel.transform.parent;
		}
		else if(type == DialogType.energy){
			return hubHudRefs.playerEnergy.transform.parent;
		}
		// Any other type falls back to the level counter's parent.
		return Singleton<cHubHUDView>.Instance.hubHUDRef.playerLevel.transform.parent;
	}
	
	/// <summary>
	/// Does nothing unless the popup last opened was the energy one.
	/// </summary>
	public void UpdateEnergyTimer(string time){
		if(dialogType != DialogType.energy){
			return;
		}
		
		Dictionary<string,string> replaceDic = new Dictionary<string, string>();
		replaceDic.Add("FMT_TIMER",time);
		hudInfoRefs.shorDesc.text = Singleton<cLocale>.Instance.GetStringWithFormat("KEY_ENERGY_INFO_SHORT_DESC",replaceDic);
	}

    public void Close()
    {
        isOpen = false;
		
        GameObject.Destroy(hudInfoRefs.gameObject);
    }
}
