/*
 * Builds and drives the zone map. Open instantiates the current zone's prefab under the HUD
 * camera, pushes it on the view stack, and fills in the title and hub slots. UpdateZoneMap sets
 * each slot to locked, unlocked with progress, or completed, using cZone's hub list; hub index i
 * drives slot i in every rZone list. ShowNotifyingPopup plays a short fade on one slot, and Close
 * pops and destroys the instance. zoneRef, zonePrefab and currentZone are set together in Open and
 * cleared together in Close.
 */
using System;
using DG.Tweening;
using UnityEngine;

public class cZoneView : Singleton<cZoneView>
{
    private rZone zoneRef;
    private mZone currentZone;
    private GameObject zonePrefab;

    protected cZoneView() { }

    public void Open() {
        currentZone = Singleton<cZone>.Instance.CurrentZone;

		string zonePrefabPath = GenericHelper.GetValue(kQuests.ZONES, currentZone.ItemID);
		
		// The path is the ZONES entry for the zone's ItemID. If no prefab exists there,
		// Resources.Load returns null and Instantiate throws.
		zonePrefab = UnityEngine.Object.Instantiate(Resources.Load(zonePrefabPath)) as GameObject;
   		// Setting parent keeps the world transform, so the local position and scale are reset to
   		// put the view at the camera's origin at unit size.
   		zonePrefab.transform.parent = Singleton<cHUD>.Instance.hudRefs.camera.transform;
		zonePrefab.transform.localPosition = Vector3.zero;
		zonePrefab.transform.localScale = Vector3.one;
		
		zoneRef = zonePrefab.GetComponent<rZone>();
		
		PushZoneView();
		
		Init();
    }
    
    public void PushZoneView() {
    	Singleton<cViewStack>.Instance.PushView(zonePrefab, Singleton<cZone>.Instance.Back, ViewScreen.FullScreen);
    }

    private void Init() {
		zoneRef.titleLabel.text = Singleton<cLocale>.Instance.GetLocalizedDynamicString(currentZone.MultiLingualItemName, currentZone.ItemName);
		UpdateZoneMap();	
	}
	
	public void UpdateZoneMap() {
		// Each slot's state depends on its parent hub: the first hub in the list whose ItemID
		// equals ParentHub decides. A root hub (ParentHub -1) matches the first element at once.
		for(int i = 0; i < Singleton<cZone>.Instance.ZoneSpecificHubs.Count; i++) {
			mHub hub = Singleton<cZone>.Instance.ZoneSpecificHubs[i];
			
			zoneRef.hubNameLabel[i].text = Singleton<cLocale>.Instance.GetLocalizedDynamicString(hub.MultiLingualItemName, hub.ItemName);
		
			foreach(mHub hubInList in Singleton<cZone>.Instance.ZoneSpecificHubs) {
				if(hub.ParentHub == -1 || hub.ParentHub == hubInList.ItemID) {
					// A slot opens only when its parent is completed or it is a root. So a
					// completed hub under an incomplete parent shows locked, and if no hub matches
					// ParentHub, the slot keeps its current icons.
					if(hubInList.IsCompleted || hub.ParentHub == -1 ) {
						if(hub.IsCompleted) {
							LoadCompletedHubIcon(i);
						}else {
							LoadUnlockedHubIcon(i, hub);	
						}
					}
					else {
						LoadLockedHubIcon(i);						
					}
					break;
				}
			}
		}
	}
	
	void LoadUnlockedHubIcon(int hubNumber, mHub currentHub) {
		NGUITools.SetActive(zoneRef.hubCompletedIconList[hubNumber].gameObject, false);
		NGUITools.SetActive(zoneRef.hubIconList[hubNumber].gameObject, true);
		
		NGUITools.SetActive(zoneRef.hubProgressBarHolderList[hubNumber].gameObject, true);
		NGUITools.SetActive(zoneRef.hubLockedIconList[hubNumber].gameObject, false);
		NGUITools.SetActive(zoneRef.notifyingPopupList[hubNumber].gameObject, false);
		
		// The float cast avoids integer division: 3 completed quests give 0.3 fill, and the int
		// cast turns 30.0 into "30%".
		float progress = ((float)Singleton<cZone>.Instance.NumberOfQuestsCompleted(currentHub.ItemID)) / kQuests.TOTAL_QUEST_COUNT_PER_HUB;
		zoneRef.hubProgressBarList[hubNumber].fillAmount = progress;
        int progressPercentage = (int)(progress * 100);
		zoneRef.hubProgressPercentageLabelList[hubNumber].text = progressPercentage + "%";
	}
	
