/// <summary>
/// Keys of a claimed event reward. The reward block holds gems, skill points, items keyed by
/// instance id and heroes keyed by instance id, under the same wire keys that kServer's GSI_
/// constants give those fields.
/// </summary>
public class JSON_ID
{
	public const string	EVENT_REWARD                     = "i3373";
	public const string	GEM_VAL                          = "i17";
	public const string	SKILL_POINTS                     = "i21";
	public const string	EVENT_ITEMS                      = "i62";
	public const string	EVENT_HEROES                     = "i3160";
	/// <summary>
	/// A hero's base id, the key of its entry in GameData.HeroBaseItems.
	/// </summary>
	public const string	HERO_TYPE                        = "i57";
}
