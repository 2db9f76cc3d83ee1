/// <summary>
/// Battle constants.
/// </summary>
public class kBattle
{
	/// <summary>
	/// What acts in a battle step. The attacking values are the slot indexes that
	/// cBattleView.getHeroDataBySlotType reads (kHero.GSV_USER_*, the army being the equipment);
	/// TEMP_ICE is the skill type of the frost shield buff, whose damage a step reports apart.
	/// </summary>
	public enum BATTLE_TYPE
	{
		ATTACKING_LEFT_GUARD = kHero.GSV_USER_LEFT_GUARDIAN,
		ATTACKING_LEFT_HAND = kHero.GSV_USER_LEFT_HAND,
		ATTACKING_LEADER = kHero.GSV_USER_BATTLE_LEADER,
		ATTACKING_RIGHT_HAND = kHero.GSV_USER_RIGHT_HAND,
		ATTACKING_RIGHT_GUARD = kHero.GSV_USER_RIGHT_GUARDIAN,
		ATTACKING_EQUIPMENT = kHero.GSV_USER_BATTLE_ARMY,
		TEMP_ICE = kHeroSkill.FrostShield
	}
}
