using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;
using DarkTonic.MasterAudio;

/// <summary>
/// This is the Localizer
///  This class provides access to content of Localization.csv file.
///  to Add new tokens simply modify the CSV file
/// </summary>
public class cLocale : Singleton<cLocale> 
{
    #region Constants and Statics

    public const int defaultLangIndex = 0;

    public string userLanguage;

    #endregion

    #region Public members

    public int selectedLang;
    public int selectedLangColumn;
    public int selectedLangFontSizeColumn;

    #endregion

    #region Private members
    
    private UIFont refFont;
    private UIFont refFontWithoutStroke;
    private Dictionary<string, string[]> languageDict = new Dictionary<string, string[]>();

    #endregion

    /// <summary>
    /// Protected constructor to prevent initialization.
    /// </summary>
    protected cLocale() {}

    /// <summary>
    /// Load the language dictionary of all languages by reading the localize.csv file.
    /// It also switches the font needed for selected langauge.
    /// </summary>
	public void Initialize()
    {
        languageDict = CSVReader.GetLanguagesDictionary("Localization");

        // SetServerLanguage reads selectedLang, so this assignment must come before it; a language
        // other than English, Chinese or French leaves userLanguage unchanged.
        selectedLang = cPlayerPrefs.Instance.Language;

        //Set the language and font for the language.
        SetServerLanguage();
        SelectLanguage(selectedLang);
	}

    /// <summary>
    /// Set the current language and the index used to read the language.
    /// </summary>
    /// <param name="currentLang">Language</param>
    public void SetCurrentLanguage(int currentLang)
    {
        if(selectedLang == defaultLangIndex)
		{
			selectedLang = (int)SystemLanguage.English;
		}
		// Whatever the check above set, selectedLang always ends up as currentLang.
		selectedLang = currentLang;
        // currentLang must be a valid index into LANG_COLUMNS, or this throws.
        selectedLangColumn = gLocale.LANG_COLUMNS[selectedLang];
        // The font-size column always sits directly after the language's text column, so the table
        // must keep each language as a text/size column pair.
        selectedLangFontSizeColumn = selectedLangColumn + 1;
    }
    /// <summary>
    /// Gets the selected language string ,whislt sending it to the server.
    /// </summary>
    public void SetServerLanguage()
    {
        switch (selectedLang)
        {
            case (int)SystemLanguage.English:
                userLanguage = kGlobalConstants.LANGUAGE_KEY_ENGLISH;
                break;

            case (int)SystemLanguage.Chinese:
                userLanguage = kGlobalConstants.LANGUAGE_KEY_CHINESE;
                break;

            case (int)SystemLanguage.French:
                userLanguage = "lang_french";
                break;
        }
    }

    /// <summary>
    /// Sets the language and fonts after the language is selected.
    /// </summary>
    /// <param name="selectedLang">Selected lang.</param>
	public void SelectLanguage(int selectedLang)
	{
		// The choice is saved first so SetLocalTexture, which reads the saved value rather than
		// selectedLang, picks matching images.
		cPlayerPrefs.Instance.Language = selectedLang;
	    // Languages are stored as SystemLanguage values, so the int casts straight to Master
	    // Audio's language.
	    MasterAudio.DynamicLanguage = (SystemLanguage)selectedLang;
		SetCurrentLanguage(selectedLang);	
        SwitchFont(selectedLang);
	}

    /// <summary>
    /// Downloads the language dictionary file and updates the dictionary with downloaded file.
    /// </summary>
    public void DownloadLanguageDictionary()
    {
        // Downloads only when the server reports a newer table than the one recorded locally;
        // otherwise loading moves straight on.
        if (cData.Instance.GameData.LocalizationVersion > cPlayerPrefs.Instance.LocalizationVersion)
        {
            if (cServerHelper.Instance.CheckInternet() == true)
            {
                StartCoroutine(DownloadAndUpdateLanguagesDictionary());
            }
            else
            {
                // Retry calls DownloadLanguageDictionary again, so the version and connection
                // checks repeat until a connection is found.
                cErrorDialog.Instance.ShowInternetError(cErrorDialog.Action.Retry,
                                            new cErrorDialog.CallBack(InternetCallBackFailure));
            }
        }
        else
        {
            cLoading.Instance.ExecuteLoadingPhase(kLoading.LOADING_PHASE.LoadIso);
        }
    }

