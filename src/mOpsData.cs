/// <summary>
/// Holds a flat set of tuning values grouped by the asn, hst and sab prefixes, plus a few loose
/// settings. Each value is kept in a protected field and exposed through a public read-write
/// property of matching name. No constructor is declared, so a new instance starts with every float
/// at 0, attack_cap at 0 and both flags false until a caller sets them. The setters store the given
/// value as is, with no range checks, no pairing of min and max fields and no side effects, so any
/// rules between values must be kept by the code that fills and reads them. Being protected, the
/// fields can also be written directly by a subclass, bypassing the properties.
/// </summary>
public class mOpsData
{
    // Attacker Points
    protected bool ops_recal_pvpData_flag;
    /// <summary>
    /// energy_to_xp_ratio carries none of the group prefixes and is reached only through
    /// Energy_to_xp_ratio.
    /// </summary>
    protected float energy_to_xp_ratio;
    protected float asn_energy_cost;
    protected float asn_min_mob_size;
    protected float asn_level_to_mob_ratio;
    /// <summary>
    /// The prefix here is ans, not asn, and its property Ans_level_diff_max keeps that spelling, so
    /// searches for asn members will miss it.
    /// </summary>
    protected float ans_level_diff_max;
    /// <summary>
    /// Nothing keeps asn_level_factor_min at or below asn_level_factor_max; either may be set to
    /// any float, including a negative one.
    /// </summary>
    protected float asn_level_factor_min;
    protected float asn_level_factor_max;
    protected float asn_mob_size_protection;
    protected float asn_discount;


    // Hitlist
    protected float hst_energy_cost;
    /// <summary>
    /// hst_income_steal_ratio and hst_income_recovery_ratio further down are independent floats;
    /// setting one does not change the other.
    /// </summary>
    protected float hst_income_steal_ratio;

    /// <summary>
    /// The bld size pair and the size factor pair below are four separate fields, with no link
    /// enforced between a size bound and a factor bound.
    /// </summary>
    protected float hst_bld_size_min;
    protected float hst_bld_size_max;
    protected float hst_size_factor_min;
    protected float hst_size_factor_max;

    /// <summary>
    /// As in the other groups, the level diff max and the level factor min and max are stored
    /// separately and never compared here.
    /// </summary>
    protected float hst_level_diff_max;
    protected float hst_level_factor_min;
    protected float hst_level_factor_max;
    protected float hst_income_recovery_ratio;
    
    // Sabotage
    protected float sab_energy_cost;
    /// <summary>
    /// sab_repair_cost_ratio, like every ratio here, is stored unscaled; this class applies no
    /// multiplier or limit to it.
    /// </summary>
    protected float sab_repair_cost_ratio;

    protected float sab_size_factor_min;
    protected float sab_size_factor_max;


    /// <summary>
    /// The sab group has a defense block that the hst group lacks: a single max followed by its own
    /// factor min and max.
    /// </summary>
    protected float sab_defense_max;
    protected float sab_defense_factor_min;
    protected float sab_defense_factor_max;

    protected float sab_level_diff_max;
    protected float sab_level_factor_min;
    protected float sab_level_factor_max;

    /// <summary>
    /// sab_building_size_max has no matching min field, unlike the hst building size bounds.
    /// </summary>
    protected float sab_building_size_max;

    /// <summary>
    /// enableOpsGui is not read anywhere in this class; it only holds the value for other code.
    /// </summary>
    protected bool enableOpsGui;
    /// <summary>
    /// attack_cap is the only int among the numeric settings, so a fractional value cannot be
    /// stored in it.
    /// </summary>
    protected int attack_cap;

    /// <summary>
    /// Properties appear in no grouped order; each returns its field and its setter assigns the
    /// field, with no validation or event.
    /// </summary>
    public float Hst_level_diff_max
    {
        get
        {
            return this.hst_level_diff_max;
        }

        set
        {
            this.hst_level_diff_max = value;
        }
    }

    public float Sab_level_factor_min
    {
        get
        {
            return this.sab_level_factor_min;
        }

        set
        {
            this.sab_level_factor_min = value;
        }
    }

    /// <summary>
    /// Attack_cap passes int values through unchanged, so the setter accepts a zero or negative
    /// cap.
    /// </summary>
    public int Attack_cap
    {
        get
        {
            return this.attack_cap;
        }

        set
        {
            this.attack_cap = value;
        }
    }

    public bool EnableOpsGui
    {
        get
        {
            return this.enableOpsGui;
        }

        set
        {
            this.enableOpsGui = value;
        }
    }

    public float Hst_energy_cost
    {
        get
        {
            return this.hst_energy_cost;
        }

        set
        {
            this.hst_energy_cost = value;
        }
    }

    public float Sab_defense_max
    {
        get
        {
            return this.sab_defense_max;
        }

        set
        {
            this.sab_defense_max = value;
        }
    }

