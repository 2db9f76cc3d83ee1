/*
 * Drives the ground-battle animation for two armies of sprite animations, one attacker and one
 * defender. Open gathers the sprite animations under each army object and starts both sides
 * idling. It must run before the other calls, since they all use those lists. simulateArmyAttack
 * plays one exchange: the attacker lunges with a random move, then after a short delay either the
 * defender takes the hit or blocks, and a block ends in a counterattack that hits the attacker.
 * Each side's current ArmyState is kept in a field, and a finished exchange is reported back to
 * the battle view through EndRunHit.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using System.Collections;

using DG.Tweening;

public class cGroundArmy : Singleton<cGroundArmy> {

	#region Armies

	 /// <summary>
	 /// Sprite-name prefixes for each side and pose; SwitchSoldierAnimation picks one and assigns
	 /// it as namePrefix, so the prefix selects which frame set each soldier plays.
	 /// </summary>
	 const string PREFIX_ATTACKER_MOVE1 = "attacker_attackmove1_";
	 const string PREFIX_ATTACKER_MOVE2 = "attacker_attackmove2_";
     const string PREFIX_ATTACKER_MOVE3 = "attacker_attackmove3_";
     const string PREFIX_ATTACKER_BREATHING = "attacker_stillbreathing_"; 
	 const string PREFIX_ATTACKER_TAKING_DAMAGE = "attacker_takingdamage_";
	 const string PREFIX_ATTACKER_BLOCK = "attacker_block_";

    const string PREFIX_DEFENDER_MOVE1 = "defender_attackmove1_";
    const string PREFIX_DEFENDER_MOVE2 = "defender_attackmove2_";
    const string PREFIX_DEFENDER_MOVE3 = "defender_attackmove3_";
    const string PREFIX_DEFENDER_BREATHING = "defender_stillbreathing_";
    const string PREFIX_DEFENDER_TAKING_DAMAGE = "defender_takingdamage_";
    const string PREFIX_DEFENDER_BLOCK = "defender_block_";

	#endregion

    /// <summary>
    /// Pose each army is in; None holds only until Open switches both sides to Breathing.
    /// </summary>
    public enum ArmyState {None, Breathing, AttackingMove1, AttackingMove2, AttackingMove3, Defend, Hit };

    /// <summary>
    /// Last state passed to SwitchSoldierAnimation for each side; the SwitchXToBreathing methods
    /// read it to avoid restarting a breathing loop that is already running.
    /// </summary>
    ArmyState attackerArmyState = ArmyState.None;
    ArmyState defenderArmyState = ArmyState.None;

    /// <summary>
    /// Every SNSUISpriteAnimation found under each army object by DisplayArmies; a state change
    /// retargets all of them together.
    /// </summary>
    List<SNSUISpriteAnimation> attackerArmySprites;
    List<SNSUISpriteAnimation> defenderArmySprites;

    public rGroundArmy rGroundArmy;

    /// <summary>
    /// Fresh lists are created before DisplayArmies, so opening again does not append the same
    /// soldiers a second time.
    /// </summary>
    public void Open(rArmyLevels rArmyLevels, rGroundArmy rGroundArmy) {
        attackerArmySprites = new List<SNSUISpriteAnimation>();
        defenderArmySprites = new List<SNSUISpriteAnimation>();

        this.rGroundArmy = rGroundArmy;

        DisplayArmies();
        attackerArmyState = ArmyState.None;
        defenderArmyState = ArmyState.None;
        // Both sides start on the looping idle animation.
        SwitchSoldierAnimation(true, ArmyState.Breathing, true);
        SwitchSoldierAnimation(false, ArmyState.Breathing, true);

    }

    /// <summary>
    /// Plays one exchange for the battle view's current step: the attacker's slash always runs, and
    /// the step's AttackerWon decides whether the defender is hit or blocks.
    /// </summary>
    public void simulateArmyAttack() {
        RunArmySlash();
        if (Singleton<cBattleView>.Instance.CurrentStep.AttackerWon) {
            StartCoroutine(RunDefenderHit());
        }
        else {
            StartCoroutine(RunDefenderDefend());
        }
    }

    public void RunArmySlash() {

        // Unity's integer Range excludes the upper bound, so this yields 1, 2 or 3, one per attack
        // move, with equal chance.
        int randomRange = UnityEngine.Random.Range(1, 4);
        if (randomRange == 1) {
			SwitchSoldierAnimation(true, ArmyState.AttackingMove1, true);
        }
        else if (randomRange == 2) {
			SwitchSoldierAnimation(true, ArmyState.AttackingMove2, true);
        }
        else {
			SwitchSoldierAnimation(true, ArmyState.AttackingMove3, true);
        }

        MoveAttackerTowardsDefender();

        
    }

    private void MoveAttackerTowardsDefender() {

        // Lunge tween: out to local (55, -55) in 0.2 s, then back to the origin in 0.27 s, 0.47 s
        // in total.
        Sequence seq = DOTween.Sequence();
        seq.Append(rGroundArmy.attackerArmy.transform.DOLocalMove(new Vector3(55, -55, 0), 0.2f)).
            Append(rGroundArmy.attackerArmy.transform.DOLocalMove(new Vector3(0, 0, 0), 0.27f));

        // Only a won attack ends the exchange here; on a block the exchange ends after the
        // defender's counterattack instead.
        if(Singleton<cBattleView>.Instance.CurrentStep.AttackerWon) {
            seq.AppendCallback(EndRunHit);
        }

        seq.Play();
    }

    private void MoveDefenderTowardsAttacker() {
        

        // Mirror of the attacker's lunge, toward (-55, 55); after it returns, the defender goes
        // back to breathing and the exchange is reported finished.
        Sequence seq = DOTween.Sequence();
        seq.Append(rGroundArmy.defenderArmy.transform.DOLocalMove(new Vector3(-55, 55, 0), 0.2f)).
            Append(rGroundArmy.defenderArmy.transform.DOLocalMove(new Vector3(0, 0, 0), 0.27f)).
            AppendCallback(SwitchDefenderToBreathing).
            AppendCallback(EndRunHit);

        seq.Play();
    }

    public IEnumerator RunDefenderHit() {

        // The 0.17 s wait places the impact just before the attacker's lunge reaches its far point
        // at 0.2 s.
        yield return new WaitForSeconds(0.17f);

        // The second PlayHitAudio argument is true only when no turns remain.
        if (Singleton<cBattleView>.Instance.HasMoreTurns()) {
            Singleton<cBattleView>.Instance.PlayHitAudio(true, false);
        }
        else {
            Singleton<cBattleView>.Instance.PlayHitAudio(true, true);
        }
        
        Singleton<cBattleView>.Instance.TintBackGroundInLastAttack();

		SwitchSoldierAnimation(false, ArmyState.Hit, true);

        rGroundArmy.hit.SetActive(true);

        // The hit effect is hidden through the battle view's hideGameObject when its animation
        // completes.
        SNSUISpriteAnimation hitAnim = rGroundArmy.hit.GetComponent<SNSUISpriteAnimation>();
        hitAnim.enabled = true;
        hitAnim.onComplete(Singleton<cBattleView>.Instance.hideGameObject, rGroundArmy.hit);
        hitAnim.Play();

        Singleton<cBattleView>.Instance.CheckForExplodingOrb(false);

        // Fixed offset on the defender's side where the HP loss is shown; the attacker-side
        // variants use (-100, 80).
        Vector3 resultPosition = new Vector3(45, -40, 0);
        Singleton<cBattleView>.Instance.ShowHpLoss(new Vector3(resultPosition.x, resultPosition.y, resultPosition.z));
        Singleton<cBattleView>.Instance.ShowResultStats(0);
    }

    /// <summary>
    /// Same defender hit as RunDefenderHit, but with no delay, audio, tint or orb check; it reports
    /// the exchange finished by itself 0.9 s later.
    /// </summary>
    public void RunDefenderHitIfNoHeroCard() {

        SwitchSoldierAnimation(false, ArmyState.Hit, true);

        rGroundArmy.hit.SetActive(true);

        SNSUISpriteAnimation hitAnim = rGroundArmy.hit.GetComponent<SNSUISpriteAnimation>();
        hitAnim.enabled = true;
        hitAnim.onComplete(Singleton<cBattleView>.Instance.hideGameObject, rGroundArmy.hit);
        hitAnim.Play();

        Vector3 resultPosition = new Vector3(45, -40, 0);
        Singleton<cBattleView>.Instance.ShowHpLoss(new Vector3(resultPosition.x, resultPosition.y, resultPosition.z));
        Singleton<cBattleView>.Instance.ShowResultStats(0);

        // An empty sequence serves as a timer: the callback inserted at 0.9 s fires EndRunHit once
        // that time has passed.
        Sequence s1 = DOTween.Sequence();

        s1.InsertCallback(0.9f, EndRunHit);
        s1.Play();
    }

    /// <summary>
    /// Counterattack impact on the attacker, started from EndRunDefend; EndRunHit for this path
    /// comes from the defender's lunge tween, not from here.
    /// </summary>
    public IEnumerator RunAttackerHit() {

        yield return new WaitForSeconds(0.17f);
        if (Singleton<cBattleView>.Instance.HasMoreTurns()) {
            Singleton<cBattleView>.Instance.PlayHitAudio(true, false);
        }
        else {
            Singleton<cBattleView>.Instance.PlayHitAudio(true, true);
        }

        Singleton<cBattleView>.Instance.TintBackGroundInLastAttack();

		SwitchSoldierAnimation(true, ArmyState.Hit, true);

        rGroundArmy.hitOnAttacker.SetActive(true);

        SNSUISpriteAnimation hitAnim = rGroundArmy.hitOnAttacker.GetComponent<SNSUISpriteAnimation>();
        hitAnim.enabled = true;
        hitAnim.onComplete(Singleton<cBattleView>.Instance.hideGameObject, rGroundArmy.hitOnAttacker);
        hitAnim.Play();

        Singleton<cBattleView>.Instance.CheckForExplodingOrb(true);

        Vector3 resultPosition = new Vector3(-100, 80, 0);
        Singleton<cBattleView>.Instance.ShowHpLoss(new Vector3(resultPosition.x, resultPosition.y, resultPosition.z));
        Singleton<cBattleView>.Instance.ShowResultStats(0);
    }

    /// <summary>
    /// Attacker-side twin of RunDefenderHitIfNoHeroCard, also ending the exchange after 0.9 s.
    /// </summary>
    public void RunAttackerHitIfNoHeroCard() {

        SwitchSoldierAnimation(true, ArmyState.Hit, true);

        rGroundArmy.hitOnAttacker.SetActive(true);

        SNSUISpriteAnimation hitAnim = rGroundArmy.hitOnAttacker.GetComponent<SNSUISpriteAnimation>();
        hitAnim.enabled = true;
        hitAnim.onComplete(Singleton<cBattleView>.Instance.hideGameObject, rGroundArmy.hitOnAttacker);
        hitAnim.Play();

        Vector3 resultPosition = new Vector3(-100, 80, 0);
        Singleton<cBattleView>.Instance.ShowHpLoss(new Vector3(resultPosition.x, resultPosition.y, resultPosition.z));
        Singleton<cBattleView>.Instance.ShowResultStats(0);

        Sequence s1 = DOTween.Sequence();

        s1.InsertCallback(0.9f, EndRunHit);
        s1.Play();
    }

    /// <summary>
    /// Block path: after the same 0.17 s delay it plays the defend sound, or its echo variant when
    /// no turns remain, and then shows the defender's block pose and shield effect.
    /// </summary>
    public IEnumerator RunDefenderDefend() {

        yield return new WaitForSeconds(0.17f);

        if(Singleton<cBattleView>.Instance.HasMoreTurns()) {
            Singleton<cAudioUtilities>.Instance.PlaySfxBattleDefend();
        }
        else {
            Singleton<cAudioUtilities>.Instance.PlaySfxBattleDefendEcho();
        }        

		// Switching to Defend also hooks the defender's second sprite, so finishing the block
		// starts EndRunDefend, the counterattack.
		SwitchSoldierAnimation(false, ArmyState.Defend, true);

        UISprite defendSprite = Singleton<cBattleView>.Instance.rBattle.defend;
        // The shield effect is placed at the attacker's lunge point (55, -55) and shown at 0.4
        // scale.
        defendSprite.transform.localPosition = new Vector3(55, -55, 0);
        defendSprite.transform.localScale = new Vector3(0.4f, 0.4f, 0f);        
        NGUITools.SetActive(defendSprite.gameObject, true);

        Sequence fade = DOTween.Sequence();
        // A zero-duration tween sets alpha straight to 1, so the shield starts fully visible.
        fade.Append(DOTween.ToAlpha(() => defendSprite.color, x => defendSprite.color = x, 1f,0f));
        fade.Play();

        SNSUISpriteAnimation defendAnim = defendSprite.GetComponent<SNSUISpriteAnimation>();
        defendAnim.enabled = true;
        defendAnim.onComplete(Singleton<cBattleView>.Instance.hideGameObject, defendSprite.gameObject);
        defendAnim.Play();

        Sequence s1 = DOTween.Sequence();

        // After 0.25 s, the battle view's FadeDefendAnim is applied to the shield sprite.
        s1.InsertCallback(0.25f, () => {
            Singleton<cBattleView>.Instance.FadeDefendAnim(defendSprite);
        });
        s1.Play();
    }

    /// <summary>
    /// Single hand-off that tells the battle view the current exchange is over; both lunge tweens
    /// and both 0.9 s timers use it as their callback.
    /// </summary>
    public void EndRunHit() {
        Singleton<cBattleView>.Instance.EndRunHit();
    }

    /// <summary>
    /// Runs when the defender's block animation completes; the object parameter lets it serve as an
    /// onComplete handler. It starts a random defender move, the defender's lunge and the attacker
    /// hit together.
    /// </summary>
    public void EndRunDefend(object obj = null) {

        int randomRange = UnityEngine.Random.Range(1, 4);
        if (randomRange == 1) {
			SwitchSoldierAnimation(false, ArmyState.AttackingMove1, true);
        } else if (randomRange == 2) {
			SwitchSoldierAnimation(false, ArmyState.AttackingMove2, true);
        } else {
			SwitchSoldierAnimation(false, ArmyState.AttackingMove3, true);
        }

        MoveDefenderTowardsAttacker();
        StartCoroutine(RunAttackerHit());
    }

    /// <summary>
    /// The guard keeps an idle loop that is already running from being restarted with new random
    /// speeds.
    /// </summary>
    void SwitchAttackerToBreathing(object obj = null) {
        if (attackerArmyState != ArmyState.Breathing) {
			SwitchSoldierAnimation(true, ArmyState.Breathing, true);
        }
    }

    /// <summary>
    /// Parameterless overload, so it can be appended as a tween callback.
    /// </summary>
    void SwitchDefenderToBreathing() {
        SwitchDefenderToBreathing(null);
    }

    void SwitchDefenderToBreathing(object obj) {
        if (defenderArmyState != ArmyState.Breathing) {
          SwitchSoldierAnimation(false, ArmyState.Breathing, true);
        }
    }

    /// <summary>
    /// Records one side's state and retargets all of its sprite animations: it chooses the prefix
    /// and frame rate for the state, restarts each animation from the beginning, and then attaches
    /// completion callbacks that chain the next step; play false sets them up without starting
    /// them.
    /// </summary>
    public void SwitchSoldierAnimation(bool isAttacker, ArmyState state, bool play) {
        if (isAttacker) {
            attackerArmyState = state;
        }
        else {
            defenderArmyState = state;
        }

        string animationPrefix = string.Empty;
		string movePrefix1 = isAttacker ? PREFIX_ATTACKER_MOVE1 : PREFIX_DEFENDER_MOVE1;
		string movePrefix2 = isAttacker ? PREFIX_ATTACKER_MOVE2 : PREFIX_DEFENDER_MOVE2;
		string movePrefix3 = isAttacker ? PREFIX_ATTACKER_MOVE3 : PREFIX_DEFENDER_MOVE3;
        string breathingPrefix = isAttacker ? PREFIX_ATTACKER_BREATHING : PREFIX_DEFENDER_BREATHING;
        string blockPrefix = isAttacker ? PREFIX_ATTACKER_BLOCK : PREFIX_DEFENDER_BLOCK;
        string damagePrefix = isAttacker ? PREFIX_ATTACKER_TAKING_DAMAGE : PREFIX_DEFENDER_TAKING_DAMAGE;
        // Frame rates are 5 fps for idle, 15 for each attack and 10 for taking damage; Defend sets
        // none, so it keeps the default of 10.
        int breathingFramesPerSecond = 5;
        int attackMove1Speed = isAttacker ? 15 : 15;
        int attackMove2Speed = isAttacker ? 15 : 15;
        int attackMove3Speed = isAttacker ? 15 : 15;
        int damageFramesPerSecond = 10;
        int framesPerSecond = 10;
        List<SNSUISpriteAnimation> spriteAnimations = isAttacker ? attackerArmySprites : defenderArmySprites;

        switch (state) {
            case ArmyState.AttackingMove1:
                animationPrefix = movePrefix1;
                framesPerSecond = attackMove1Speed;
                break;
            case ArmyState.AttackingMove2:
                animationPrefix = movePrefix2;
                framesPerSecond = attackMove2Speed;
                break;
            case ArmyState.AttackingMove3:
                animationPrefix = movePrefix3;
                framesPerSecond = attackMove3Speed;
                break;
            case ArmyState.Breathing:
                animationPrefix = breathingPrefix;
                framesPerSecond = breathingFramesPerSecond;
                break;
            case ArmyState.Defend:
                animationPrefix = blockPrefix;
                break;
            case ArmyState.Hit:
                animationPrefix = damagePrefix;
                framesPerSecond = damageFramesPerSecond;
                break;
        }


        for (int i = 0; i < spriteAnimations.Count; i++) {
            int rand = 0;
            // only if breathing - randomize - else animation looks too synchronized
            if (state == ArmyState.Breathing) {
                // Adds 0 to 4, so each breathing soldier runs at 5 to 9 fps; for example, rand 3
                // gives 8 fps.
                rand = UnityEngine.Random.Range(0, 5);
                spriteAnimations[i].loop = true;
            }
            else {
                spriteAnimations[i].loop = false;
            }

            spriteAnimations[i].enabled = true;
            spriteAnimations[i].framesPerSecond = framesPerSecond + rand;
            spriteAnimations[i].namePrefix = animationPrefix;
            spriteAnimations[i].ResetToBeginning();
            spriteAnimations[i].onComplete();
            if (play) {
                spriteAnimations[i].Play();
            }
        }

        // Callbacks go on the first sprite only, so that one animation drives the switch back to
        // breathing for the whole side, and the list must not be empty. When the attacker won, any
        // non-idle pose returns this same side to breathing. When a step exists and the attacker
        // lost, the attacker is sent back to breathing, whichever side or state this call is for.
        if(state != ArmyState.Breathing && Singleton<cBattleView>.Instance.CurrentStep.AttackerWon) {
            if(isAttacker) {
                spriteAnimations[0].onComplete(SwitchAttackerToBreathing);
            }
            else {
                spriteAnimations[0].onComplete(SwitchDefenderToBreathing);
            }
        }
        else if(Singleton<cBattleView>.Instance.CurrentStep != null && !Singleton<cBattleView>.Instance.CurrentStep.AttackerWon) {
            spriteAnimations[0].onComplete(SwitchAttackerToBreathing);
        }

        // The second sprite's completion starts the counterattack, so a defending side needs at
        // least two sprites; with three defender soldiers, sprite 1 finishing its block calls
        // EndRunDefend.
        if(state == ArmyState.Defend) {
            spriteAnimations[1].onComplete(EndRunDefend);
        }
    }
    #region Army Level Management

    /// <summary>
    /// Appends rather than replaces, so it relies on Open having created empty lists to keep one
    /// entry per soldier.
    /// </summary>
    public void DisplayArmies() {
        AddArrayToList(attackerArmySprites, rGroundArmy.attackerArmy);
        AddArrayToList(defenderArmySprites, rGroundArmy.defenderArmy);
    }

    void AddArrayToList(List<SNSUISpriteAnimation> spritesList, GameObject level) {
        // The army object is activated first, because GetComponentsInChildren skips inactive
        // objects by default.
        NGUITools.SetActive(level, true);
        SNSUISpriteAnimation[] attackerSpritesArray = level.GetComponentsInChildren<SNSUISpriteAnimation>();
        for (int i = 0; i < attackerSpritesArray.Length; i++) {
            spritesList.Add(attackerSpritesArray[i]);
        }
    }
    #endregion

    /// <summary>
    /// Only the attacker list is released; Open rebuilds both lists before they are used again.
    /// </summary>
    public void Close() {
        attackerArmySprites = null;
    }
}
