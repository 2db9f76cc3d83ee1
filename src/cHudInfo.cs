/*
 * Shows a single info popup for one HUD stat: level, reputation, energy or stamina. Open
 * instantiates the "hudInfoDialog" resource, or reuses the existing one while isOpen is set. It
 * then reparents the popup under the stat's HUD widget, fills its labels through cLocale, sizes
 * the background to fit, and bounce-tweens the scale from 0.5 up to 1. The timer updaters rewrite
 * only the short description, and only when dialogType matches. Close destroys the popup and
 * clears isOpen; eHudInfo calls it when the player clicks elsewhere.
 */
using UnityEngine;
using System.Collections.Generic;
using DG.Tweening;

public class cHudInfo : Singleton<cHudInfo> {

	public enum DialogType{
		level,
		reputation,
		energy,
		stamina
	}
	public bool isOpen;
	public DialogType dialogType;
	public rHudInfo hudInfoRefs;

	/// <summary>
	/// The protected constructor keeps other code from creating instances with new; access goes
	/// through Singleton's Instance.
	/// </summary>
	protected cHudInfo(){}
	public void Open(DialogType type){

		GameObject g;

		// An existing popup is reused only while isOpen is set. After Close its object is
		// destroyed, so the next call loads a fresh one.
		if( !isOpen ){

			g = (GameObject)Instantiate(Resources.Load("hudInfoDialog")) as GameObject; 
			hudInfoRefs = g.GetComponent<rHudInfo>() as rHudInfo;
		}else{
			g = hudInfoRefs.gameObject;
		}


		isOpen = true;
		dialogType = type;
		g.transform.parent = GetParent(type);
		// The popup sits just below its parent at half size, so the tween that follows can grow it
		// to full scale.
		g.transform.localPosition = new Vector3( 0.0f, -135.0f, 0.0f );
		g.transform.localScale = new Vector3( 0.5f, 0.5f, 0.5f );

		SetDialogData( type );

		// The background height is the sum of the three label heights plus 60% of that sum,
		// truncated. For example, heights 40+60+30 give t=130, and the background becomes
		// 130+78=208.
		int t = hudInfoRefs.title.height + hudInfoRefs.longDesc.height + hudInfoRefs.shorDesc.height;
		hudInfoRefs.bgImage.height = t+(int)(t*0.6);

		DG.Tweening.Sequence s = DG.Tweening.DOTween.Sequence()
			.Append( g.transform.DOScale( Vector3.one, 0.5f ))
			.SetEase(DG.Tweening.Ease.OutBounce).Play();
	}

	void SetDialogData( DialogType type ){
		if( type == DialogType.level ){

			Dictionary<string,string> d = new Dictionary<string, string>();
			d.Add("FMT_LEVEL", cData.Instance.PlayerData.Level.ToString() );
			hudInfoRefs.title.text = cLocale.Instance.GetStringWithFormat("KEY_LEVEL_INFO_TITLE",d);

			// This shows progress within the current level. With experience 150, a level start of
			// 100 and a next level at 300, the text reads "50/200".
			string _quantity = (cData.Instance.PlayerData.Experience-cData.Instance.GameData.ExpCurrentLevel)+"/"+(  cData.Instance.GameData.ExpToNextLevel- cData.Instance.GameData.ExpCurrentLevel);

			d.Clear();
			d.Add("FMT_QUANTITY", _quantity );
			hudInfoRefs.shorDesc.text = cLocale.Instance.GetStringWithFormat("KEY_LEVEL_INFO_SHORT_DESC",d);

			cLocale.Instance.SetLabelString("KEY_LEVEL_INFO_LONG_DESC", hudInfoRefs.longDesc );

		}else if( type == DialogType.reputation ){

			cLocale.Instance.SetLabelString("KEY_REP_INFO_TITLE", hudInfoRefs.title );
			cLocale.Instance.SetLabelString("KEY_REP_INFO_LONG_DESC", hudInfoRefs.longDesc );

			Dictionary<string,string> d = new Dictionary<string, string>();
			d.Add("FMT_REP_GRADE", GenericHelper.GetUserReputationGrade() );
			d.Add("FMT_CURRENT_REP", cData.Instance.PlayerData.Reputation.ToString() );
			d.Add("FMT_REP_CAP", cData.Instance.PlayerData.ReputationCap.ToString() );
			hudInfoRefs.shorDesc.text = cLocale.Instance.GetStringWithFormat("KEY_REP_INFO_SHORT_DESC",d);

		}else if( type == DialogType.energy ){

			cLocale.Instance.SetLabelString("KEY_ENERGY_INFO_TITLE", hudInfoRefs.title );
			cLocale.Instance.SetLabelString("KEY_ENERGY_INFO_LONG_DESC", hudInfoRefs.longDesc );

			Dictionary<string,string> d = new Dictionary<string, string>();
			d.Add("FMT_TIMER", GenericHelper.getTimerStringValue( cData.Instance.GameData.NextEnergySec ) );
			hudInfoRefs.shorDesc.text = cLocale.Instance.GetStringWithFormat("KEY_ENERGY_INFO_SHORT_DESC",d);

		}else if( type == DialogType.stamina ){
			cLocale.Instance.SetLabelString("KEY_STAMINA_INFO_TITLE", hudInfoRefs.title );
			cLocale.Instance.SetLabelString("KEY_STAMINA_INFO_LONG_DESC", hudInfoRefs.longDesc );

			Dictionary<string,string> d = new Dictionary<string, string>();
			d.Add("FMT_TIMER", GenericHelper.getTimerStringValue( cData.Instance.GameData.NextStaminaSec ) );
			hudInfoRefs.shorDesc.text = cLocale.Instance.GetStringWithFormat("KEY_STAMINA_INFO_SHORT_DESC",d);
		}
	}

	/// <summary>
	/// Reputation has no branch here, so that popup is parented to the HUD's root transform instead
	/// of a stat widget.
	/// </summary>
	Transform GetParent( DialogType type ){
		if( type == DialogType.level ){
			return cHUD.Instance.hudRefs.level.transform.parent;
		}else if( type == DialogType.energy ){
			return cHUD.Instance.hudRefs.energy.transform.parent;
		}else if( type == DialogType.stamina ){
			return cHUD.Instance.hudRefs.stamina.transform.parent;
		}
		return cHUD.Instance.hudRefs.transform;
	}

	/// <summary>
	/// Timer ticks are dropped unless the popup was last opened for stamina.
	/// </summary>
	public void UpdateStaminaTimer( string time ){

		if( dialogType != DialogType.stamina ){
			return;
		}

		Dictionary<string,string> d = new Dictionary<string, string>();
		d.Add("FMT_TIMER", time );
		hudInfoRefs.shorDesc.text = cLocale.Instance.GetStringWithFormat("KEY_STAMINA_INFO_SHORT_DESC",d);
	}

	public void UpdateEnergyTimer( string time ){

		if( dialogType != DialogType.energy ){
			return;
		}

		Dictionary<string,string> d = new Dictionary<string, string>();
		d.Add("FMT_TIMER", time );
		hudInfoRefs.shorDesc.text = cLocale.Instance.GetStringWithFormat("KEY_ENERGY_INFO_SHORT_DESC",d);

	}
	public void Close(){

		this.isOpen = false;
		// The prefab instance is destroyed rather than hidden, which forces Open to instantiate it
		// again next time.
		Destroy( this.hudInfoRefs.gameObject );
	}
}
