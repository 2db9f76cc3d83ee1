/*
 * One script serves both the supply and the more button of a member row. The type field decides
 * whether a click sends supply to the member or opens more options with the member info taken from
 * the parent cell.
 */
using UnityEngine;

public class eMyAllianceMemberCell : MonoBehaviour {
	public enum ButtonType{
		supply=0,
		more
	};
	
	mAllianceMemberInfo info;
	public ButtonType type;
	
	
	void Start () {
		info = this.transform.parent.GetComponent<rMyAllianceMemberCell>().info;
	}
	
	public void OnClick(){
		if(type == ButtonType.supply){
			Singleton<cMyAllianceUpdated>.Instance.SendSupply(info.PlayerName);
		}
		else{
			Singleton<cMyAllianceUpdated>.Instance.OpenMoreOptions(info);
		}
	}
}
