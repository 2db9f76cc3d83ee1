/*
 * English and Chinese buttons forward the language choice to cLanguageSelect.
 */
using UnityEngine;

public class eLanguageSelect : MonoBehaviour {
	public void EnglishButtonClicked(){
		cLanguageSelect.Instance.SwitchToEnglish();
	}
	
	public void ChineseButtonClicked(){
		cLanguageSelect.Instance.SwitchToChinese();
	}
}
