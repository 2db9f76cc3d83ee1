/*
 * Holds guild and guild-war settings as plain properties: name and description length bounds,
 * costs, member and gift limits, war phase periods in plain and dd_ variants, flags, and a rank
 * settings list. The constructor sets nothing, so numbers start at 0 and the string and ArrayList
 * at null until a caller assigns them. Unlike the item classes it does not derive from mCMSItem.
 * Field types are mixed: periods, cooldown and protection time are floats, while limits, costs and
 * expiries are ints.
 */
using System.Collections;
public class mGuild
{

	/// <summary>
	/// Maximum and minimum lengths for the name and description are separate fields; nothing here
	/// checks that a minimum is at most its maximum.
	/// </summary>
	protected int guild_name_length ;
	protected int guild_desc_length ;
	protected int guild_name_min_length ;
	protected int guild_desc_min_length ;
	protected int guild_create_cost ;
	protected int guild_min_create_level ;
	/// <summary>
	/// The memebers spelling carries into the Guild_max_memebers property, so both must change
	/// together.
	/// </summary>
	protected int guild_max_memebers ;
	protected int guild_max_Vp_Count;
	protected int guild_rename_cost ;
	protected int guild_pageSize ;
	protected int guild_gift_send_max ;
	protected int guild_gift_open_max ;
	/// <summary>
	/// The expiry values are plain ints; no unit conversion happens in this class.
	/// </summary>
	protected int guild_gift_expire_min ;
	protected int guild_supply_expire_min;
	/// <summary>
	/// ArrayList holds untyped elements, so readers of Guild_ranksSettingArray must cast each
	/// entry, and the getter returns the same list object rather than a copy.
	/// </summary>
	protected ArrayList guild_ranksSettingArray;
	
	/// <summary>
	/// The plain and dd_ war periods are held as two pairs; this class stores both and does not
	/// choose between them.
	/// </summary>
	protected float war_prepare_period ;
	protected float war_battle_period ;
	
	protected float dd_war_prepare_period ;
	protected float dd_war_battle_period ;
	
	protected float war_history_period ;
    protected int coinsToDiamonds; /*- Rate in guild war to convert coins to diamonds. */
	protected int guild_min_member_for_war ;

	/// <summary>
	/// These flags are ints rather than bools, and this class gives no meaning to any particular
	/// value.
	/// </summary>
	protected int  betaFlag;
	protected int  doubleDiamondsFlag;

    /// <summary>
    /// This flag is a string, unlike the int flags above, and is stored without any parsing.
    /// </summary>
    protected string guild_prep_lock_flag;
    
    protected int  guild_force_war_cost;
    protected int  guild_war_stamina_limit;
    protected float guild_force_War_cooldownduration;
    protected float guild_war_protectionTime; /*- GUILD shield expire time.*/
    public mGuild()
    {
	

    }

	/// <summary>
	/// Properties are declared in no fixed order relative to the fields, so look each one up by
	/// name.
	/// </summary>
	public int Guild_desc_min_length {
		get {
			return this.guild_desc_min_length;
		}
		set {
			guild_desc_min_length = value;
		}
	}

	public int Guild_create_cost {
		get {
			return this.guild_create_cost;
		}
		set {
			guild_create_cost = value;
		}
	}

	public int Guild_min_create_level {
		get {
			return this.guild_min_create_level;
		}
		set {
			guild_min_create_level = value;
		}
	}

	public int Guild_name_length {
		get {
			return this.guild_name_length;
		}
		set {
			guild_name_length = value;
		}
	}

	public float Guild_war_protectionTime {
		get {
			return this.guild_war_protectionTime;
		}
		set {
			guild_war_protectionTime = value;
		}
	}

	public float Guild_force_War_cooldownduration {
		get {
			return this.guild_force_War_cooldownduration;
		}
		set {
			guild_force_War_cooldownduration = value;
		}
	}

	public int Guild_war_stamina_limit {
		get {
			return this.guild_war_stamina_limit;
		}
		set {
			guild_war_stamina_limit = value;
		}
	}

	public int Guild_force_war_cost {
		get {
			return this.guild_force_war_cost;
		}
		set {
			guild_force_war_cost = value;
		}
	}

	public string Guild_prep_lock_flag {
		get {
			return this.guild_prep_lock_flag;
		}
		set {
			guild_prep_lock_flag = value;
		}
	}
	public float War_prepare_period {
		get {
			return this.war_prepare_period;
		}
		set {
			war_prepare_period = value;
		}
	}

	public float Dd_war_battle_period {
		get {
			return this.dd_war_battle_period;
		}
		set {
			dd_war_battle_period = value;
		}
	}

	public int DoubleDiamondsFlag {
		get {
			return this.doubleDiamondsFlag;
		}
		set {
			doubleDiamondsFlag = value;
		}
	}

	public int Guild_min_member_for_war {
		get {
			return this.guild_min_member_for_war;
		}
		set {
			guild_min_member_for_war = value;
		}
	}

	public int BetaFlag {
		get {
			return this.betaFlag;
		}
		set {
			betaFlag = value;
		}
	}

	public int Guild_max_Vp_Count {
		get {
			return this.guild_max_Vp_Count;
		}
		set {
			guild_max_Vp_Count = value;
		}
	}

	public int CoinsToDiamonds {
		get {
			return this.coinsToDiamonds;
		}
		set {
			coinsToDiamonds = value;
		}
	}

	public float War_history_period {
		get {
			return this.war_history_period;
		}
		set {
			war_history_period = value;
		}
	}

	public float War_battle_period {
		get {
			return this.war_battle_period;
		}
		set {
			war_battle_period = value;
		}
	}

	public float Dd_war_prepare_period {
		get {
			return this.dd_war_prepare_period;
		}
		set {
			dd_war_prepare_period = value;
		}
	}

	public int Guild_supply_expire_min {
		get {
			return this.guild_supply_expire_min;
		}
		set {
			guild_supply_expire_min = value;
		}
	}

	/// <summary>
	/// The setter replaces the stored reference and accepts null, which leaves later readers with
	/// no list.
	/// </summary>
	public ArrayList Guild_ranksSettingArray {
		get {
			return this.guild_ranksSettingArray;
		}
		set {
			guild_ranksSettingArray = value;
		}
	}

	public int Guild_max_memebers {
		get {
			return this.guild_max_memebers;
		}
		set {
			guild_max_memebers = value;
		}
	}

	public int Guild_gift_expire_min {
		get {
			return this.guild_gift_expire_min;
		}
		set {
			guild_gift_expire_min = value;
		}
	}

	public int Guild_gift_open_max {
		get {
			return this.guild_gift_open_max;
		}
		set {
			guild_gift_open_max = value;
		}
	}

	public int Guild_desc_length {
		get {
			return this.guild_desc_length;
		}
		set {
			guild_desc_length = value;
		}
	}

	public int Guild_gift_send_max {
		get {
			return this.guild_gift_send_max;
		}
		set {
			guild_gift_send_max = value;
		}
	}

	public int Guild_pageSize {
		get {
			return this.guild_pageSize;
		}
		set {
			guild_pageSize = value;
		}
	}

	public int Guild_rename_cost {
		get {
			return this.guild_rename_cost;
		}
		set {
			guild_rename_cost = value;
		}
	}

	public int Guild_name_min_length {
		get {
			return this.guild_name_min_length;
		}
		set {
			guild_name_min_length = value;
		}
	}
}
