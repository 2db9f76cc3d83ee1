/// <summary>
/// Login languages. The values are the SystemLanguage numbers that cPlayerPrefs.Language stores
/// and cLocale.SelectLanguage takes (Chinese 6, English 10, ChineseTraditional 41), so a stored
/// language finds its column in gLocale.LANG_COLUMNS.
/// </summary>
public enum Gateway_Login
{
	LANG_CHINESE_SIMP = 6,
	LANG_ENGLISH = 10,
	LANG_CHINESE_TRAD = 41
}
