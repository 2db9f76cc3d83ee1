/*
 * Names and values shared by the analytics code: tutorial step parts joined by
 * cAnalyticsFormatter, event names, transaction labels, and a table mapping each event to its
 * Adjust token. Only events in that table reach Adjust through LogEvent. LogTransaction reads the
 * GEM_PURCHASE_SUCCESS entry, so that key must stay present.
 */
using UnityEngine;
using System.Collections.Generic;

// Constants
public static class kAnalytics {
	// Steps
	public const string CATEGORY_TUTORIAL = "tutorial";
	public const string SUB_CATEGORY_STEP = "step";
	public const string OUTCOME_START = "start";
	public const string OUTCOME_END = "end";
	
	// Events
	public const string GAME_LAUNCH = "GAME_LAUNCH";
	public const string TUTORIAL_START = "TUTORIAL_START";
	public const string TUTORIAL_END = "TUTORIAL_END";
	public const string DOMINION_LOAD = "DOMINION_LOAD";
	public const string GEM_MARKET_OPEN = "GEM_MARKET_OPEN";
	public const string GEM_PURCHASE_ATTEMPT = "GEM_PURCHASE_ATTEMPT";
	/// <summary>
	/// Adjust receives this event only from LogTransaction, with revenue; LogEvent never sends it
	/// there.
	/// </summary>
	public const string GEM_PURCHASE_SUCCESS = "GEM_PURCHASE_SUCCESS";
	
	// Transactions
	public const string CURRENCY_USD = "USD";
	public const string CART_STANDARD = "standardCart";
	public const string PRODUCT_TYPE_STANDARD = "standardProduct";
	public const string INVALID_PRODUCT_ID = "invalidProductId";
	
	// Event to adjust token
	public static readonly Dictionary<string, string> ADJUST_TOKENS = new Dictionary<string, string>() {
		{ GAME_LAUNCH, "YOUR_GAME_LAUNCH_TOKEN" },
		{ TUTORIAL_START, "YOUR_TUTORIAL_START_TOKEN" },
		{ TUTORIAL_END, "YOUR_TUTORIAL_END_TOKEN" },
		{ DOMINION_LOAD, "YOUR_DOMINION_LOAD_TOKEN" },
		{ GEM_MARKET_OPEN, "YOUR_GEM_MARKET_OPEN_TOKEN" },
		{ GEM_PURCHASE_ATTEMPT, "YOUR_GEM_PURCHASE_ATTEMPT_TOKEN" },
		{ GEM_PURCHASE_SUCCESS, "YOUR_GEM_PURCHASE_SUCCESS_TOKEN" }
	};
}
