/// <summary>
/// Supply types of an inbox package as the server sends them (kServer.GSV_SUPPLY_TYPE_*): a
/// collection task supply, a VIP tier-up gift and a welcome-back gift. mGiftSupply.Type holds the
/// value as text.
/// </summary>
public enum SupplyType
{
	COLLECTION_TASK_SUPPLY = kServer.GSV_SUPPLY_TYPE_REGULAR,
	VIP_GIFT = kServer.GSV_SUPPLY_TYPE_GIFT_FOR_VIP,
	WELCOME_BACK_GIFT = kServer.GSV_SUPPLY_TYPE_GIFT_RETENTION_INCENTIVE
}
