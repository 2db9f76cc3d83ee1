/*
 * Closes the HUD info popup on outside clicks. Each frame with a left-button press, it raycasts
 * from UICamera.mainCamera through the mouse position and passes the hit object to Clicked. Clicks
 * that hit nothing are ignored.
 */
using UnityEngine;


public class eHudInfo : MonoBehaviour {

	
	RaycastHit  hit;
	Ray ray;

	public void Clicked( GameObject obj){

		
		// Closing happens only while the popup is open and the hit object does not carry the
		// popup's own tag.
		if( cHudInfo.Instance.isOpen && !obj.CompareTag( cHudInfo.Instance.hudInfoRefs.gameObject.tag ) ){

			// Hits on objects tagged like the level, energy or stamina widgets' parents return
			// early, so the popup stays open.
			if(obj.CompareTag( cHUD.Instance.hudRefs.level.transform.parent.tag ) ||
			   obj.CompareTag( cHUD.Instance.hudRefs.energy.transform.parent.tag ) ||
			   obj.CompareTag( cHUD.Instance.hudRefs.stamina.transform.parent.tag ) )return;
			cHudInfo.Instance.Close();
		}
	}
	
	
	public void Update(){
		if( Input.GetMouseButtonDown(0) ){
			ray = UICamera.mainCamera.ScreenPointToRay(Input.mousePosition);
			if( Physics.Raycast (ray, out hit) ){
				this.Clicked( hit.collider.gameObject);
				
			}
		}
	}

}
