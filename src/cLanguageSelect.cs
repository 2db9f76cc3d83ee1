/*
 * Localizes the language picker labels and switches the language. The English button selects
 * language id 10 and the Chinese button id 6, and each then calls cLoading.RetryConnection. The
 * switch methods do not use settingsRef.
 */
using UnityEngine;

public class cLanguageSelect : Singleton<cLanguageSelect>
{
	rSettings settingsRef;
    #region Internal Methods
    public void Open(rSettings settingsReference)
    {
        settingsRef = settingsReference;
        Singleton<cLocale>.Instance.SetLabelString("KEY_SELECT_LANGUAGE", settingsRef.selectLanguageLabel);
        Singleton<cLocale>.Instance.SetLabelString("KEY_ENGLISH", settingsRef.englishButtonLabel);
        Singleton<cLocale>.Instance.SetLabelString("KEY_CHINESE", settingsRef.chineseButtonLabel);
    }

	public void SwitchToEnglish()
	{
		Singleton<cLocale>.Instance.SelectLanguage(10);
        Singleton<cLoading>.Instance.RetryConnection();
	}

	public void SwitchToChinese()
	{
		Singleton<cLocale>.Instance.SelectLanguage(6);
        Singleton<cLoading>.Instance.RetryConnection();
    }
    #endregion

    #region Private Methods
    #endregion
}
