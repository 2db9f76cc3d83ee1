using UnityEngine;

/// <summary>
/// GenericHelper: tab and price helpers for NGUI widgets.
/// </summary>
public static partial class GenericHelper
{
	private static readonly Color SELECTED_TAB_TEXT_COLOR = Color.white;
	private static readonly Color UNSELECTED_TAB_TEXT_COLOR = new Color(0.6f, 0.6f, 0.6f);
	private static readonly Color LESS_CURRENCY_TEXT_COLOR = Color.red;

	private const string SELECTED_TAB_SPRITE = "tabSelected";
	private const string UNSELECTED_TAB_SPRITE = "tabUnselected";

	public static void SetSelectedTabTextColor(UILabel label)
	{
		label.color = SELECTED_TAB_TEXT_COLOR;
	}

	public static void SetUnselectedTabTextColor(UILabel label)
	{
		label.color = UNSELECTED_TAB_TEXT_COLOR;
	}

	/// <summary>
	/// Marks a price the player cannot pay; callers set the colour back themselves.
	/// </summary>
	public static void SetLessCurrencyTextColor(UILabel label)
	{
		label.color = LESS_CURRENCY_TEXT_COLOR;
	}

	public static void SelectTab(UIButton tab, UILabel label)
	{
		tab.normalSprite = SELECTED_TAB_SPRITE;
		SetSelectedTabTextColor(label);
	}

	public static void UnSelectTab(UIButton tab, UILabel label)
	{
		tab.normalSprite = UNSELECTED_TAB_SPRITE;
		SetUnselectedTabTextColor(label);
	}
}