    /// <summary>
    /// Calls back for Internet error.
    /// </summary>
    public void InternetCallBackFailure()
    {
        DownloadLanguageDictionary();
    }
    /// <summary>
    /// Download the language dictionary from server URL.
    /// </summary>
    IEnumerator DownloadAndUpdateLanguagesDictionary()
    {
        string url = cData.Instance.GameData.DownloadURL + "/Localization.txt";

        using (WWW www = new WWW(url))
        {
            yield return www;

            //if there is some download error show the error
            if(www.error != null)
            {
                // On a download error the loading phase is not advanced, and the previous
                // dictionary stays in use.
                cErrorHandler.Instance.DownloadImageError(www.error);
            }
            else
            {
                byte[] data = www.bytes;
                // The downloaded table replaces the whole dictionary, so keys absent from it can
                // no longer be looked up.
                languageDict = CSVReader.UpdateLanguagesDictionary(data);
                www.Dispose();
            
                cLoading.Instance.ExecuteLoadingPhase(kLoading.LOADING_PHASE.LoadIso);
            }
        }
    }
    public void SetLocalTexture(string key, UITexture textureToLocalise, bool autoAdjustSize = true)
    {
        // The image key is the text key with the saved language number appended, so the lookup
        // table needs one entry per key and language.
        string textureName = key + cPlayerPrefs.Instance.Language;
        Texture tex = Resources.Load(gLocaleImages.textureNames[textureName]) as Texture;
        if(tex == null)
        {
            // A texture name that loads nothing falls back to a shared placeholder image; a key
            // missing from textureNames still throws.
            tex = Resources.Load(gLocaleImages.textureNames["KEY_IMG_NOT_FOUND"]) as Texture;
        }
        textureToLocalise.mainTexture = tex;
        if(autoAdjustSize == true)
        {
            // Resizes the widget to the texture's own pixel size, since localised images may
            // differ in size per language.
            textureToLocalise.MakePixelPerfect();
        }
    }

    public void SetLabelString(string key, UILabel lbl)
    {
        if(lbl == null)
        {
            return;
        }

        try
        {
            // A cell holding exactly "-" means no translation for this language; column 0 is then
            // shown instead, so a key is never left blank.
            if(languageDict[key][selectedLangColumn] != "-")
            {
                lbl.text = languageDict[key][selectedLangColumn];
            }
            else
            {
                lbl.text = languageDict[key][0];
            }
        }
        catch(KeyNotFoundException e)
        {
            lbl.text = "N/A";
            Debug.LogError("Could not find key " + key + " in cLocal.SetLabelString(string, UILabel)");
            Debug.LogError(e.StackTrace);
            return;
        }
        // A size of 0 leaves the label's current scale alone; any other value first resets scale
        // to one so repeated calls do not compound, e.g. 1.2 twice gives 1.2, not 1.44.
        if(float.Parse(languageDict[key][selectedLangFontSizeColumn]) != 0)
        {
            lbl.transform.localScale = Vector3.one;
            lbl.transform.localScale *= float.Parse(languageDict[key][selectedLangFontSizeColumn]);
        }
    }

    public void SetLabelString(string key, UnityEngine.UI.Text lbl)
    {
        if(lbl == null)
        {
            return;
        }

        try
        {
            if (languageDict[key][selectedLangColumn] != "-")
            {
                lbl.text = languageDict[key][selectedLangColumn];
            }
            else
            {
                lbl.text = languageDict[key][0];
            }
        }
        catch (KeyNotFoundException e)
        {
            lbl.text = "N/A";
            Debug.LogError("Could not find key " + key + " in cLocal.SetLabelString(string, Text)");
            Debug.LogError(e.StackTrace);
            return;
        }
        if(float.Parse(languageDict[key][selectedLangFontSizeColumn]) != 0)
        {
            lbl.transform.localScale = Vector3.one;
            lbl.transform.localScale *= float.Parse(languageDict[key][selectedLangFontSizeColumn]);
        }
    }

