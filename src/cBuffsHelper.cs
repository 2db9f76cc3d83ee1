/*
 * Shows, animates and removes the buff and debuff icons for the attacker and defender during a
 * battle. Open must run first to build each side's ten slot positions and its frost shield
 * countdown state. CreateBuffIcon clones a cached icon, files it in a player's BuffSpritesDic
 * under the skill's instance id, places it in the next free slot and plays a scale-and-glow tween.
 * Per-step methods replay glows for reapplied effects, deal damage-over-time from burning touch
 * and shadow word, and update or remove counts. A slot is chosen from the dictionary's size or
 * enumeration order, not stored per icon.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;

public class cBuffsHelper : Singleton< cBuffsHelper > {
	
	/// <summary>
	/// Ten slot objects per side, filled by Open. positionBuff reads index count - 1 and
	/// ReorderBuffs reads indexes 0 to n - 1, so each side has room for ten icons.
	/// </summary>
	private List< GameObject > AttackerBuffPositions;
	private List< GameObject > DefenderBuffPositions;
	
	/// <summary>
	/// One countdown state per side. A second frost shield decrement for the same side overwrites
	/// the fields that a running countdown coroutine reads on each tick.
	/// </summary>
	private mFrostShieldBuff attackerFrostShield;
	private mFrostShieldBuff defenderFrostShield;

	/// <summary>
	/// Must be called before any other method, because the slot lists and frost shield state are
	/// created here. Calling it again replaces them with fresh instances.
	/// </summary>
	public void Open( rBuffPositions positions )
	{
		attackerFrostShield = new mFrostShieldBuff();
		defenderFrostShield = new mFrostShieldBuff();
		AttackerBuffPositions = new List< GameObject >();
		DefenderBuffPositions = new List< GameObject >();
		
		//filling up positions
		AttackerBuffPositions.Add( positions.attacker_1 );
		AttackerBuffPositions.Add( positions.attacker_2 );
		AttackerBuffPositions.Add( positions.attacker_3 );
		AttackerBuffPositions.Add( positions.attacker_4 );
		AttackerBuffPositions.Add( positions.attacker_5 );
		AttackerBuffPositions.Add( positions.attacker_6 );
		AttackerBuffPositions.Add( positions.attacker_7 );
		AttackerBuffPositions.Add( positions.attacker_8 );
		AttackerBuffPositions.Add( positions.attacker_9 );
		AttackerBuffPositions.Add( positions.attacker_10 );
		
		DefenderBuffPositions.Add( positions.defender_1 );
		DefenderBuffPositions.Add( positions.defender_2 );
		DefenderBuffPositions.Add( positions.defender_3 );
		DefenderBuffPositions.Add( positions.defender_4 );
		DefenderBuffPositions.Add( positions.defender_5 );
		DefenderBuffPositions.Add( positions.defender_6 );
		DefenderBuffPositions.Add( positions.defender_7 );
		DefenderBuffPositions.Add( positions.defender_8 );
		DefenderBuffPositions.Add( positions.defender_9 );
		DefenderBuffPositions.Add( positions.defender_10 );
	}
	
	//create buff icons for Buffs / Debuffs
	public void CreateBuffIcon( int skillType, bool isAttacker )
	{
		int currentCount = 0;
		string instanceId = string.Empty;
		List< mPlayerBuff > activeBuffs = new List< mPlayerBuff >();
		// Gets the plain icon name, not the glow name. Skill types with no case of their own get
		// the frost shield sprite.
		string spriteName = GetBuffIconName( skillType, false );
		
		GameObject buffIcon = CreateBuffIconFromCachedObj( spriteName );
		bool buff = isABuff( skillType );
		
		// The icon goes to the side that carries the effect. A buff stays with the caster and a
		// debuff goes to the opponent. For example, if the defender casts FEAR, a debuff, the icon
		// lands in AttackerPlayer's dictionary and the count is read from AttackerBuffsAndDebuffs.
		if( isAttacker )
		{
			instanceId = Singleton< cBattle >.Instance.battleData.CurrentStep.AttackerSkill.InstanceID;
			if( buff )
			{
				// Dictionary.Add throws if this instance id is already a key, so each skill
				// instance can create its icon only once.
				Singleton< cBattle >.Instance.battleData.AttackerPlayer.BuffSpritesDic.Add( instanceId, buffIcon );
				activeBuffs = Singleton< cBattle >.Instance.battleData.CurrentStep.AttackerBuffsAndDebuffs;
			}
			else
			{
				Singleton< cBattle >.Instance.battleData.DefenderPlayer.BuffSpritesDic.Add( instanceId, buffIcon );
				activeBuffs = Singleton< cBattle >.Instance.battleData.CurrentStep.DefenderBuffsAndDebuffs;
			}
		}
		else
		{
			instanceId = Singleton< cBattle >.Instance.battleData.CurrentStep.DefenderSkill.InstanceID;
			if( buff )
			{
				Singleton< cBattle >.Instance.battleData.DefenderPlayer.BuffSpritesDic.Add( instanceId, buffIcon );
				activeBuffs = Singleton< cBattle >.Instance.battleData.CurrentStep.DefenderBuffsAndDebuffs;
			}
			else
			{
				Singleton< cBattle >.Instance.battleData.AttackerPlayer.BuffSpritesDic.Add( instanceId, buffIcon );
				activeBuffs = Singleton< cBattle >.Instance.battleData.CurrentStep.AttackerBuffsAndDebuffs;
			}
		}
		
		// The count label starts at the OriginalInstanceCount of the entry whose InstanceID
		// matches. If no entry matches, the label shows 0.
		for( int i = 0; i < activeBuffs.Count; i++ )
		{
			if( activeBuffs[ i ].InstanceID.Equals( instanceId ) )
			{
				currentCount = activeBuffs[ i ].OriginalInstanceCount;
				break;
			}
		}
		
		rBuff rBuff = buffIcon.GetComponent< rBuff >();
		rBuff.countLbl.text = currentCount.ToString();
		// The name is always the caster's skill name, even when the icon sits on the opponent's
		// side.
		rBuff.nameLbl.text = isAttacker ? Singleton< cBattle >.Instance.battleData.CurrentStep.AttackerSkill.GetSkillName() : Singleton< cBattle >.Instance.battleData.CurrentStep.DefenderSkill.GetSkillName();
		
		// Must run after the dictionary Add above, so that the count positionBuff reads already
		// includes this icon.
		positionBuff( buffIcon, buff, isAttacker );
		AddGlowActionToIcon( buffIcon, skillType );
	}
	
	/// <summary>
	/// Starts two sequences at once. Over 0.4s the icon scales to 1 and fades in. The glow starts
	/// at 0.4s: it fades in and grows to 1.8 over 0.2s, then from 0.6s fades out and shrinks to 1
	/// over 0.6s, so it ends at 1.2s.
	/// </summary>
	private void AddGlowActionToIcon( GameObject buffIcon, int skillType )
	{
		float firstDelay = 0.4f;
		float secondDelay = 0.2f;
		float thirdDelay = 0.6f;
		
		rBuff rBuff = buffIcon.GetComponent< rBuff >();
		// The glow image takes the glow variant of the same sprite name, so the flash matches the
		// icon.
		rBuff.glowImg.spriteName = GetBuffIconName( skillType, true );
		
		UISprite buffIconSprite = buffIcon.GetComponent< UISprite >();
		
		DOTween.Sequence()
		.Insert( 0.0f, buffIcon.transform.DOScale( Vector3.one, firstDelay ) )
		.Insert( 0.0f, DOTween.ToAlpha( () => buffIconSprite.color, x => buffIconSprite.color = x, 1.0f, firstDelay ) )
		.Play();
		
		DOTween.Sequence()
		.Insert( firstDelay, DOTween.ToAlpha( () => rBuff.glowImg.color, x => rBuff.glowImg.color = x, 1.0f, secondDelay ) )
		.Insert( firstDelay, rBuff.glowImg.transform.DOScale( new Vector3( 1.8f, 1.8f, 0.0f ), secondDelay ) )
		.Insert( firstDelay + secondDelay, DOTween.ToAlpha( () => rBuff.glowImg.color, x => rBuff.glowImg.color = x, 0.0f, thirdDelay ) )
		.Insert( firstDelay + secondDelay, rBuff.glowImg.transform.DOScale( Vector3.one, thirdDelay ) )
		.Play();
	}
	
	/// <summary>
	/// Debuffs flip the side here, so it matches the dictionary CreateBuffIcon chose for them.
	/// </summary>
	private void positionBuff( GameObject buff, bool isABuff, bool isAttacker )
	{
		if( !isABuff )
			isAttacker = !isAttacker;
		
		// The icon has already been added, so count - 1 is its slot. For example, the third icon
		// on the defender goes to DefenderBuffPositions[2].
		int count = isAttacker ? Singleton< cBattle >.Instance.battleData.AttackerPlayer.BuffSpritesDic.Count 
						: Singleton< cBattle >.Instance.battleData.DefenderPlayer.BuffSpritesDic.Count;
		
		if( isAttacker )
		{
			buff.transform.parent = Singleton< cBattleView >.Instance.rBattle.attackerbuffParent.transform;
			buff.transform.localPosition = AttackerBuffPositions[ count - 1 ].transform.localPosition;
		}
		else
		{
			buff.transform.parent = Singleton< cBattleView >.Instance.rBattle.defenderbuffParent.transform;
			buff.transform.localPosition = DefenderBuffPositions[ count - 1 ].transform.localPosition;
		}
		
		// Starts at scale 3, so the tween in AddGlowActionToIcon shrinks the icon into place at
		// scale 1.
		buff.transform.localScale = new Vector3( 3.0f, 3.0f, 0.0f );
	}
	
	private GameObject CreateBuffIconFromCachedObj( string name )
	{
		// Each icon is a new clone of the cached prefab. The clone gets its sprite set and is
		// activated before it is returned.
		GameObject obj = GameObject.Instantiate( Singleton< cBattleView >.Instance.rBattle.cachedBuffIcon ) as GameObject;
		UISprite sprite = obj.GetComponent< UISprite >();
		sprite.spriteName = name;
		NGUITools.SetActive( obj, true );
		return obj;
	}
	
	/// <summary>
	/// Five skill types count as buffs and three as debuffs. Any other value also returns false, so
	/// callers treat it as a debuff.
	/// </summary>
	private bool isABuff( int skillType )
	{
		switch( skillType )
		{
			case eBattleSkills.FLAMING_WEAPONS:
			case eBattleSkills.FROST_ARMOR:
			case eBattleSkills.FROST_SHIELD:
			case eBattleSkills.BATTLE_SHOUT:
			case eBattleSkills.HEROIC_CALL:
			{
				return true;
			}
			case eBattleSkills.BURNING_TOUCH:
			case eBattleSkills.FEAR:
			case eBattleSkills.SHADOW_WORD:
			{
				return false;
			}
		}
		
		return false;
	}
	
	/// <summary>
	/// Pairs each skill with its icon sprite name or its glow sprite name. The default case uses
	/// the frost shield names.
	/// </summary>
	private string GetBuffIconName( int skillType, bool returnGLowImage )
	{
		string spriteName = string.Empty;
		
		switch( skillType )
		{
			case eBattleSkills.FLAMING_WEAPONS:
			{
				spriteName = returnGLowImage ? "buff_flamingWeapons_glow" : "buff_flamingWeapons";
				break;
			}
			case eBattleSkills.BURNING_TOUCH:
			{
				spriteName = returnGLowImage ? "buff_burningTouch_glow" : "buff_burningTouch";
				break;
			}
			case eBattleSkills.FROST_ARMOR:
			{
				spriteName = returnGLowImage ? "buff_frostArmor_glow" : "buff_frostArmor";
				break;
			}
			case eBattleSkills.FROST_SHIELD:
			{
				spriteName = returnGLowImage ? "buff_frostShield_glow" : "buff_frostShield";
				break;
			}
			case eBattleSkills.FEAR:
			{
				spriteName = returnGLowImage ? "buff_fear_glow" : "buff_fear";
				break;
			}
			case eBattleSkills.SHADOW_WORD:
			{
				spriteName = returnGLowImage ? "buff_shadowWord_glow" : "buff_shadowWord";
				break;
			}
			case eBattleSkills.BATTLE_SHOUT:
			{
				spriteName = returnGLowImage ? "buff_battleShout_glow" : "buff_battleShout";
				break;
			}
			case eBattleSkills.HEROIC_CALL:
			{
				spriteName = returnGLowImage ? "buff_heroicCall_glow" : "buff_heroicCall";
				break;
			}
			default:
			{
				spriteName = returnGLowImage ? "buff_frostShield_glow" : "buff_frostShield";
				break;
			}
		}
		
		return spriteName;
	}
	
	//attack custom glowing effect
	public void GlowIfExistingBuffIsAppliedInCurrentAttack()
	{
		// Runs for the attacker's skill, then for the defender's skill.
		GlowIfExistingBuffIsAppliedInCurrentAttack( true );
		GlowIfExistingBuffIsAppliedInCurrentAttack( false );
	}
	
	/// <summary>
	/// Replays the glow on icons of effects that already exist and were applied again in this step.
	/// Damage-over-time types are skipped, since AddGlowForDOT handles them. The current skill's
	/// own instance is also skipped, since CreateBuffIcon glows it. The first loop glows buffs on
	/// this side. The second loop glows debuffs sitting on the opponent.
	/// </summary>
	private void GlowIfExistingBuffIsAppliedInCurrentAttack( bool isAttacker )
	{
		string currentlyActiveBuffskillId = isAttacker ? Singleton< cBattleView >.Instance.CurrentStep.AttackerSkill.InstanceID 
													   : Singleton< cBattleView >.Instance.CurrentStep.DefenderSkill.InstanceID;
		List< mPlayerBuff > buffsAndDebuffs = isAttacker ? Singleton< cBattleView >.Instance.CurrentStep.AttackerBuffsAndDebuffs 
														 : Singleton< cBattleView >.Instance.CurrentStep.DefenderBuffsAndDebuffs;
		
		Dictionary< string, GameObject > buffDictionary = isAttacker ? Singleton< cBattle >.Instance.battleData.AttackerPlayer.BuffSpritesDic 
																	 : Singleton< cBattle >.Instance.battleData.DefenderPlayer.BuffSpritesDic;
		
		for( int i = 0; i < buffsAndDebuffs.Count; i++ )
		{
			mPlayerBuff buff = buffsAndDebuffs[ i ];
			
			if( buff.SkillType == eBattleSkills.BURNING_TOUCH || buff.SkillType == eBattleSkills.SHADOW_WORD )
				continue;
			
			if( buff.InstanceID.Equals( currentlyActiveBuffskillId ) || !buff.AppliedInCurrentStep )
				continue;
			
			if( isABuff( buff.SkillType ) )
			{
				// The null check skips entries for which no icon is returned.
				GameObject buffImage = GenericHelper.GetValue< string, GameObject >( buffDictionary, buff.InstanceID );
				
				if( buffImage != null )
					AddGlowActionToIcon( buffImage, buff.SkillType );
			}
		}
		
		// Switches to the opponent's list and dictionary, which is where debuffs cast by this side
		// are filed.
		buffsAndDebuffs = isAttacker ? Singleton< cBattleView >.Instance.CurrentStep.DefenderBuffsAndDebuffs 
									 : Singleton< cBattleView >.Instance.CurrentStep.AttackerBuffsAndDebuffs;
									 
		buffDictionary = isAttacker ? Singleton< cBattle >.Instance.battleData.DefenderPlayer.BuffSpritesDic 
								    : Singleton< cBattle >.Instance.battleData.AttackerPlayer.BuffSpritesDic;
		
		for( int i = 0; i < buffsAndDebuffs.Count; i++ )
		{
			mPlayerBuff buff = buffsAndDebuffs[ i ];
			
			if( buff.SkillType == eBattleSkills.BURNING_TOUCH || buff.SkillType == eBattleSkills.SHADOW_WORD )
				continue;
			
			if( buff.InstanceID.Equals( currentlyActiveBuffskillId ) || !buff.AppliedInCurrentStep )
				continue;
				
			if( !isABuff( buff.SkillType ) )
			{
				GameObject buffImage = GenericHelper.GetValue< string, GameObject >( buffDictionary, buff.InstanceID );
				
				if( buffImage != null )
					AddGlowActionToIcon( buffImage, buff.SkillType );
			}
		}
	}
	
	//attack custom glowing effect
	public void AddGlowForDOT()
	{
		AddGlowForDOT( true );
		AddGlowForDOT( false );
	}
	
	/// <summary>
	/// Glows each burning touch or shadow word icon on this side. It adds up their modifiers and
	/// applies the total as HP damage to the same side. Each modifier is cast to int on its own, so
	/// modifiers 12.7 and 5 give 17. A total of zero skips the damage call.
	/// </summary>
	private void AddGlowForDOT( bool isAttacker )
	{
		List< mPlayerBuff > buffsAndDebuffs = isAttacker ? Singleton< cBattleView >.Instance.CurrentStep.AttackerBuffsAndDebuffs 
														 : Singleton< cBattleView >.Instance.CurrentStep.DefenderBuffsAndDebuffs;
		
		Dictionary< string, GameObject > buffDictionary = isAttacker ? Singleton< cBattle >.Instance.battleData.AttackerPlayer.BuffSpritesDic 
																	 : Singleton< cBattle >.Instance.battleData.DefenderPlayer.BuffSpritesDic;
		
		int dotHP = 0;
		
		for( int i = 0; i < buffsAndDebuffs.Count; i++ )
		{
			mPlayerBuff buff = buffsAndDebuffs[ i ];
			
			if( buff.SkillType != eBattleSkills.BURNING_TOUCH && buff.SkillType != eBattleSkills.SHADOW_WORD )
				continue;
			
			GameObject buffImage = GenericHelper.GetValue< string, GameObject >( buffDictionary, buff.InstanceID );
			
			if( buffImage != null )
				AddGlowActionToIcon( buffImage, buff.SkillType );
			
			dotHP += ( int )buff.Modifier;
		}
		
		if( dotHP == 0 )
			return;
		
		if( isAttacker )
			Singleton< cBattleView >.Instance.ApplyHPDamageToAttacker( dotHP, 1.0f, 0.4f, cBattleView.HealthDeduction.Normal );
		else
			Singleton< cBattleView >.Instance.ApplyHPDamageToDefender( dotHP, 1.0f, 0.4f, cBattleView.HealthDeduction.Normal );
	}
	
	/// <summary>
	/// Gives the same damage-over-time total as AddGlowForDOT, but without glowing or dealing
	/// damage. It returns 0 when the side has no burning touch or shadow word.
	/// </summary>
	public int GetSegmentedHPIfDeBuffIsToApplied( bool isAttacker )
	{
		List< mPlayerBuff > buffsAndDebuffs = isAttacker ? Singleton< cBattleView >.Instance.CurrentStep.AttackerBuffsAndDebuffs 
														 : Singleton< cBattleView >.Instance.CurrentStep.DefenderBuffsAndDebuffs;
		
		int dotHP = 0;
		
		for( int i = 0; i < buffsAndDebuffs.Count; i++ )
		{
			mPlayerBuff buff = buffsAndDebuffs[ i ];
			
			if( buff.SkillType != eBattleSkills.BURNING_TOUCH && buff.SkillType != eBattleSkills.SHADOW_WORD )
				continue;
			
			dotHP += ( int )buff.Modifier;
		}
		
		return dotHP;
	}
	
	public void AdjustBuffCountIfRequired()
	{
		AdjustBuffCountIfRequired( true );
		AdjustBuffCountIfRequired( false );
	}
	
	/// <summary>
	/// For each entry on this side: with instances left, frost shield counts down with animation
	/// and other types have their label set directly. With zero or fewer, other types are removed,
	/// while frost shield still counts down and removes itself when it reaches zero or below.
	/// </summary>
	private void AdjustBuffCountIfRequired( bool isAttacker )
	{
		List< mPlayerBuff > buffsAndDebuffs = isAttacker ? Singleton< cBattleView >.Instance.CurrentStep.AttackerBuffsAndDebuffs 
														 : Singleton< cBattleView >.Instance.CurrentStep.DefenderBuffsAndDebuffs;
		
		for( int i = 0; i < buffsAndDebuffs.Count; i++ )
		{
			mPlayerBuff buff = buffsAndDebuffs[ i ];
			
			if( buff.NumberOfInstances > 0 )
			{
				if( buff.SkillType == eBattleSkills.FROST_SHIELD )
				{
					DecrementFrostShieldBuff( buff.InstanceID, isAttacker, buff.NumberOfInstances );
				}
				else
				{
					DecrementBuff( buff.InstanceID, isAttacker, buff.NumberOfInstances );
				}
			}
			else
			{
				if( buff.SkillType == eBattleSkills.FROST_SHIELD )
				{
					DecrementFrostShieldBuff( buff.InstanceID, isAttacker, buff.NumberOfInstances );
				}
				else
				{
					RemoveBuff( buff.InstanceID, isAttacker );
				}
			}
		}
	}
	
	/// <summary>
	/// The key is removed at once, while the icon fades out. So ReorderBuffs, which runs 0.6s
	/// later, no longer places the removed icon.
	/// </summary>
	private void RemoveBuff( string instanceID, bool isAttacker )
	{
		Dictionary< string, GameObject > buffDictionary = isAttacker ? Singleton< cBattle >.Instance.battleData.AttackerPlayer.BuffSpritesDic 
																	 : Singleton< cBattle >.Instance.battleData.DefenderPlayer.BuffSpritesDic;
																	 
		GameObject buff = GenericHelper.GetValue< string, GameObject >( buffDictionary, instanceID );
		FadeOutBuffIcon( buff, isAttacker );
		buffDictionary.Remove( instanceID );
	}
	
	/// <summary>
	/// The sprite fades to transparent over 0.5s. At 0.6s the icon is destroyed and the remaining
	/// icons of that side move up.
	/// </summary>
	private void FadeOutBuffIcon( GameObject buffIcon, bool isAttacker)
	{
		UISprite buffIconSprite = buffIcon.GetComponent< UISprite >();
		
		DOTween.Sequence()
		.Insert( 0, DOTween.ToAlpha( () => buffIconSprite.color, x => buffIconSprite.color = x, 0.0f, 0.5f ) )
		.InsertCallback( 0.6f, () =>
		{
			DestroyGameObject( buffIcon );
		})
		.InsertCallback( 0.6f, () => 
		{
			ReorderBuffs( isAttacker );
		})
		.Play();
	}
	
	/// <summary>
	/// Destroys the given object; FadeOutBuffIcon calls it once the fade has finished.
	/// </summary>
	private void DestroyGameObject( GameObject obj )
	{
		Object.Destroy( obj );
	}
	
	/// <summary>
	/// Packs the icons that remain into slots 0, 1, 2 and so on, in the order the dictionary
	/// enumerates them.
	/// </summary>
	private void ReorderBuffs( bool isAttacker )
	{
		Dictionary< string, GameObject > buffDictionary = isAttacker ? Singleton< cBattle >.Instance.battleData.AttackerPlayer.BuffSpritesDic 
																	 : Singleton< cBattle >.Instance.battleData.DefenderPlayer.BuffSpritesDic;
																	 
		List< GameObject > BuffPositions = isAttacker ? AttackerBuffPositions : DefenderBuffPositions;
		
		int i = 0;
		foreach( KeyValuePair< string, GameObject > buff in buffDictionary )
		{
			buff.Value.transform.localPosition = BuffPositions[ i++ ].transform.localPosition;
		}
	}
	
	/*
		Frost Shield specific methods - Special case as its a buff with auto buff adjustment. Hence the code is defined here.
		- DecrementFrostShieldBuff
		- DecrementAttackerFrostShieldSchedular
		- DecrementDefenderFrostShieldSchedular
	*/
	
	private void DecrementFrostShieldBuff( string instanceID, bool isAttacker, int value )
	{
		// Animates the frost shield count from the number now shown on the label down to value.
		// The starting count is parsed from the label text, so the label must hold a number.
		Dictionary< string, GameObject > buffDictionary = isAttacker ? Singleton< cBattle >.Instance.battleData.AttackerPlayer.BuffSpritesDic 
																	 : Singleton< cBattle >.Instance.battleData.DefenderPlayer.BuffSpritesDic;
		
		mFrostShieldBuff frostShield = isAttacker ? attackerFrostShield : defenderFrostShield;
		
		GameObject buff = GenericHelper.GetValue< string, GameObject >( buffDictionary, instanceID );
		rBuff rBuff = buff.GetComponent< rBuff >();
		
		frostShield.initialCount = GenericHelper.IntValue( rBuff.countLbl.text );
		frostShield.endCount = value;
		frostShield.rBuff = rBuff;
		frostShield.instanceID = instanceID;
		
		//4 - 2 -> 2
		int totalPartitions = 5;
		// The step per tick is the reduction divided by min(5, reduction), using integer division.
		// For example, a label of 12 with a target of 2 reduces by 10 in steps of 2. A reduction
		// of 7 gives steps of 1 over seven ticks.
		int reduceValue = frostShield.initialCount - frostShield.endCount;
		totalPartitions = Mathf.Min( totalPartitions, reduceValue );
		
		// This return must stay ahead of the division, because a zero reduction makes
		// totalPartitions zero. If the target is equal to or above the label, nothing happens, and
		// there is no removal even when both are zero.
		if( reduceValue < 1 )
			return;
		
		frostShield.decrementSpeed = reduceValue / totalPartitions;
		
		if( isAttacker )
			StartCoroutine( DecrementAttackerFrostShieldSchedular() );
		else
			StartCoroutine( DecrementDefenderFrostShieldSchedular() );
	}
	
	/// <summary>
	/// Each tick subtracts the step. While the count stays at or above the target, it shows the
	/// count and starts a new copy of itself after 0.1s. Once the count passes the target, the
	/// label shows the target, and the icon is removed if the target is zero or below. For example,
	/// going from 12 to 2 shows 10, 8, 6, 4 and 2, and the next tick reaches 0, which ends the
	/// countdown at 2.
	/// </summary>
	private IEnumerator DecrementAttackerFrostShieldSchedular()
	{
		attackerFrostShield.initialCount -= attackerFrostShield.decrementSpeed;
		
		if( attackerFrostShield.initialCount >= attackerFrostShield.endCount )
		{
			attackerFrostShield.rBuff.countLbl.text = attackerFrostShield.initialCount.ToString();
			yield return new WaitForSeconds( 0.1f );
			StartCoroutine( DecrementAttackerFrostShieldSchedular() );
		}
		else
		{
			attackerFrostShield.rBuff.countLbl.text = attackerFrostShield.endCount.ToString();
			if( attackerFrostShield.endCount <= 0 )
			{
				RemoveBuff( attackerFrostShield.instanceID, true );
			}
		}
	}
	
	/// <summary>
	/// The defender's version of the attacker countdown. It follows the same steps, using
	/// defenderFrostShield, and removes the icon from the defender's side.
	/// </summary>
	private IEnumerator DecrementDefenderFrostShieldSchedular()
	{
		defenderFrostShield.initialCount -= defenderFrostShield.decrementSpeed;
		
		if( defenderFrostShield.initialCount >= defenderFrostShield.endCount )
		{
			defenderFrostShield.rBuff.countLbl.text = defenderFrostShield.initialCount.ToString();
			yield return new WaitForSeconds( 0.1f );
			StartCoroutine( DecrementDefenderFrostShieldSchedular() );
		}
		else
		{
			defenderFrostShield.rBuff.countLbl.text = defenderFrostShield.endCount.ToString();
			if( defenderFrostShield.endCount <= 0 )
			{
				RemoveBuff( defenderFrostShield.instanceID, false );
			}
		}
	}
	
	/// <summary>
	/// Sets the label to the remaining instance count at once, with no countdown.
	/// </summary>
	private void DecrementBuff( string instanceID, bool isAttacker, int value )
	{
		Dictionary< string, GameObject > buffDictionary = isAttacker ? Singleton< cBattle >.Instance.battleData.AttackerPlayer.BuffSpritesDic 
																	 : Singleton< cBattle >.Instance.battleData.DefenderPlayer.BuffSpritesDic;
																	 
		GameObject buff = GenericHelper.GetValue< string, GameObject >( buffDictionary, instanceID );
		rBuff rBuff = buff.GetComponent< rBuff >();
		rBuff.countLbl.text = value.ToString();
	}
	
	//attacker / defender buff click
	public void BuffClicked( rBuff rBuff )
	{
		// Clicks are ignored while an attack is playing or after the battle has ended. Otherwise
		// the name image is activated, then fades in and out over 0.5s each. It stays active but
		// transparent until HidAllBuffsName runs.
		if( Singleton< cBattleView >.Instance.attackInProgress || Singleton< cBattleView >.Instance.battleCompleted )
			return;
		
		NGUITools.SetActive( rBuff.nameImg.gameObject, true );
		
		DOTween.Sequence()
		.Append( DOTween.ToAlpha( () => rBuff.nameImg.color, x => rBuff.nameImg.color = x, 1.0f, 0.5f ) )
		.Append( DOTween.ToAlpha( () => rBuff.nameImg.color, x => rBuff.nameImg.color = x, 0.0f, 0.5f ) )
		.Play();
	}
	
	/// <summary>
	/// Turns off the name image on every icon of both players.
	/// </summary>
	public void HidAllBuffsName()
	{
		Dictionary< string, GameObject > buffDictionary = Singleton< cBattle >.Instance.battleData.AttackerPlayer.BuffSpritesDic;
		foreach( KeyValuePair< string, GameObject > buff in buffDictionary )
		{
			rBuff rBuff = buff.Value.GetComponent< rBuff >();
			NGUITools.SetActive( rBuff.nameImg.gameObject, false );
		}
		
		buffDictionary = Singleton< cBattle >.Instance.battleData.DefenderPlayer.BuffSpritesDic;
		foreach( KeyValuePair< string, GameObject > buff in buffDictionary )
		{
			rBuff rBuff = buff.Value.GetComponent< rBuff >();
			NGUITools.SetActive( rBuff.nameImg.gameObject, false );
		}
	}
	
	/// <summary>
	/// Clears the slot lists and drops both frost shield states, so Open must run again before the
	/// next use. The players' BuffSpritesDic dictionaries are not touched here.
	/// </summary>
	public void Close()
	{
		AttackerBuffPositions.Clear();
		DefenderBuffPositions.Clear();
		attackerFrostShield = null;
		defenderFrostShield = null;
	}
	
	/// <summary>
	/// Holds one side's frost shield countdown: the icon whose label is updated, the instance id to
	/// remove at zero, the current and target counts, and the step per tick.
	/// </summary>
	private class mFrostShieldBuff
	{
		public rBuff rBuff;
		public string instanceID;
		public int initialCount;
		public int endCount;
		public int decrementSpeed;
		
		public mFrostShieldBuff()
		{
			instanceID = string.Empty;
			initialCount = 0;
			endCount = 0;
			decrementSpeed = 0;
		}
	}
}
