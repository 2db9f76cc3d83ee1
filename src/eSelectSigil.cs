/*
 * Each sigil button carries its own id. A click plays the button sound and passes that id and the
 * button's transform to cSelectSigil.
 */
using UnityEngine;

public class eSelectSigil : MonoBehaviour {
	
	public int id;
	
	public void OnClick(){
		Singleton<cAudioUtilities>.Instance.PlaySfxButtonPress();
		Singleton<cSelectSigil>.Instance.SelectSigil(id, this.gameObject.transform);
	}
	public void Close(){
		Singleton<cSelectSigil>.Instance.Close();
	}
}