    public float Sab_building_size_max
    {
        get
        {
            return this.sab_building_size_max;
        }

        set
        {
            this.sab_building_size_max = value;
        }
    }

    public float Sab_level_factor_max
    {
        get
        {
            return this.sab_level_factor_max;
        }

        set
        {
            this.sab_level_factor_max = value;
        }
    }

    public float Sab_level_diff_max
    {
        get
        {
            return this.sab_level_diff_max;
        }

        set
        {
            this.sab_level_diff_max = value;
        }
    }

    public float Sab_defense_factor_max
    {
        get
        {
            return this.sab_defense_factor_max;
        }

        set
        {
            this.sab_defense_factor_max = value;
        }
    }

    public float Sab_defense_factor_min
    {
        get
        {
            return this.sab_defense_factor_min;
        }

        set
        {
            this.sab_defense_factor_min = value;
        }
    }

    public float Sab_size_factor_min
    {
        get
        {
            return this.sab_size_factor_min;
        }

        set
        {
            this.sab_size_factor_min = value;
        }
    }

    public float Sab_size_factor_max
    {
        get
        {
            return this.sab_size_factor_max;
        }

        set
        {
            this.sab_size_factor_max = value;
        }
    }

    public float Sab_repair_cost_ratio
    {
        get
        {
            return this.sab_repair_cost_ratio;
        }

        set
        {
            this.sab_repair_cost_ratio = value;
        }
    }

    public float Sab_energy_cost
    {
        get
        {
            return this.sab_energy_cost;
        }

        set
        {
            this.sab_energy_cost = value;
        }
    }

    public float Asn_level_factor_max
    {
        get
        {
            return this.asn_level_factor_max;
        }

        set
        {
            this.asn_level_factor_max = value;
        }
    }

    public float Hst_income_recovery_ratio
    {
        get
        {
            return this.hst_income_recovery_ratio;
        }

        set
        {
            this.hst_income_recovery_ratio = value;
        }
    }

    public float Hst_level_factor_max
    {
        get
        {
            return this.hst_level_factor_max;
        }

        set
        {
            this.hst_level_factor_max = value;
        }
    }

    public float Hst_level_factor_min
    {
        get
        {
            return this.hst_level_factor_min;
        }

        set
        {
            this.hst_level_factor_min = value;
        }
    }

    public float Asn_level_factor_min
    {
        get
        {
            return this.asn_level_factor_min;
        }

        set
        {
            this.asn_level_factor_min = value;
        }
    }
    public float Energy_to_xp_ratio
    {
        get
        {
            return this.energy_to_xp_ratio;
        }

        set
        {
            this.energy_to_xp_ratio = value;
        }
    }

    public float Hst_size_factor_max
    {
        get
        {
            return this.hst_size_factor_max;
        }

        set
        {
            this.hst_size_factor_max = value;
        }
    }

    public float Hst_size_factor_min
    {
        get
        {
            return this.hst_size_factor_min;
        }

        set
        {
            this.hst_size_factor_min = value;
        }
    }

    public float Hst_bld_size_max
    {
        get
        {
            return this.hst_bld_size_max;
        }

        set
        {
            this.hst_bld_size_max = value;
        }
    }

    public float Hst_bld_size_min
    {
        get
        {
            return this.hst_bld_size_min;
        }

        set
        {
            this.hst_bld_size_min = value;
        }
    }

    public float Asn_mob_size_protection
    {
        get
        {
            return this.asn_mob_size_protection;
        }

        set
        {
            this.asn_mob_size_protection = value;
        }
    }

    public float Asn_discount
    {
        get
        {
            return this.asn_discount;
        }

        set
        {
            this.asn_discount = value;
        }
    }

    public float Asn_level_to_mob_ratio
    {
        get
        {
            return this.asn_level_to_mob_ratio;
        }

        set
        {
            this.asn_level_to_mob_ratio = value;
        }
    }

    public float Hst_income_steal_ratio
    {
        get
        {
            return this.hst_income_steal_ratio;
        }

        set
        {
            this.hst_income_steal_ratio = value;
        }
    }

    /// <summary>
    /// Setting this flag only stores it; nothing in this class recalculates anything in response,
    /// so code that depends on it must read it back.
    /// </summary>
    public bool Ops_recal_pvpData_flag
    {
        get
        {
            return ops_recal_pvpData_flag;
        }

        set
        {
            ops_recal_pvpData_flag = value;
        }
    }

    public float Asn_energy_cost
    {
        get
        {
            return this.asn_energy_cost;
        }

        set
        {
            this.asn_energy_cost = value;
        }
    }

    public float Asn_min_mob_size
    {
        get
        {
            return this.asn_min_mob_size;
        }

        set
        {
            this.asn_min_mob_size = value;
        }
    }

    public float Ans_level_diff_max
    {
        get
        {
            return this.ans_level_diff_max;
        }

        set
        {
            this.ans_level_diff_max = value;
        }
    }
}
