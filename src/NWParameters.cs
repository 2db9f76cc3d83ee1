/// <summary>
/// Network parameter keys for sell, income, message and news data. Each value is the same wire key
/// that the GSI_ constants of kServer hold for that field, so a reply read through these names and
/// one read through the literal keys find the same entries.
/// </summary>
public class NWParameters
{
	// TRANSACTIONS
	public const string	TXN_ID                           = "i55";
	public const string	USER                             = "i4";
	public const string	COINS                            = "i22";
	public const string	OBJ_OWN_COUNT                    = "i67";
	/// <summary>
	/// Holds "5005" (kServer.STATUS_SUCCESS) when the transaction went through.
	/// </summary>
	public const string	STATUS                           = "i8";

	// PRIVATE MESSAGES
	public const string	MESSAGE_ID                       = "i780";
	public const string	USER_NAME                        = "i31";
	public const string	MESSAGE_TYPE                     = "i435";
	public const string	HONOR_POINTS                     = "i3245";
	public const string	MESSAGE_BODY                     = "i431";
	public const string	MESSAGE_SUBJECT                  = "i433";
	public const string	LEVEL                            = "i28";
	public const string	FIGHTS_WON                       = "i27";
	public const string	DEFENSE_SCORE                    = "i3334";
	public const string	ARMY_SIZE                        = "i15";
	public const string	WAR_POINTS                       = "i455";
	public const string	BOUNTY_KILLS                     = "i24";
	public const string	TIMESTAMP                        = "i430";
	/// <summary>
	/// Local keys, written and read back only on this device; same text as kServer.JALVONOR_READ and
	/// kServer.JALVONOR_SHOWN.
	/// </summary>
	public const string	JALVONOR_READ                    = "JALVONOR_READ";
	public const string	JALVONOR_SHOWN                   = "JALVONOR_SHOWN";

	// NEWS
	public const string	NEWS_ID                          = "i163";
	public const string	NEWS_TIME                        = "i59";
	public const string	NEWS_TYPE                        = "i151";
	public const string	HEALTH_DAMAGE_ATTACKER           = "i3212";
	public const string	HEALTH_DAMAGE_DEFENDER           = "i3213";
	/// <summary>
	/// "5002" when the attacker won, "5003" (kServer.ATTACKER_LOST) when not.
	/// </summary>
	public const string	ATTACKER_WON                     = "i146";
}
