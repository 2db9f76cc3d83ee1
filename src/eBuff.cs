/*
 * Caches the sibling rBuff in Start and hands it to cBuffsHelper when the buff icon is clicked.
 */
using UnityEngine;

public class eBuff : MonoBehaviour {
	
	rBuff itemRef;

	public void Start() {
		itemRef = gameObject.GetComponent<rBuff>();



	}

	public void OnClick() {
		Singleton<cBuffsHelper>.Instance.BuffClicked(itemRef);
	}
}