	void LoadLockedHubIcon(int hubNumber) {
		NGUITools.SetActive(zoneRef.hubCompletedIconList[hubNumber].gameObject, false);
		NGUITools.SetActive(zoneRef.hubIconList[hubNumber].gameObject, false);
		
		NGUITools.SetActive(zoneRef.hubLockedIconList[hubNumber].gameObject, true);
		NGUITools.SetActive(zoneRef.notifyingPopupList[hubNumber].gameObject, false);
	}
	
	void LoadCompletedHubIcon(int hubNumber) {
		NGUITools.SetActive(zoneRef.hubCompletedIconList[hubNumber].gameObject, true);
		NGUITools.SetActive(zoneRef.hubIconList[hubNumber].gameObject, true);
		
		NGUITools.SetActive(zoneRef.hubProgressBarHolderList[hubNumber].gameObject, false);
		NGUITools.SetActive(zoneRef.hubLockedIconList[hubNumber].gameObject, false);
		NGUITools.SetActive(zoneRef.notifyingPopupList[hubNumber].gameObject, false);
	}
	
	public void ShowNotifyingPopup(int hubTapped) {
		// Stops any running popup fade, because the loop below resets every popup to hidden at
		// alpha 0.
		DOTween.Kill("FADE_ANIM");
		
		for(int i = 0; i < zoneRef.notifyingPopupList.Count; i++) {
			NGUITools.SetActive(zoneRef.notifyingPopupList[i].gameObject, false);
			NGUITools.SetActive(zoneRef.notifyingPopupLabelList[i].gameObject, false);
			
			zoneRef.notifyingPopupList[i].alpha = 0.0f;
		}
	
		NGUITools.SetActive(zoneRef.notifyingPopupList[hubTapped].gameObject, true);
		NGUITools.SetActive(zoneRef.notifyingPopupLabelList[hubTapped].gameObject, true);
		
		Singleton<cLocale>.Instance.SetLabelString("KEY_UNLOCK_HUB_NOTIFICATION", zoneRef.notifyingPopupLabelList[hubTapped]);
		
		// Fades in over 0.25 s, holds for 1.75 s, then fades out over 0.25 s: 2.25 s in all. The
		// popup stays active at alpha 0 afterwards.
		var seq = DOTween.Sequence();
        
        seq.Append(DOTween.ToAlpha(
								      () => zoneRef.notifyingPopupList[hubTapped].color, 
								      x => zoneRef.notifyingPopupList[hubTapped].color = x, 
								      1, 
								      0.25f
								   )
				  )
           .AppendInterval(1.75f)
           .Append(DOTween.ToAlpha(
								      () => zoneRef.notifyingPopupList[hubTapped].color, 
								      x => zoneRef.notifyingPopupList[hubTapped].color = x, 
								      0.0f, 
								      0.25f)
				  );

        seq.SetRecyclable(true);
        
		// Matches the id given to Kill above, so the next tap can stop this sequence.
		seq.SetId("FADE_ANIM");
		
		seq.Play(); 
	}
    
    public void Close() {
    	// A null zoneRef makes a second Close, or a Close before Open, do nothing. zoneRef sits on
    	// the instantiated prefab, so destroying its gameObject removes the whole zone view.
    	if(zoneRef != null) {
        	Singleton<cViewStack>.Instance.PopView(zonePrefab);
        	zonePrefab = null;
			
			GameObject.Destroy(zoneRef.gameObject);
			zoneRef = null;
			
			currentZone = null;
		}
    }
}
