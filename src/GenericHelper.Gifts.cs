using System.Collections.Generic;
using System.Globalization;

/// <summary>
/// GenericHelper: order of the gifts and supplies.
/// </summary>
public static partial class GenericHelper
{
	/// <summary>
	/// Gifts and supplies by quality, best first, then by expiry, soonest first.
	/// </summary>
	public static List<mGiftSupply> SortOnQualityExpiry(Dictionary<string, object> giftSupplies)
	{
		List<mGiftSupply> list = GiftSupplyList(giftSupplies);
		list.Sort((a, b) => {
			int result = ToInt(b.Quality).CompareTo(ToInt(a.Quality));
			if (result == 0)
				result = ToInt(a.Expiry).CompareTo(ToInt(b.Expiry));
			return result;
		});
		return list;
	}

	/// <summary>
	/// VIP gifts by tier, lowest first.
	/// </summary>
	public static List<mGiftSupply> SortOnVipTier(Dictionary<string, object> giftSupplies)
	{
		List<mGiftSupply> list = GiftSupplyList(giftSupplies);
		list.Sort((a, b) => a.VipTier.CompareTo(b.VipTier));
		return list;
	}

	private static List<mGiftSupply> GiftSupplyList(Dictionary<string, object> giftSupplies)
	{
		List<mGiftSupply> list = new List<mGiftSupply>();
		if (giftSupplies != null)
		{
			foreach (KeyValuePair<string, object> kvp in giftSupplies)
			{
				mGiftSupply giftSupply = kvp.Value as mGiftSupply;
				if (giftSupply != null)
					list.Add(giftSupply);
			}
		}
		return list;
	}

	private static int ToInt(string text)
	{
		int value;
		int.TryParse(text, NumberStyles.Integer, CultureInfo.InvariantCulture, out value);
		return value;
	}
}