    public string GetString(string key)
    {
        try
        {
            if (languageDict[key][selectedLangColumn] != "-")
            {
                return languageDict[key][selectedLangColumn];
            }
            else
            {
                return languageDict[key][0];
            }
        }
        catch (KeyNotFoundException e)
        {
            Debug.LogError("Could not find key " + key + " in cLocal.GetString(string key)");
            Debug.LogError(e.StackTrace);
            return "N/A";
        }
    }
    /// <summary>
    /// Gets the localized dynamic strings from cData dictionary.
    /// This is very specific to area names.
    /// </summary>
    /// <returns>The localized area.</returns>
    /// <param name="multiLingialDictionary">Dictionary of the area name in each language.</param>
    /// <param name="dynamicString">The English area name.</param>
    public string GetLocalizedDynamicString(Dictionary<string,object> multiLingialDictionary, string dynamicString)
    {
        if(multiLingialDictionary == null || dynamicString == null)
        {
            return "N/A";
        }
        // English returns the passed-in name unchanged; other languages read their entry from the
        // dictionary, and any language besides English and Chinese gets "N/A".
        if(selectedLang == (int)SystemLanguage.English)
        {
            return dynamicString;
        }
        else if(selectedLang == (int)SystemLanguage.Chinese)
        {
            // Throws if the dictionary has no "lang_chinese" entry.
            return multiLingialDictionary[kGlobalConstants.LANGUAGE_KEY_CHINESE].ToString();
        }
        return "N/A";
    }

    /// <summary>
    /// Gets the localized strings from cData dictionary.
    /// This is very specific to area names.
    /// </summary>
    /// <returns>The localized area.</returns>
    /// <param name="multiLingialDictionary">Dictionary of the area name in each language.</param>
    public string GetLocalizedStringFromDictionary(Dictionary<string, object> multiLingialDictionary)
    {
        if (multiLingialDictionary == null)
        {
            return "N/A";
        }
        if (selectedLang == (int)SystemLanguage.English)
        {
            return multiLingialDictionary[kGlobalConstants.LANGUAGE_KEY_ENGLISH].ToString();
        }
        else if (selectedLang == (int)SystemLanguage.Chinese)
        {
            return multiLingialDictionary[kGlobalConstants.LANGUAGE_KEY_CHINESE].ToString();
        }
        return "N/A";
    }
    public string GetStringWithFormat(string key, Dictionary<string, string> fmtDataDictionary)
    {
        string str = GetString(key);
        // Replacements run in dictionary order, so a placeholder that contains another
        // placeholder's text can be altered by an earlier entry.
        foreach(KeyValuePair<string, string> entry in fmtDataDictionary)
        {
            str = str.Replace(entry.Key, entry.Value);
        }

        return str;
    }

    /// <summary>
    /// Switchs the font according to the language.
    /// </summary>
    /// <param name="lang">Selected Language</param>
    void SwitchFont(int lang)
    {
        // The reference fonts are loaded once and reused; their replacement is what every label
        // drawing with them shows, so switching here updates all such labels at once.
        if(refFont == null)
        {
            refFont = Resources.Load<UIFont>("Fonts/RefFont");
        }
        if(refFontWithoutStroke == null)
        {
            refFontWithoutStroke = Resources.Load<UIFont>("Fonts/RefFontWithoutStroke");
        }
        switch(lang)
        {
        case (int)SystemLanguage.English:
            refFont.replacement = Resources.Load<UIFont>("Fonts/English Font");
            refFont.material = Resources.Load<Material>("Fonts/English Font");
            refFontWithoutStroke.replacement = Resources.Load<UIFont>("Fonts/berlinSansFbWithoutStroke");
            refFontWithoutStroke.material = Resources.Load<Material>("Fonts/berlinSansFbWithoutStroke");
                break;

        case (int)SystemLanguage.Chinese:
            refFont.replacement = Resources.Load<UIFont>("Fonts/Chinese Font");
            // Chinese keeps the reference fonts' current materials and sets both to the same font,
            // since no stroke-free variant is loaded for it.
            refFontWithoutStroke.replacement = Resources.Load<UIFont>("Fonts/Chinese Font");
                break;

        // French keeps whatever fonts were last set.
        case (int)SystemLanguage.French:
                break;
        }
    }
}
