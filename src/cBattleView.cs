/*
 * Plays back, on screen, a battle whose steps come from cBattle's battleData. loadBattleView
 * builds the battle prefab, hands its parts to helper singletons, fills the labels and starts a
 * one-second Tick countdown. Each Attack click advances battleData by one step and starts a chain
 * of DOTween callbacks: cards slide in, then the attacker's and the defender's skill effects, then
 * the slash exchange with hit or defend reactions, then SkirmishEnds and a one-second
 * AttackCompleted check. Damage reaches the bars and labels through
 * ApplyHPDamageToAttacker/Defender, which use DeltaHealthAmount so skill damage is not applied
 * twice. Open turns DOTween autoplay off, which is why every tween here ends in an explicit Play,
 * and the three bool flags gate attacking, fleeing and result submission.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using System;

/// <summary>
/// Used through Singleton&lt;cBattleView&gt;.Instance; most state it reads lives in
/// Singleton&lt;cBattle&gt;.Instance.battleData, which the card and player properties below re-read
/// on every access.
/// </summary>
public class cBattleView : Singleton<cBattleView> {
	public rBattle rBattle;
	public rBattleLog rBattleLog;
	public rBattleEnd rBattleEnd;
	public rSkillAnimations rSkillAnimations;
	
	/// <summary>
	/// Set when an attack starts and cleared one second after the step's animations call
	/// CheckForBattleEnd; while true, attack, flee and submit requests are ignored.
	/// </summary>
	public bool attackInProgress = false;
	/// <summary>
	/// Set once no turns remain; it blocks any further attack or flee clicks until Open or Close
	/// resets it.
	/// </summary>
	public bool battleCompleted = false;
	/// <summary>
	/// Set on the first submission so later calls to SubmitBattleResults or
	/// SubmitBattleResultsDebug do nothing; Open clears it, Close does not.
	/// </summary>
	public bool battleSubmitInProgress = false;

	/// <summary>
	/// Root instance of the battle prefab: pushed on the view stack, zoomed during the last attack
	/// and popped again in Close.
	/// </summary>
	private GameObject battlePrefab;
	
	/// <summary>
	/// Per-tick label interval last computed by UpdateHealthLblCaller; the two health coroutines
	/// read it on each wait, while InvokeRepeating uses its value at the time of the call.
	/// </summary>
	float intervalTime;
	
	/// <summary>
	/// How ApplyHPDamage* treats an amount: Normal subtracts it as is, DeltaAmount subtracts it and
	/// adds it to the player's DeltaHealthAmount, and FixDeltaAmount first removes that recorded
	/// amount from the step total and clamps at zero.
	/// </summary>
	public enum	HealthDeduction	{
		Normal,
		DeltaAmount,
		FixDeltaAmount,
	}

	/// <summary>
	/// Skill type that overrideStep writes into the current step for the attacker when debug mode
	/// is on; updateSkillsLbls shows it.
	/// </summary>
	public int attackerSkill;
	/// <summary>
	/// Skill type that overrideStep writes into the current step for the defender in debug mode.
	/// </summary>
	public int defenderSkill;
	/// <summary>
	/// Looping "submitting" dots sequence built in SubmittingResultsAnim and killed in
	/// ShowBattleEndDialogComplete.
	/// </summary>
	private Sequence loadingAnimation;

	/// <summary>
	/// Prefix for the debug skills' InstanceID strings; the suffixes "1" and "2" keep the
	/// attacker's and defender's IDs apart.
	/// </summary>
	private static int num = 0;

	/// <summary>
	/// Applies the battle-wide input and tween settings and clears all three flags so a new battle
	/// accepts clicks and can submit once.
	/// </summary>
	public void Open() {
		this.CustomGlobalSettings(true);
		attackInProgress = false;
		battleCompleted = false;
		battleSubmitInProgress = false;
	}

	/// <summary>
	/// Builds the battle screen; rBattle and rBattleEnd must be assigned before setBackground,
	/// InitializeElements, localize and checkForDebug run, which is why those come last.
	/// </summary>
	public void loadBattleView() {
		Singleton<cAudioUtilities>.Instance.PlayBgmBattle();
		// A fresh prefab instance per battle; Close destroys it again.
		battlePrefab = Instantiate(Resources.Load("BattlePrefab")) as GameObject;
		// Registers the screen with the view stack so the back action goes to FleeBtnClicked.
		PushBattleViewInBackButtonStack();
		// Reparent under the HUD camera, then reset local position and scale so the prefab sits at
		// the camera's origin at unit size.
		battlePrefab.transform.parent = Singleton<cHUD>.Instance.hudRefs.camera.transform;
		battlePrefab.transform.localPosition = Vector3.zero;
		battlePrefab.transform.localScale = Vector3.one;
		rBattle = battlePrefab.GetComponent<rBattle>();
		rBattleEnd = battlePrefab.GetComponent<rBattleEnd>();
		rBattleLog = battlePrefab.GetComponent<rBattleLog>();
		rArmyInfo armyInfo = battlePrefab.GetComponent<rArmyInfo>();
		Singleton<cArmyInfoView>.Instance.Open(armyInfo);
		rSkillAnimations = battlePrefab.GetComponent<rSkillAnimations>();
		rBuffPositions buffPositions = battlePrefab.GetComponent<rBuffPositions>();
		Singleton<cBuffsHelper>.Instance.Open(buffPositions);
		setBackground();
		rArmyLevels armyLevels = battlePrefab.GetComponent<rArmyLevels>();
		rGroundArmy groundArmy = battlePrefab.GetComponent<rGroundArmy>();
		Singleton<cGroundArmy>.Instance.Open(armyLevels,groundArmy);
		rFrames frames = battlePrefab.GetComponent<rFrames>();
		Singleton<cFramesView>.Instance.Open(frames);
		// Uses rBattle's mask and shader, so it must follow the GetComponent call that assigns
		// rBattle.
		Singleton<cFramesView>.Instance.AddMaskHeroInFrames(rBattle.mask,rBattle.shader);
		
		InitializeElements();
		localize();
		// Tick runs at once and then every second; each call shows the remaining time and
		// decrements it until the timer runs out.
		InvokeRepeating("Tick", 0.0f, 1.0f);
		// Runs after labels are set so the debug skill labels overwrite nothing else.
		checkForDebug();
	}

	/// <summary>
	/// Calls Tick once a second for as long as the coroutine runs; it has no exit of its own.
	/// </summary>
	IEnumerator TickCoroutine() 
	{
		while (true) 
		{
			Tick();
			yield return new WaitForSeconds (1);
		}
	}

	/// <summary>
	/// Refreshes the defender's label every intervalTime seconds until the coroutine is stopped.
	/// </summary>
	IEnumerator UpdateDefenderHealthCoroutine()
	{
		while (true) 
		{
			yield return new WaitForSeconds(intervalTime); 
			this.UpdateDefenderHealthLbl ();				
		}
	}
	
	/// <summary>
	/// Refreshes the attacker's label every intervalTime seconds until the coroutine is stopped.
	/// </summary>
	IEnumerator UpdateAttackerHealthCoroutine()
	{
		while (true) 
		{
			yield return new WaitForSeconds(intervalTime); 
			this.UpdateAttackerHealthLbl ();				
		}
	}

	/// <summary>
	/// Full-screen entry whose back handler is the flee flow, so the back action behaves like the
	/// Flee button.
	/// </summary>
	public void PushBattleViewInBackButtonStack() {
		Singleton<cViewStack>.Instance.PushView(battlePrefab, FleeBtnClicked, ViewScreen.FullScreen);
	}
	
	/// <summary>
	/// Shows the debug panel and the current debug skill values only when the dev panel's debugMode
	/// is on.
	/// </summary>
	void checkForDebug() {
		if(Singleton<cDevFunctionalityPanel>.Instance.debugMode) {
			rBattle.debugMode.SetActive(true);
			updateSkillsLbls();
		}
	}
	
	/// <summary>
	/// Fills the static labels from battleData; both health labels start at cap/cap, not at the
	/// players' current Hp.
	/// </summary>
	public void InitializeElements() {
		rBattle.attackerNameLbl.text = AttackerPlayer.Name;
		rBattle.defenderNameLbl.text = DefenderPlayer.Name;
		
		rBattle.attackerHealthLbl.text = AttackerPlayer.HealthCap +"/"+ AttackerPlayer.HealthCap;
		rBattle.defenderHealthLbl.text = DefenderPlayer.HealthCap +"/"+ DefenderPlayer.HealthCap;
		// The flee cost reads 0 before the first attack; AttackBtnClicked later replaces it with
		// the stamina cost.
		rBattle.fleeCostLbl.text = "0"; ;
		rBattle.coinsLbl.text = Singleton<cBattle>.Instance.battleData.BattleStake.Battle_Win_Coins.ToString();
		rBattle.xpLbl.text = Singleton<cBattle>.Instance.battleData.BattleStake.Battle_Win_XP.ToString();
		rBattle.honorPointsGainLbl.text = "+"+Singleton<cBattle>.Instance.battleData.BattleStake.HonourPtsGain.ToString();
		rBattle.honorPointsLoseLbl.text = "-"+Singleton<cBattle>.Instance.battleData.BattleStake.HonourPtsLoss.ToString();
		rBattle.timerLbl.text =  Singleton<cBattle>.Instance.battleData.BattleTime.ToString();
		rBattle.fleeDialogAfterFirstAttack_HPLose_Text.text = Singleton<cBattle>.Instance.battleData.BattleStake.HonourPtsLossOnFlee.ToString();
		
		// The end dialog always shows the attacker's leader hero in its evolution-specific image.
		rBattleEnd.battleEndHero.mainTexture = Singleton<cBattle>.Instance.battleData.AttackerPlayer.LeaderSlot.BattleHero.GetImageNameAccToEvolution();
	}
	
	/// <summary>
	/// Sets every fixed label from locale keys; several labels share one key, such as KEY_FLEE for
	/// the button and both dialog titles.
	/// </summary>
	public void localize() {
		Singleton<cLocale>.Instance.SetLabelString("KEY_WIN", 
			rBattle.honorPointsGainTitleLbl);
		Singleton<cLocale>.Instance.SetLabelString("KEY_LOSE", 
			rBattle.honorPointsLoseTitleLbl);
		Singleton<cLocale>.Instance.SetLabelString("KEY_FLEE", 
			rBattle.fleeBtnLbl);
		Singleton<cLocale>.Instance.SetLabelString("KEY_ARMY_INFO", 
			rBattle.armyInfoBtnLbl);
		
		Singleton<cLocale>.Instance.SetLabelString("KEY_FLEE", 
			rBattle.fleeDialogBeforeFirstAttack_Title);
		Singleton<cLocale>.Instance.SetLabelString("KEY_FLEE_CONFIRMATION", 
			rBattle.fleeDialogBeforeFirstAttack_Text);
		Singleton<cLocale>.Instance.SetLabelString("KEY_CONTINUE", 
			rBattle.fleeDialogBeforeFirstAttack_Continue);
		
		Singleton<cLocale>.Instance.SetLabelString("KEY_FLEE", 
			rBattle.fleeDialogAfterFirstAttack_Title);
		Singleton<cLocale>.Instance.SetLabelString("KEY_YOU_WILL_LOSE", 
			rBattle.fleeDialogAfterFirstAttack_Text1);
		Singleton<cLocale>.Instance.SetLabelString("KEY_ON_FLEEING", 
			rBattle.fleeDialogAfterFirstAttack_Text2);
		Singleton<cLocale>.Instance.SetLabelString("KEY_CONTINUE", 
			rBattle.fleeDialogAfterFirstAttack_Continue);

		Singleton<cLocale>.Instance.SetLabelString("KEY_ATTACK", 
			rBattle.attackBtnLbl);
		Singleton<cLocale>.Instance.SetLabelString("KEY_CONTINUE", 
			rBattleEnd.battleEndDoneBtnLbl);
	}
	
	/// <summary>
	/// Called by InvokeRepeating each second; its only job is the battle timer.
	/// </summary>
	public void Tick() {
		UpdateBattleTimer();
	}

	/// <summary>
	/// Above 10 seconds the label is set directly; at 10 or below it pulses to 1.3 scale and back,
	/// 0.25 s each way, and the text changes at the peak. When time has reached 0 the same pulse
	/// then calls StartBattleEndProcess, so the clock expiring submits the result.
	/// </summary>
	public void UpdateBattleTimer () {
		if (Singleton<cBattle>.Instance.battleData.BattleTime <= 10) {
			float time = 0.5f;
			
			if (Singleton<cBattle>.Instance.battleData.BattleTime <= 0) {
				DOTween.Sequence()
					.Append(rBattle.timerLbl.transform.DOScale (new Vector2(1.3f,1.3f), time / 2))
					.AppendCallback(SetBattleTimeToLable)
					.Append(rBattle.timerLbl.transform.DOScale (new Vector2(1f,1f), time / 2))
					.AppendCallback(StartBattleEndProcess)
					.Play();
			} else {
				DOTween.Sequence()
					.Append(rBattle.timerLbl.transform.DOScale (new Vector2(1.3f,1.3f), time / 2))
					.AppendCallback(SetBattleTimeToLable)
					.Append(rBattle.timerLbl.transform.DOScale (new Vector2(1f,1f), time / 2))
					.Play();
			}
		} else {
			SetBattleTimeToLable();
		}
	}

	/// <summary>
	/// Shows BattleTime as m:ss, then counts it down by one. Example: 125 gives min 2 and sec 5, so
	/// "2:05", and BattleTime becomes 124.
	/// </summary>
	private void SetBattleTimeToLable () {
		// The label turns red for the last ten seconds and is never set back in this class.
		if (Singleton<cBattle>.Instance.battleData.BattleTime <= 10) {
			rBattle.timerLbl.color = Color.red;
		}
		
		// Clamps first so a value already below zero is shown as 0:00, not as a negative time.
		Singleton<cBattle>.Instance.battleData.BattleTime = Mathf.Max(0, Singleton<cBattle>.Instance.battleData.BattleTime);
		int min = Singleton<cBattle>.Instance.battleData.BattleTime / 60;
		int sec = Singleton<cBattle>.Instance.battleData.BattleTime % 60;
		string time = "00:00";
		
		// Pads seconds below 10 with a zero: 65 seconds is "1:05", not "1:5".
		if(sec < 10) {
			time = string.Empty + min + ":0" + sec;
		} else {
			time = string.Empty + min + ":" + sec;
		}
		
		rBattle.timerLbl.text = time;
		
		// Decrements after displaying, so the label shows the time left at the start of this tick.
		Singleton<cBattle>.Instance.battleData.BattleTime--;
		// After 0:00 has been shown the value drops to -1 and Tick is cancelled, so the countdown
		// stops.
		if (Singleton<cBattle>.Instance.battleData.BattleTime < 0) {
			CancelInvoke("Tick");
			return;
		}
	}
	
	/// <summary>
	/// Picks one of four background textures at random for each battle.
	/// </summary>
	private void setBackground () {
		string imagePath = string.Empty;
		// The int overload of Random.Range excludes the upper bound, so index is 1 to 4 and one
		// case below always matches.
		int index = UnityEngine.Random.Range(1,5);
		
		switch (index) {
		case 1 :
			imagePath = "bg_1";
			break;
		case 2 :
			imagePath = "bg_2";
			break;
		case 3 :
			imagePath = "bg_3";
			break;
		case 4 :
			imagePath = "bg_4";
			break;
		}
		
		Texture mailBackground;
		mailBackground = Resources.Load(imagePath) as Texture;
		rBattle.bg.mainTexture = mailBackground;
	}

	/// <summary>
	/// Plays one battle step per click; clicks during an attack or after the battle ended are
	/// ignored.
	/// </summary>
	public void AttackBtnClicked() {
		if (attackInProgress || battleCompleted) {
			return;
		}
		// Set before any animation starts so a fast second click returns at the guard above.
		attackInProgress = true;
		ButtonToggle(rBattle.attackBtn, rBattle.attackBtnLbl, false);
		
		// Animations start only when battleData produced a new CurrentStep.
		if(Singleton<cBattle>.Instance.battleData.executeNextStep()) {
			simulateStep();
		}
		// After the first attack, fleeing costs stamina, so the label switches from 0 to the
		// game's flee cost.
		rBattle.fleeCostLbl.text = Singleton<cData>.Instance.GameData.FleeStaminaCost.ToString(); ;
		
		if(Singleton<cTutorialNew>.Instance.IsTutorialMode())
			Singleton<cTutorialNew>.Instance.DisableAttackArrow();
	}

	/// <summary>
	/// Changes both the enabled flag and the visual state; DoneBtnClicked reads the Done button's
	/// enabled flag to decide whether to act.
	/// </summary>
	void ButtonToggle(UIButton btn, UILabel lbl, bool enable) {
		if(enable) {
			btn.enabled = true;
			btn.SetState(UIButtonColor.State.Normal, true);
			lbl.color = Color.white;
		} else {
			btn.enabled = false;
			btn.SetState(UIButtonColor.State.Disabled, true);
			lbl.color = Color.grey;
		}
	}

	/// <summary>
	/// Shows the debug skill values in the debug panel.
	/// </summary>
	public void updateSkillsLbls(){
		rBattle.attackerSkill.text = attackerSkill.ToString();
		rBattle.defenderSkill.text = defenderSkill.ToString();
	}

	/// <summary>
	/// Debug-mode only: replaces the real step with a scripted one in which the leader slot fights,
	/// the attacker wins, both sides use the debug skill types and no buffs apply.
	/// </summary>
	private void overrideStep() {
		if(!Singleton<cDevFunctionalityPanel>.Instance.debugMode)	return;
		updateSkillsLbls();
		CurrentStep.AttackerBuffsAndDebuffs.Clear();
		CurrentStep.DefenderBuffsAndDebuffs.Clear();
		
		CurrentStep.AttackerWon = true;
		CurrentStep.AttackerSkill = new mHeroSkill();
		CurrentStep.AttackerSkill.SkillType = attackerSkill;
		CurrentStep.AttackerSkill.InstanceID = num+"1";
		
		CurrentStep.DefenderSkill = new mHeroSkill();
		CurrentStep.DefenderSkill.SkillType = defenderSkill;
		CurrentStep.DefenderSkill.InstanceID = num+"2";
		
		// Slot 2 maps to LeaderSlot in getHeroDataBySlotType and in the card properties.
		CurrentStep.AttackingSlot = 2;
	}
	
	/// <summary>
	/// Entry point of one step's animation chain, called after executeNextStep.
	/// </summary>
	void simulateStep() {
		// Must run before anything reads CurrentStep so the battle log and animations use the
		// debug values.
		overrideStep();
		
		// Clears both players' skill-damage record so the FixDeltaAmount call in ShowResultStats
		// subtracts only damage that skills showed during this step.
		AttackerPlayer.DeltaHealthAmount = 0;
		DefenderPlayer.DeltaHealthAmount = 0;
		Singleton<cBattleLog>.Instance.GenerateBattleLog(CurrentStep);
		
		// Slot 6 has no hero cards (both card properties return null for it), so the ground army
		// plays the attack, after the last-attack zoom delay if no turns remain.
		if (CurrentStep.AttackingSlot == 6) {
			float delay = CheckAndShowLastAttack();
			DOTween.Sequence()
				.AppendInterval(delay)
				.AppendCallback(simulateArmyAttack)
				.Play();
		} else {
			translateCards();
		}
		// Runs at the start of the step, alongside the card animations rather than after them.
		Singleton<cBuffsHelper>.Instance.GlowIfExistingBuffIsAppliedInCurrentAttack();
	}

	private void simulateArmyAttack() {
		Singleton<cGroundArmy>.Instance.simulateArmyAttack();
	}
	
	/// <summary>
	/// Slides in the cards of the attacking slot and decides which card's move starts the skill
	/// chain. With both cards, finalSequence goes true then false, so only the attacker's chain
	/// runs and it calls applyDefenderSkill itself. With only a defender card, it flips to true so
	/// the defender's move starts applyDefenderSkill.
	/// </summary>
	void translateCards(){
		Singleton<cAudioUtilities>.Instance.PlaySfxBattleCardSwoosh();
		bool finalSequence = false;
		if(AttackerCard != null) {
			finalSequence = true;
			moveAttacker();
			Singleton<cFramesView>.Instance.GrayScaleFrame(true);
		    Singleton<cFramesView>.Instance.MoveFrames(true,true);
	    }
		
		if(DefenderCard != null) {
			finalSequence = !finalSequence;
			moveDefender(finalSequence);
			Singleton<cFramesView>.Instance.GrayScaleFrame(false);
		    Singleton<cFramesView>.Instance.MoveFrames(false,true);
		}
	}
	
	/// <summary>
	/// Moves the attacker's card to the left of centre by half its texture width while it grows
	/// from 0.3 to full size over 0.5 s. After the inner card's 0.5 s scale and a 0.1 s pause,
	/// applyAttackerSkill starts the skill chain.
	/// </summary>
	void moveAttacker(){
			float destX = -AttackerCard.tex.localSize.x/2;
			AttackerCard.parent.DOScale(new Vector3(0.30f,0.30f,1),0.0f).Play();
			AttackerCard.parent.DOLocalMove(new Vector3(destX,0,1), 0.5f, false).Play();//pos
			AttackerCard.parent.DOScale(new Vector3(1.0f,1.0f,1),0.5f).Play();//scale 1
			
			Sequence sequence = DOTween.Sequence();
			sequence.Append(AttackerCard.card.DOScale(new Vector3(1f, 1f, 1f), 0.5f));//scale 1
			sequence.AppendInterval(0.1f);
			sequence.AppendCallback (applyAttackerSkill);
			sequence.Play();
	}
	
	/// <summary>
	/// Mirror of moveAttacker, moving to the right; the three tweens are all inserted at 0 so the
	/// instant 0.3 scale comes first and the move and growth run together. The skill chain starts
	/// here only when checkSkillProc is true.
	/// </summary>
	void moveDefender(bool checkSkillProc){
		float destX = DefenderCard.tex.localSize.x/2;
		DOTween.Sequence()
			.Insert(0, DefenderCard.parent.DOScale(new Vector3(0.3f,0.3f,1),0.0f))
			.Insert(0, DefenderCard.parent.DOLocalMove(new Vector3(destX,0,1), 0.5f, false))//pos
			.Insert(0, DefenderCard.parent.DOScale(new Vector3(1f,1f,1),0.5f))//scale 1
			.Play();
		
		Sequence sequence = DOTween.Sequence();
		sequence.Append(DefenderCard.card.DOScale(new Vector3(1f, 1f, 1f), 0.5f));//scale 1
		if(checkSkillProc) {
			sequence.AppendCallback (applyDefenderSkill);
		}
		sequence.Play();
	}
	
	/// <summary>
	/// A SkillType above 0 means a skill fires; otherwise the chain goes straight to the defender's
	/// skill.
	/// </summary>
	void applyAttackerSkill(){
		if(CurrentStep.AttackerSkill != null && CurrentStep.AttackerSkill.SkillType > 0){
			animateSkill_Proc(CurrentStep.AttackerSkill.SkillType,true);
		} else {
			applyDefenderSkill();
		}
	}
	
	/// <summary>
	/// With no defender skill, the slash exchange starts after the last-attack zoom delay (1 s when
	/// no turns remain, else 0).
	/// </summary>
	void applyDefenderSkill(){
		if(CurrentStep.DefenderSkill != null && CurrentStep.DefenderSkill.SkillType > 0){
			animateSkill_Proc(CurrentStep.DefenderSkill.SkillType,false);
		} else {
			float delay = CheckAndShowLastAttack();
			DOTween.Sequence()
				.AppendInterval(delay)
				.AppendCallback(doHeroAttack)
				.Play();
		}
	}
	
	/// <summary>
	/// One-second "skill proc" flash on the casting card: a glow copy of its texture, the shared
	/// overlay fading in and out, and a pulse to 1.1 scale. After time seconds animateSkill_Effect
	/// plays the skill itself.
	/// </summary>
	public void animateSkill_Proc(int skillID,bool isAttacker){
		Singleton<cAudioUtilities>.Instance.PlaySfxBattleSkillProc();
		float time = 1f;
		mAnimatedCard card = isAttacker ? AttackerCard : DefenderCard;
		
		// A copy of the card texture drawn at depth 16 with a glow shader, placed at the card's
		// position and scale under the same parent.
		UITexture glowCard = (UITexture)Instantiate(card.tex);
		glowCard.depth = 16;
		DOTween.Sequence()
			.Append(DOTween.ToAlpha(() => glowCard.color, x => glowCard.color = x,0.20f,0.0f))
			.Play();
		glowCard.shader = Shader.Find("Unlit/BRIVAVIKGlow");
		glowCard.transform.parent = card.parent;
		glowCard.transform.localPosition = card.card.localPosition;
		glowCard.transform.localScale = card.card.localScale;
		glowCard.name = "heroGlow";
		
		// The shared overlay moves to whichever card casts, so only one proc can use it at a time.
		rBattle.glowOverlayCard.transform.parent = card.parent;
		rBattle.glowOverlayCard.transform.localPosition = card.card.localPosition;
		NGUITools.SetActive(rBattle.glowOverlayCard.gameObject, true);
		DOTween.Sequence().Append(DOTween.ToAlpha(() => rBattle.glowOverlayCard.color, x => rBattle.glowOverlayCard.color = x,1f,time/2))//set value to 1
				.Append(DOTween.ToAlpha(() => rBattle.glowOverlayCard.color, x => rBattle.glowOverlayCard.color = x,0f,time/2))//set value to 0
				.Play();
		
		DOTween.Sequence()
			.Append(card.card.DOScale(new Vector2(1.1f,1.1f), time/2))//scale 1.1
			.Append(card.card.DOScale(new Vector2(1f,1f), time/2))//scale 1
				.Play();
		
		DOTween.Sequence()
			.Append(rBattle.glowOverlayCard.transform.DOScale(new Vector2(1.1f,1.1f), time/2))//scale 1.1
			.Append(rBattle.glowOverlayCard.transform.DOScale(new Vector2(1f,1f), time/2))//scale 1
				.Play();

		DOTween.Sequence()
			.Append(DOTween.ToAlpha(() => glowCard.color, x => glowCard.color = x,0.0f,0f))
			.Append(DOTween.ToAlpha(() => glowCard.color, x => glowCard.color = x,0f,time/2))//set value to 0
			.Append(DOTween.ToAlpha(() => glowCard.color, x => glowCard.color = x,0f,time/2))//set value to 0
			.Play();
		
		// The effect starts only when the one-second flash has finished.
		DOTween.Sequence()
			.AppendInterval(time)
			.AppendCallback(()=>animateSkill_Effect(isAttacker))
			.Play();
	}
	
	/// <summary>
	/// Plays the skill's effect and applies any direct HP change. card is the caster and
	/// defenderCard is always the opponent, also when the defender casts. time is how long the
	/// effect holds the chain: it stays 1 s for the buff group and unknown types, and each case
	/// below sets its own.
	/// </summary>
	public void animateSkill_Effect(bool isAttacker){
		mAnimatedCard card = isAttacker ? AttackerCard : DefenderCard;
		mAnimatedCard defenderCard = isAttacker ? DefenderCard : AttackerCard;
		
		int skillID = isAttacker ? CurrentStep.AttackerSkill.SkillType : CurrentStep.DefenderSkill.SkillType;
		float time = 1f;
		
		// This group only plays a sound and adds a buff icon to the caster's side.
		switch(skillID) {
			case 2:
			case 3:
			case 7:
			case 8:
			case 13:
			case 14:
			case 20:
			case 22:
				Singleton<cAudioUtilities>.Instance.PlaySfxBattleSkillBuffProc();
				Singleton<cBuffsHelper>.Instance.CreateBuffIcon(skillID,isAttacker);
				break;
			// Strike group: a strike effect chosen by skill ID is attached to the caster's card at
			// (-82,-5) and holds the chain for 2 s; damage comes later with the step's result.
			case 1://skillFireStrike
			case 9://skillFrostFrenzy
			case 19://skillHeroHit
				Singleton<cAudioUtilities>.Instance.PlaySfxBattleSkillHeroicStrike();
				time = 2f;
				GameObject armedHit;
				if(skillID == 1){
					armedHit = (GameObject)Instantiate(rSkillAnimations.fireStrike);
				} else if(skillID == 9){
					armedHit = (GameObject)Instantiate(rSkillAnimations.frostFrenzy);
				} else {
					armedHit = (GameObject)Instantiate(rSkillAnimations.heroicStrike);
				}
				armedHit.transform.parent = card.card;
				armedHit.transform.localPosition = new Vector3(-82,-5,0);
				armedHit.transform.localScale = new Vector3(1f,1f,0);
				break;
			// Cripple: the effect travels in the caster parent's local space to twice the opponent
			// parent's local x over step (1 s, InExpo), and the hit effect fires when the move
			// ends; with no opponent card it stays on the caster.
			case 15://skillCripple
				Singleton<cAudioUtilities>.Instance.PlaySfxBattleSkillCripple();
				time = 3f;
				float step = 1f;
				float step2 = 2f;
				GameObject crippleShield = (GameObject)Instantiate(rSkillAnimations.crippleEffect);
				crippleShield.transform.parent = card.parent;
				crippleShield.transform.localPosition = new Vector3(0,0,0);
				crippleShield.transform.localScale = new Vector3(1f,1f,0);
				if(defenderCard != null) {
				crippleShield.transform.DOLocalMoveX(defenderCard.parent.localPosition.x * 2,step,false).SetEase(Ease.InExpo).Play();
				DOTween.Sequence()
					.InsertCallback(step,()=>AddLightningExplosionForCrippleOn(defenderCard,step2)).Play();
				}
				break;
			// Frost Bite: same flight as Cripple with its own prefabs, ending in the frost
			// explosion on the opponent.
			case 11://skillFrostBite
				Singleton<cAudioUtilities>.Instance.PlaySfxBattleSkillFrostBite();
				time = 3f;
				float frostStep = 1f;
				float frostStep2 = 2f;
				GameObject frostBold = (GameObject)Instantiate(rSkillAnimations.frostBite);
				frostBold.transform.parent = card.parent;
				frostBold.transform.localPosition = new Vector3(0,0,0);
				frostBold.transform.localScale = new Vector3(1f,1f,0);
				if(defenderCard != null) {
				frostBold.transform.DOLocalMoveX(defenderCard.parent.localPosition.x * 2, frostStep, false).SetEase(Ease.InExpo)
					.Play();
				DOTween.Sequence()
					.InsertCallback(frostStep,()=>AddExplosionForFrostBiteOn(defenderCard,frostStep2)).Play();
				}
				break;
			// Fire Lust: the ball prefabs are picked per side so the caster gets its own side's
			// ball; ball 2 and the trail go on the opponent and the absorb and strike effects on
			// the caster, for 2.15 s.
			case 4://skillFireLust
				Singleton<cAudioUtilities>.Instance.PlaySfxBattleSkillFireLust();
				time = 2.15f;
				GameObject ball1 = isAttacker ? rSkillAnimations.fireLustBall_Attacker : rSkillAnimations.fireLustBall_Defender;
				GameObject ball2= isAttacker ? rSkillAnimations.fireLustBall_Defender : rSkillAnimations.fireLustBall_Attacker;
				GameObject trail = isAttacker ? rSkillAnimations.fireLustTrail_Attacker : rSkillAnimations.fireLustTrail_Defender;
				
				GameObject fireLustBall1  = (GameObject)Instantiate(ball1);
				fireLustBall1.transform.parent = card.parent;
				fireLustBall1.transform.localPosition = new Vector3(0,0,0);
				fireLustBall1.transform.localScale = new Vector3(1,1,0);
				
				GameObject fireLustBall2  = (GameObject)Instantiate(ball2);
				fireLustBall2.transform.parent = defenderCard.parent;
				fireLustBall2.transform.localPosition = new Vector3(0,0,0);
				fireLustBall2.transform.localScale = new Vector3(1,1,0);
				
				GameObject fireLustTrail  = (GameObject)Instantiate(trail);
				fireLustTrail.transform.parent = defenderCard.parent;
				fireLustTrail.transform.localPosition = new Vector3(0,0,0);
				fireLustTrail.transform.localScale = new Vector3(1,1,0);
				
				GameObject fireLustAbsorb = (GameObject)Instantiate(rSkillAnimations.fireLust_Absorb);
				fireLustAbsorb.transform.parent = card.parent;
				fireLustAbsorb.transform.localPosition = new Vector3(0,0,0);
				fireLustAbsorb.transform.localScale = new Vector3(1,1,0);
				
				GameObject fireLustHeroicStrike = (GameObject)Instantiate(rSkillAnimations.fireLust_FireStrike);
				fireLustHeroicStrike.transform.parent = card.card;
				fireLustHeroicStrike.transform.localPosition = new Vector3(-82,-5,0);
				fireLustHeroicStrike.transform.localScale = new Vector3(1f,1f,0);
				break;
			// Leech: the caster gains HP up to its cap and the opponent loses the same Modifier,
			// capped at its current Hp.
			case 16://skillLeech
				Singleton<cAudioUtilities>.Instance.PlaySfxBattleSkillLifeSteal();
				time = 2.15f;
				GameObject leechBall1 = isAttacker ? rSkillAnimations.lifeSteal_Attacker : rSkillAnimations.lifeSteal_Defender;
				GameObject leechBall2= isAttacker ? rSkillAnimations.lifeSteal_Defender : rSkillAnimations.lifeSteal_Attacker;
				GameObject leechTrail = isAttacker ? rSkillAnimations.lifeStealTrail_Attacker : rSkillAnimations.lifeStealTrail_Defender;
				
				GameObject lifeStealBall1  = (GameObject)Instantiate(leechBall1);
				lifeStealBall1.transform.parent = card.parent;
				lifeStealBall1.transform.localPosition = new Vector3(0,0,0);
				lifeStealBall1.transform.localScale = new Vector3(1,1,0);
				
				GameObject lifeStealBall2 = (GameObject)Instantiate(leechBall2);
				GameObject lifeStealTrail = (GameObject)Instantiate(leechTrail);
				if(defenderCard != null && defenderCard.parent != null) {
					lifeStealBall2.transform.parent = defenderCard.parent;
					lifeStealBall2.transform.localPosition = new Vector3(0,0,0);
					lifeStealBall2.transform.localScale = new Vector3(1,1,0);
					
					lifeStealTrail.transform.parent = defenderCard.parent;
					lifeStealTrail.transform.localPosition = new Vector3(0,0,0);
					lifeStealTrail.transform.localScale = new Vector3(1,1,0);
				} else {
					// With no opponent card, the second ball and the trail are placed 268 units to
					// the opponent's side in the caster parent's space.
					float sideSelector = isAttacker ? 268 : -268;
					lifeStealBall2.transform.parent = card.parent;
					lifeStealBall2.transform.localPosition = new Vector3(sideSelector,0,0);
					lifeStealBall2.transform.localScale = new Vector3(1,1,0);
					
					lifeStealTrail.transform.parent = card.parent;
					lifeStealTrail.transform.localPosition = new Vector3(sideSelector,0,0);
					lifeStealTrail.transform.localScale = new Vector3(1,1,0);
				}
				GameObject leechAbsorb = (GameObject)Instantiate(rSkillAnimations.lifeSteal_Absorb);
				leechAbsorb.transform.parent = card.parent;
				leechAbsorb.transform.localPosition = new Vector3(0,0,0);
				leechAbsorb.transform.localScale = new Vector3(1,1,0);
				
				float changeTime = 0.35f;

				// Flashes the opponent's card light red and back, 0.35 s each way, twice.
				if(defenderCard != null && defenderCard.tex != null) {//if defender has animation
					DOTween.Sequence()
						.Append(DOTween.To(()=> defenderCard.tex.color, x=> defenderCard.tex.color = x, new Color(1,0.4f,0.4f),	changeTime))
						.Append(DOTween.To(()=> defenderCard.tex.color, x=> defenderCard.tex.color = x, Color.white,	changeTime))
						.SetLoops(2).Play();
				}
				
				// Example: attacker Hp 900, cap 1000, Modifier 150 gives a total of 1050 above the
				// cap, so the heal becomes 100 and the negative amount raises Hp to 1000. The
				// attacker's cap here is read from PlayerData, the defender's from DefenderPlayer.
				if(isAttacker){
					int attackerTotalHpAfter = AttackerPlayer.Hp + (int)CurrentStep.AttackerSkill.Modifier;
					int newHPForAttacker = (int)CurrentStep.AttackerSkill.Modifier;
					if(attackerTotalHpAfter > Singleton<cData>.Instance.PlayerData.HealthCap){
						newHPForAttacker = Singleton<cData>.Instance.PlayerData.HealthCap - AttackerPlayer.Hp;
					}
					ApplyHPDamageToAttacker(-newHPForAttacker, time, 0f, cBattleView.HealthDeduction.Normal);
					
					// The drain is capped at the opponent's Hp: Hp 80 with Modifier 150 gives 80.
					// DeltaAmount records it so ShowResultStats does not deduct it again.
					int defenderHPAfter = (int)CurrentStep.AttackerSkill.Modifier;
					int defenderPostHp = DefenderPlayer.Hp - (int)CurrentStep.AttackerSkill.Modifier;
					if(defenderPostHp < 0){
						defenderHPAfter = DefenderPlayer.Hp;
					}
					ApplyHPDamageToDefender(defenderHPAfter, time, 0f, cBattleView.HealthDeduction.DeltaAmount);
				} else {
					int defenderTotalHpAfter = DefenderPlayer.Hp + (int)CurrentStep.DefenderSkill.Modifier;
					int newHPForDefender = (int)CurrentStep.DefenderSkill.Modifier;
					if(defenderTotalHpAfter > DefenderPlayer.HealthCap){
						newHPForDefender = DefenderPlayer.HealthCap - DefenderPlayer.Hp;
					}
					ApplyHPDamageToDefender(-newHPForDefender, time, 0f, cBattleView.HealthDeduction.Normal);
					
					int attackerHPAfter = (int)CurrentStep.DefenderSkill.Modifier;
					int attackerPostHp = AttackerPlayer.Hp - (int)CurrentStep.DefenderSkill.Modifier;
					if(attackerPostHp < 0){
						attackerHPAfter = AttackerPlayer.Hp;
					}
					ApplyHPDamageToAttacker(attackerHPAfter, time, 0f, cBattleView.HealthDeduction.DeltaAmount);
				}
				break;
			// Skill 5: an effect sits on the opponent card, offset 260 toward the caster's side,
			// or 520 units across in the caster's space when there is no opponent card. Damage is
			// the Modifier, recorded as skill damage.
			case 5:
				Singleton<cAudioUtilities>.Instance.PlaySfxBattleSkillHellFire();
				time = 2f;
				GameObject hellFire = (GameObject)Instantiate(rSkillAnimations.hellFire);
				if(defenderCard != null && defenderCard.tex != null) {
					hellFire.transform.parent = defenderCard.parent;
					hellFire.transform.localPosition = new Vector3(260*(isAttacker ? 1 : -1),0,0);
  					hellFire.transform.localScale = new Vector3(1,1,0);
				} else {
					int sideSelector = isAttacker ? 520 : -520;
					hellFire.transform.parent = card.parent;
					hellFire.transform.localPosition = new Vector3(sideSelector,0,0);
  					hellFire.transform.localScale = new Vector3(1,1,0);
				}
				
				float changeTime1 = 0.25f;
				// Background flashes red four times at 0.25 s each way, filling the 2 s effect
				// time.
				DOTween.Sequence()
					.Append(DOTween.To(()=> rBattle.bg.color, x=> rBattle.bg.color = x, Color.red, changeTime1))
					.Append(DOTween.To(()=> rBattle.bg.color, x=> rBattle.bg.color = x, Color.white, changeTime1))
					.SetLoops(4).Play();
				changeTime1 = 0.75f;
				if(defenderCard != null && defenderCard.tex != null) {
					DOTween.Sequence()
						.Append(DOTween.To(()=> defenderCard.tex.color, x=> defenderCard.tex.color = x, new Color(1,0.4f,0.4f),	changeTime1))
						.Append(DOTween.To(()=> defenderCard.tex.color, x=> defenderCard.tex.color = x, Color.white,	changeTime1))
						.Play();
				}
				if(isAttacker){
					ApplyHPDamageToDefender((int)CurrentStep.AttackerSkill.Modifier, time, 0f, cBattleView.HealthDeduction.DeltaAmount);
				} else {
					ApplyHPDamageToAttacker((int)CurrentStep.DefenderSkill.Modifier, time, 0f, cBattleView.HealthDeduction.DeltaAmount);
				}
				break;
			// Skill 21 heals only the caster; a clone of the scene's wave object is placed under
			// the template's parent, mirrored by multiplier.
			case 21:
				Singleton<cAudioUtilities>.Instance.PlaySfxBattleSkillHealingWave();
				time = 2f;
				GameObject healingWave = (GameObject)Instantiate(rSkillAnimations.healingWave);
				
				NGUITools.SetActive(healingWave, true);
				
				int multiplier = 1;
				if(isAttacker == false)
					multiplier = -1;
				
				healingWave.transform.parent = rSkillAnimations.healingWave.transform.parent;
				healingWave.transform.localPosition = new Vector3( -685 * multiplier ,822,0);
  				healingWave.transform.localScale = new Vector3(1,1,0);
				
				// The heal is trimmed so Hp ends at the cap: Hp 950, cap 1000, Modifier 100 gives
				// total 1050, extra 50, and a heal of 50. Normal mode means the heal is not
				// recorded as skill damage.
				if(isAttacker){
					int totalHpAfter = AttackerPlayer.Hp + (int)CurrentStep.AttackerSkill.Modifier;
					int extraHPWillBeAlloted = 0;
					if(totalHpAfter > Singleton<cData>.Instance.PlayerData.HealthCap){
						extraHPWillBeAlloted = totalHpAfter - Singleton<cData>.Instance.PlayerData.HealthCap;
					}
					ApplyHPDamageToAttacker(-((int)CurrentStep.AttackerSkill.Modifier - extraHPWillBeAlloted), time, 0f, cBattleView.HealthDeduction.Normal);
				} else {
					int totalHpAfter = DefenderPlayer.Hp + (int)CurrentStep.DefenderSkill.Modifier;
					int extraHPWillBeAlloted = 0;
					if(totalHpAfter > DefenderPlayer.HealthCap){
						extraHPWillBeAlloted = totalHpAfter - DefenderPlayer.HealthCap;
					}
					ApplyHPDamageToDefender(-((int)CurrentStep.DefenderSkill.Modifier - extraHPWillBeAlloted), time, 0f, cBattleView.HealthDeduction.Normal);
				}
				break;
			// Ice Storm: turns on the per-side storm object and flashes the background blue; four
			// loops of 1 s each last longer than the 3 s hold.
			case 10://skillIceStorm
				Singleton<cAudioUtilities>.Instance.PlaySfxBattleSkillIceStorm();
				time = 3f;
				float changeTime2 = 0.5f;
				NGUITools.SetActive(
					isAttacker ? rSkillAnimations.iceStorm_attacker : rSkillAnimations.iceStorm_defender,true);
				
				DOTween.Sequence()
					.Append(DOTween.To(()=> rBattle.bg.color, x=> rBattle.bg.color = x, Color.blue, changeTime2))
					.Append(DOTween.To(()=> rBattle.bg.color, x=> rBattle.bg.color = x, Color.white, changeTime2))
					.SetLoops(4).Play();
				if(isAttacker){
					ApplyHPDamageToDefender((int)CurrentStep.AttackerSkill.Modifier, time, 0f, cBattleView.HealthDeduction.DeltaAmount);
				} else {
					ApplyHPDamageToAttacker((int)CurrentStep.DefenderSkill.Modifier, time, 0f, cBattleView.HealthDeduction.DeltaAmount);
				}
				break;
			// Blade Fury: the card flips horizontally while its parent circles; the flip repeats
			// time/(2*0.1) = 15 times over the 3 s hold.
			case 23://skillBladeFury
				Singleton<cAudioUtilities>.Instance.PlaySfxBattleSkillBladeFury();
				time = 3f;
				int depth = isAttacker ? 17 : 18;
				float onetime = 0.1f;
				Tweener tween1 = card.card.DOScaleX(-1, onetime);//flip card to show blades
				Tweener tween2 = card.card.DOScaleX(1, onetime);
				int loops1 = (int)(time / (onetime*2));
				DOTween.Sequence().Append(tween1).Append(tween2).SetLoops(loops1).Play();
				
				// Depth 17 or 18 lifts the casting card and both blades above the other cards.
				card.tex.depth = depth;
				GameObject blades = (GameObject)Instantiate(rSkillAnimations.blades);
				blades.transform.parent = card.card;
				blades.transform.localPosition = new Vector3(0,0,0);
  				blades.transform.localScale = new Vector3(1,1,0);
				
				rSkillAnimations.bladeL.depth = depth;
				rSkillAnimations.bladeR.depth = depth;
				
				DrawCircleForBladeFury(isAttacker, time);
				
				float bladeFuryChangeTime = 0.5f;
				DOTween.Sequence()
					.Append(DOTween.To(()=> rBattle.bg.color, x=> rBattle.bg.color = x, Color.red,	bladeFuryChangeTime))
					.Append(DOTween.To(()=> rBattle.bg.color, x=> rBattle.bg.color = x, Color.white, bladeFuryChangeTime))
					.SetLoops(4).Play();
				
				if(isAttacker){
					ApplyHPDamageToDefender((int)CurrentStep.AttackerSkill.Modifier, time, 0f, cBattleView.HealthDeduction.DeltaAmount);
				} else {
					ApplyHPDamageToAttacker((int)CurrentStep.DefenderSkill.Modifier, time, 0f, cBattleView.HealthDeduction.DeltaAmount);
				}
				break;
			// Fatal Wind: the opponent's card spins, flies off to (∓750, 300) and fades over 3 s.
			// No slash exchange follows (doHeroAttack diverts on skill 17), so the step's damage
			// is applied here through ShowResultStats.
			case 17://skillFatalWind
				Singleton<cAudioUtilities>.Instance.PlaySfxBattleSkillFatalWind();
				time = 3f;
				GameObject fatalWind = (GameObject)Instantiate(rSkillAnimations.fatalWind);
				// Only for a defender caster, the wind object is set to travel toward the attacker
				// with a 3 s run.
				if(isAttacker == false) {
					MoveThis moveThis = fatalWind.GetComponent<MoveThis>();
					moveThis.OnAttacker = true;
					moveThis.animTime = 3;
				}
				fatalWind.SetActive(true);
				if(defenderCard != null) {
				fatalWind.transform.parent = defenderCard.parent;
				fatalWind.transform.localPosition = new Vector3(0,0,0);
				fatalWind.transform.localScale = new Vector3(1,1,0);
				float selector = isAttacker ? -1 : 1;
				defenderCard.parent.DOLocalMove(new Vector3(-750*selector,300,0),//pos
				                                time, false).Play();
				
				DOTween.ToAlpha(() => defenderCard.tex.color, x => defenderCard.tex.color = x,0f, time).Play();
				
				// Eight flip loops; each half-flip takes 3/16 = 0.1875 s.
				int loopCount = 8;
				DOTween.Sequence()
					.Append(defenderCard.card.DOScaleX(-1, time/(loopCount*2)))
					.Append(defenderCard.card.DOScaleX(1, time/(loopCount*2)))
					.SetLoops(loopCount).Play();
				}
				
				ShowResultStats(0.5f);
				break;
			default:
				break;
		}
		
		// The attacker's effect passes on to the defender's skill after time; the defender's
		// effect ends the skill phase and, after time plus any last-attack zoom delay, starts the
		// slash exchange.
		if(isAttacker){
			DOTween.Sequence()
				.AppendInterval(time)
				.AppendCallback(applyDefenderSkill)
				.Play();
		} else {
			float delay = CheckAndShowLastAttack();
			DOTween.Sequence()
				.AppendInterval(time+delay)
				.AppendCallback(doHeroAttack)
				.Play();
		}
		
	}

	/// <summary>
	/// The attacker's card starts the circle at angle π, the defender's at 0.
	/// </summary>
	void DrawCircleForBladeFury (bool isAttacker, float animTime) {
		float savedAngle = isAttacker ? Mathf.PI : 0;
		float lastStepTime = 0.05f;
		movePointsForBladeFury(isAttacker, animTime, lastStepTime, savedAngle);
	}
	
	/// <summary>
	/// Moves the caster's card parent one tenth of a circle per call, calling itself after each
	/// move. The circle has radius 200 and centre x = 66 for the attacker (-66 for the defender),
	/// so at the start angle it passes through x = -134 (134), the card's rest position. Each move
	/// takes (3 - 0.05)/10 = 0.295 s; once the angle reaches π + 2π for the attacker or 2π for the
	/// defender, a 0.05 s move returns the card to rest.
	/// </summary>
	void movePointsForBladeFury (bool isAttacker, float animTime, float lastStepTime, float angle) {
		mAnimatedCard card = isAttacker ? AttackerCard : DefenderCard;
		float R = 200;
		float multiplier = isAttacker ? 1 : -1;
		Vector3 toStartPos = new Vector3(-134*multiplier,0,0);
		Vector3 crossUpperLeftVerticalPos = new Vector3((R-134)*multiplier,0,0);
		
		float time = 10f;
		
		float dist = (2 * Mathf.PI) / time;
		angle += dist;

		float x = Mathf.Cos(angle) * R + crossUpperLeftVerticalPos.x;
		float y = Mathf.Sin(angle) * R + crossUpperLeftVerticalPos.y;
		Vector3 newPoint = new Vector3(x,y,0);
		
		float circleCompletionAngle = isAttacker ? Mathf.PI*3 : Mathf.PI*2;
		if(angle < circleCompletionAngle){
			DOTween.Sequence()
				.Append(card.parent.DOLocalMove(newPoint , (animTime - lastStepTime) / time,false))
				.AppendCallback(() => movePointsForBladeFury (isAttacker, animTime, lastStepTime, angle))
				.Play();
		} else {
			card.parent.DOLocalMove(toStartPos, lastStepTime, false).Play();
		}
	}
	
	/// <summary>
	/// Shakes the opponent card (rotate -5, shrink to 0.95 and shift 15 units over 0.1 s, then
	/// reverse over the next 0.1 s), adds the frost explosion and an ice overlay that fades toward
	/// 0.25 alpha over 1 s from 0.1 s.
	/// </summary>
	void AddExplosionForFrostBiteOn(mAnimatedCard opponentCard, float animTime) {
		float oneStep = 0.1f;
		Tweener rotate1 = opponentCard.card.DORotate(new Vector3(0,0,-5),oneStep, RotateMode.LocalAxisAdd);
		Tweener scale1 = opponentCard.card.DOScale(new Vector3(0.95f,0.95f,0.95f), oneStep);
		Tweener move1 = opponentCard.card.DOLocalMoveX(15, oneStep).SetRelative();
		
		Tweener rotate2 = opponentCard.card.DORotate(new Vector3(0,0,5), oneStep, RotateMode.LocalAxisAdd);
		Tweener scale2 = opponentCard.card.DOScale(new Vector3(1f,1f,1f), oneStep);
		Tweener move2 = opponentCard.card.DOLocalMoveX(-15, oneStep).SetRelative();
		
		DOTween.Sequence()
			.Insert(0, rotate1)
			.Insert(0, scale1)
			.Insert(0, move1)
			.Insert(oneStep, rotate2)
			.Insert(oneStep, scale2)
			.Insert(oneStep, move2)
			.Play();
		
		GameObject explosion  = (GameObject)Instantiate(rSkillAnimations.frostBite_explosion);
		explosion.transform.parent = opponentCard.parent;
		explosion.transform.localPosition = new Vector3(0,0,0);
  		explosion.transform.localScale = new Vector3(1,1,0);
		
		UISprite iceShater  = (UISprite)Instantiate(rSkillAnimations.frostBite_IceSprite);
		iceShater.transform.parent = opponentCard.card;
		iceShater.transform.localPosition = new Vector3(0,0,0);
  		iceShater.transform.localScale = new Vector3(1,1,0);
		
		DOTween.Sequence()
			.Insert(0.1f, DOTween.ToAlpha(()=>iceShater.color,x=> iceShater.color = x,0.25f,1))
			.Play();
	}
	
	/// <summary>
	/// Same shake as the frost version, with the cripple explosion and an overlay that fades toward
	/// full alpha.
	/// </summary>
	void AddLightningExplosionForCrippleOn(mAnimatedCard opponentCard, float animTime) {
		float oneStep = 0.1f;
		Tweener rotate1 = opponentCard.card.DORotate(new Vector3(0,0,-5),oneStep, RotateMode.LocalAxisAdd);
		Tweener scale1 = opponentCard.card.DOScale(new Vector3(0.95f,0.95f,0.95f), oneStep);
		Tweener move1 = opponentCard.card.DOLocalMoveX(15, oneStep).SetRelative();
		
		Tweener rotate2 = opponentCard.card.DORotate(new Vector3(0,0,5), oneStep, RotateMode.LocalAxisAdd);
		Tweener scale2 = opponentCard.card.DOScale(new Vector3(1f,1f,1f), oneStep);
		Tweener move2 = opponentCard.card.DOLocalMoveX(-15, oneStep).SetRelative();
		
		DOTween.Sequence()
			.Insert(0, rotate1)
			.Insert(0, scale1)
			.Insert(0, move1)
			.Insert(oneStep, rotate2)
			.Insert(oneStep, scale2)
			.Insert(oneStep, move2)
			.Play();
		
		GameObject explosion  = (GameObject)Instantiate(rSkillAnimations.cripple_explosion);
		explosion.transform.parent = opponentCard.parent;
		explosion.transform.localPosition = new Vector3(0,0,0);
  		explosion.transform.localScale = new Vector3(1,1,0);
		
		UISprite crippled  = (UISprite)Instantiate(rSkillAnimations.cripple_sprite);
		crippled.transform.parent = opponentCard.card;
		crippled.transform.localPosition = new Vector3(0,0,0);
  		crippled.transform.localScale = new Vector3(1,1,0);
		
		DOTween.Sequence()
			.Insert(0.1f, DOTween.ToAlpha(()=>crippled.color,x=> crippled.color = x,1,1))
			.Play();
	}
	
	public void CheckForExplodingOrb(bool isAttacker){
		// An orb explosion needs both skills present. A step with a missing skill returns here.
		if(CurrentStep.AttackerSkill == null || CurrentStep.DefenderSkill == null)		return;
		// isAttacker names the side being hit: the attacker is hit only when the defender won, and
		// the orb shows only when the winner's skill is one of the three strike types.
		if(isAttacker){
			if(CurrentStep.AttackerWon)		return;
			switch(CurrentStep.DefenderSkill.SkillType){
				case 1://skillFireStrike
				case 9://skillFrostFrenzy
				case 19://skillHeroHit
					break;
				default:
					return;
			}
		} else {
			if(!CurrentStep.AttackerWon)		return;
			switch(CurrentStep.AttackerSkill.SkillType){
				case 1://skillFireStrike
				case 9://skillFrostFrenzy
				case 19://skillHeroHit
					break;
				default:
					return;
			}
		}
		float duration = 0.5f;
		switch(CurrentStep.DefenderSkill.SkillType){
			case 2:
			case 3:
			case 7:
			case 8:
			case 13:
			case 14:
			case 20:
			case 22:
				duration +=1;
				break;
			case 1://skillFireStrike
			case 9://skillFrostFrenzy
			case 19://skillHeroHit
				duration +=2;
				break;
			case 11://skillFrostBite
			case 15://skillCripple
				duration +=2.5f;
				break;
			case 4://skillFireLust
			case 16://skillLeech
				duration +=3.5f;
				break;
			case 5:
				duration +=1.5f;
				break;
			case 21:
				duration +=2;
				break;
			case 10://skillIceStorm
				duration +=3;
				break;
			case 23://skillBladeFury
				duration +=3;
				break;
			case 17://skillFatalWind
				duration = duration;
				break;
			default:
				duration = duration;
				break;
		}
		// The exploding effect is added 0.1 s after the hit.
		DOTween.Sequence()
			.InsertCallback(0.1f, ()=>AddExplodingFireTo(isAttacker))
			.Play();
	}
	
	/// <summary>
	/// Puts the exploding version of the winner's strike onto the losing side's card: when
	/// isAttacker is true, the defender's strike lands on the attacker's card.
	/// </summary>
	void AddExplodingFireTo(bool isAttacker){
		int skillID = isAttacker ? CurrentStep.DefenderSkill.SkillType : CurrentStep.AttackerSkill.SkillType;
		mAnimatedCard card = isAttacker ? AttackerCard : DefenderCard;
		
		GameObject armedHit = null;
		if(skillID == 1){
			armedHit = (GameObject)Instantiate(rSkillAnimations.fireStrike_exploding);
		} else if(skillID == 9){
			armedHit = (GameObject)Instantiate(rSkillAnimations.frostFrenzy_exploding);
		} else {
			armedHit = (GameObject)Instantiate(rSkillAnimations.heroicStrike_exploding);
		}
		armedHit.transform.parent = card.card;
		armedHit.transform.localPosition = new Vector3(0,0,0);
		armedHit.transform.localScale = new Vector3(1f,1f,0);
	}

	/// <summary>
	/// Starts the slash exchange for the step. Fatal Wind on either side already decided the step,
	/// so it goes straight to the removal animation.
	/// </summary>
	void doHeroAttack(){
		if(CurrentStep.AttackerSkill != null && CurrentStep.AttackerSkill.SkillType == 17 || CurrentStep.DefenderSkill != null && CurrentStep.DefenderSkill.SkillType == 17){
			SkirmishAnimEndsInCaseOfFatalWind();
			return;
		}
		// The attacker winds up 5.6°, swings -20° over 0.15 s with the slash at 0.18 s, then
		// settles 14.4°; the three rotations add to zero, so the card ends upright. The defender's
		// reaction runs alongside.
		if(AttackerCard != null) {
			DOTween.Sequence()
				.Insert(0,AttackerCard.card.DORotate(new Vector3(0, 0, 5.6f), 0.18f, RotateMode.LocalAxisAdd))//rotate
				.Insert(0.18f,AttackerCard.card.DORotate(new Vector3(0, 0, -20f), 0.15f, RotateMode.LocalAxisAdd))//rotate
				.InsertCallback(0.18f,RunHeroSlash)
				.Insert(0.33f, AttackerCard.card.DORotate(new Vector3(0, 0, 14.4f), 0.09f, RotateMode.LocalAxisAdd))//rotate
				.Play();
			defenderCardReaction();
		} else {
			// With no attacker card in the slot, the defender's card attacks the attacker's army.
			DefenderCardAttackToArmy();
		}
	}
	
	/// <summary>
	/// Times the defender's reaction against the attacker's swing: the hit effect at 0.40 s, a
	/// shake from 0.43 s and the reverse shake at 0.57 s.
	/// </summary>
	void defenderCardReaction() {
		if(DefenderCard != null) {
			float i = 0;
			float skillEntryTime = i + 0.43f;
			float hitReadTime = 0.04f;
			float hitTime = 0.30f;
			float fakeDeathTime = 0.7f;
			float rotationTime = 0.1f;
			
			// Defender loses: red tint with the shake, damage numbers from 0.43 s, SkirmishEnds at
			// 0.57 s and a 0.7 s fade starting at 0.87 s.
			if(CurrentStep.AttackerWon) { //defender death
				Tweener tweenTint = DOTween.ToAlpha(()=>DefenderCard.tex.color, x=> DefenderCard.tex.color = x,0,fakeDeathTime);
				Tweener tintRed = DOTween.To(()=> DefenderCard.tex.color, x=> DefenderCard.tex.color = x, Color.red,	rotationTime);
				DOTween.Sequence()
					.InsertCallback(skillEntryTime - 0.03f, RunHit)
					.Insert(skillEntryTime,DefenderCard.card.DORotate(new Vector3(0, 0, -5), rotationTime, RotateMode.LocalAxisAdd))
					.Insert(skillEntryTime,DefenderCard.card.DOScale(new Vector3(0.95f,0.95f,0.95f), rotationTime))
					.Insert(skillEntryTime,DefenderCard.card.DOLocalMoveX(15, rotationTime))
					.SetRelative()
					.Insert(skillEntryTime, tintRed)
					.Insert(skillEntryTime + hitReadTime + rotationTime, DefenderCard.card.DORotate(new Vector3(0, 0, 5), rotationTime, RotateMode.LocalAxisAdd))
					.Insert(skillEntryTime + hitReadTime + rotationTime, DefenderCard.card.DOScale(new Vector3(1f,1f,1f), rotationTime))
					.Insert(skillEntryTime + hitReadTime + rotationTime, DefenderCard.card.DOLocalMoveX(-15, rotationTime))
					.SetRelative()
					.Insert(skillEntryTime + hitReadTime + hitTime + rotationTime, tweenTint)
					.InsertCallback(skillEntryTime + hitReadTime + rotationTime, SkirmishEnds)
					.Play();
				DOTween.Sequence()
					.InsertCallback(skillEntryTime,()=>ShowResultStats(0))
					.Play();
			} else { //defender defends
				Tweener rotate1 = DefenderCard.card.DORotate(new Vector3(0,0,-5),rotationTime, RotateMode.LocalAxisAdd);
				Tweener scale1 = DefenderCard.card.DOScale(new Vector3(0.95f,0.95f,0.95f), rotationTime);
				Tweener move1 = DefenderCard.card.DOLocalMoveX(15, rotationTime).SetRelative();
					
				Tweener rotate2 = DefenderCard.card.DORotate(new Vector3(0,0,5), rotationTime, RotateMode.LocalAxisAdd);
				Tweener scale2 = DefenderCard.card.DOScale(new Vector3(1f,1f,1f), rotationTime);
				Tweener move2 = DefenderCard.card.DOLocalMoveX(-15, rotationTime).SetRelative();
				DOTween.Sequence()
					.InsertCallback(skillEntryTime - 0.03f, runDefendAnim)
					.Insert(skillEntryTime,rotate1)
					.Insert(skillEntryTime,scale1)
					.Insert(skillEntryTime,move1)
					.Insert(skillEntryTime + hitReadTime + rotationTime,rotate2)
					.Insert(skillEntryTime + hitReadTime + rotationTime,scale2)
					.Insert(skillEntryTime + hitReadTime + rotationTime,move2)
					.InsertCallback(skillEntryTime + hitReadTime + rotationTime + rotationTime, DefenderAttackBack)
					.Play();
			}
		} else {
			// An empty defender slot means the attacker's army target takes the hit.
			DefenderArmyHit();
		}
	}
	
	/// <summary>
	/// The hit and the skirmish end both fire at 0.43 s, in step with the attacker's swing.
	/// </summary>
	void DefenderArmyHit () {
		float skillEntryTime = 0.43f;
		
		DOTween.Sequence()
			.InsertCallback(skillEntryTime, RunHit)
			.InsertCallback(skillEntryTime, SkirmishEnds)
			.Play();
	}
	
	/// <summary>
	/// Mirror of the attacker's swing with rotations -5.6°, +20° and -14.4°, adding to zero; the
	/// hit lands on the attacker's side at 0.28 s and SkirmishEnds runs at 0.42 s.
	/// </summary>
	void DefenderCardAttackToArmy(){
		float diffTime = 0.18f;
		DOTween.Sequence()
			.Insert(0,DefenderCard.card.DORotate(new Vector3(0, 0, -5.6f), diffTime, RotateMode.LocalAxisAdd))
			.InsertCallback(diffTime, RunDefenderSlash)
			.Insert(diffTime,DefenderCard.card.DORotate(new Vector3(0, 0, 20f), 0.15f, RotateMode.LocalAxisAdd))
			.Insert(diffTime + 0.15f,DefenderCard.card.DORotate(new Vector3(0, 0, -14.4f), 0.09f, RotateMode.LocalAxisAdd))
			.InsertCallback(diffTime + 0.15f + 0.09f, SkirmishEnds)
			.Play();
		
		DOTween.Sequence()
			.InsertCallback(diffTime + 0.1f,RunHitOnAttacker)
			.Play();
	}
	
	/// <summary>
	/// The surviving defender strikes back with the mirrored swing while the attacker's card takes
	/// the hit and red tint on the same timetable as defenderCardReaction's losing branch, fading
	/// from 0.87 s.
	/// </summary>
	void DefenderAttackBack() {
		float i = 0;
		float skillEntryTime = i + 0.43f;
		float hitReadTime = 0.04f;
		float hitTime = 0.30f;
		float fakeDeathTime = 0.7f;
		float rotationTime = 0.1f;
		
		Tweener tweenTint = DOTween.ToAlpha(()=>AttackerCard.tex.color, x=> AttackerCard.tex.color = x,0,fakeDeathTime);
		DOTween.Sequence()
			.Insert(0f,DefenderCard.card.DORotate(new Vector3(0, 0, -5.6f), 0.18f, RotateMode.LocalAxisAdd))
			.Insert(0.18f,DefenderCard.card.DORotate(new Vector3(0, 0, 20f), 0.15f, RotateMode.LocalAxisAdd))
			.InsertCallback(0.18f,RunDefenderSlash)
			.Insert(0.33f,DefenderCard.card.DORotate(new Vector3(0, 0, -14.4f), 0.09f, RotateMode.LocalAxisAdd))
			.Play();
		
		Tweener tweenRed = DOTween.To(()=> AttackerCard.tex.color, x=> AttackerCard.tex.color = x, Color.red,	rotationTime);
		DOTween.Sequence()
			.InsertCallback(skillEntryTime - 0.03f, RunHitOnAttacker)
			.Insert(skillEntryTime,AttackerCard.card.DORotate(new Vector3(0, 0, 5), rotationTime, RotateMode.LocalAxisAdd))
			.Insert(skillEntryTime,AttackerCard.card.DOScale(new Vector3(0.95f,0.95f,0.95f), rotationTime))
			.Insert(skillEntryTime,AttackerCard.card.DOLocalMoveX(-15, rotationTime))
			.SetRelative()
			.Insert(skillEntryTime, tweenRed)
			.Insert(skillEntryTime + hitReadTime + rotationTime, AttackerCard.card.DORotate(new Vector3(0, 0, -5), rotationTime, RotateMode.LocalAxisAdd))
			.Insert(skillEntryTime + hitReadTime + rotationTime, AttackerCard.card.DOScale(new Vector3(1f,1f,1f), rotationTime))
			.Insert(skillEntryTime + hitReadTime + rotationTime, AttackerCard.card.DOLocalMoveX( 15, rotationTime))
			.SetRelative()
			.Insert(skillEntryTime + hitReadTime + hitTime + rotationTime, tweenTint)
			.InsertCallback(skillEntryTime + hitReadTime + rotationTime, SkirmishEnds)
			.Play();
		
		DOTween.Sequence()
			.InsertCallback(skillEntryTime,()=>ShowResultStats(0))
			.Play();
	}
	
	/// <summary>
	/// On the last turn, zooms the prefab to 1.25 over 1 s and returns that second so callers wait
	/// for the zoom; otherwise returns 0.
	/// </summary>
	float CheckAndShowLastAttack(){
		if(!HasMoreTurns()) {//last Attack
			float delay = 1f;
			battlePrefab.transform.DOScale(new Vector2(1.25f,1.25f),delay).Play();
			return delay;
		}
		return 0f;
	}
	
	/// <summary>
	/// Undoes the last-attack zoom and the red background tint from TintBackGroundInLastAttack.
	/// </summary>
	void CheckAndEndLastAttack(){
		if(!HasMoreTurns()) {//last Attack
			Tweener tintRed = DOTween.To(()=> rBattle.bg.color, x=> rBattle.bg.color = x, Color.white,	0.5f);
			DOTween.Sequence()
				.Append(tintRed)
				.Play();
			battlePrefab.transform.DOScale(Vector2.one,1).Play();
		}
	}
	
	/// <summary>
	/// The slash sprite matches the defending hero's Order at the attacking slot; it is a shared
	/// sprite, hidden again when its animation completes.
	/// </summary>
	void RunDefenderSlash(){
		UISprite slash = getOrderSpecificSlash(getHeroDataBySlotType(CurrentStep.AttackingSlot, false), false);
		NGUITools.SetActive(slash.gameObject, true);
		SNSUISpriteAnimation slashAnim = slash.GetComponent<SNSUISpriteAnimation>();
		slashAnim.enabled = true;
		slashAnim.onComplete(hideGameObject, slash.gameObject);
		slashAnim.Play();
	}
	
	/// <summary>
	/// Same as RunDefenderSlash for the attacking hero.
	/// </summary>
	void RunHeroSlash(){
		UISprite slash = getOrderSpecificSlash(getHeroDataBySlotType(CurrentStep.AttackingSlot, true), true);
		NGUITools.SetActive(slash.gameObject, true);
		SNSUISpriteAnimation slashAnim = slash.GetComponent<SNSUISpriteAnimation>();
		slashAnim.enabled = true;
		slashAnim.onComplete(hideGameObject, slash.gameObject);
		slashAnim.Play();
	}
	
	void ArmySkirmishEnds(){
		CheckForBattleEnd();
	}
	
	/// <summary>
	/// Cards leave 1.13 s into this call, in 0.3 s tweens. The attacker's card fades and shrinks
	/// only when the attacker won; it is hidden either way.
	/// </summary>
	void SkirmishEnds() {
		float i = 1.13f;
		float duration = 0.3f;
		
		if(AttackerCard != null) {//attacker death
			Sequence cambo = DOTween.Sequence();
				if (CurrentStep.AttackerWon) {
					cambo.Insert(i,DOTween.ToAlpha(()=>AttackerCard.tex.color,x=> AttackerCard.tex.color = x,0,duration))
					.Insert(i,AttackerCard.card.DOScale(new Vector2(0,0), duration));
				}
				// When an attacker card exists, its sequence is the one that calls
				// CheckForBattleEnd, so the end check is not scheduled twice.
				cambo.InsertCallback(i + duration,HideAttackerHero)
					.InsertCallback(i + duration,CheckForBattleEnd)
					.Play();
		}
		
		if(DefenderCard != null) {//defender death
			Sequence cambo = DOTween.Sequence()
				.Insert(i,DOTween.ToAlpha(()=>DefenderCard.tex.color,x=> DefenderCard.tex.color = x,0,duration))
				.Insert(i,DefenderCard.card.DOScale(new Vector2(0,0), duration))
				.InsertCallback(i + duration,HideDefenderHero);
			
			// When the attacker won, the defender's card already faded in defenderCardReaction, so
			// the sequence is replaced with one that only hides it; with autoplay off, the
			// discarded one never runs.
			if(CurrentStep.AttackerWon) {
				cambo = DOTween.Sequence()
					.InsertCallback(i + duration,HideDefenderHero);
			}
			
			if(AttackerCard != null) {
				cambo.Play();
			} else {
				cambo.InsertCallback(i + duration,CheckForBattleEnd)
					.Play();
			}
		}
	}
	
	/// <summary>
	/// Ends a Fatal Wind step: the attacker's card if the attacker won, else the defender's, fades
	/// and shrinks in 0.3 s, both cards are hidden, and the end check runs at 0.31 s. Buff glow and
	/// count updates follow at 0.5 s and 1 s, as in EndRunHit.
	/// </summary>
	void SkirmishAnimEndsInCaseOfFatalWind() {
		mAnimatedCard card = CurrentStep.AttackerWon ? AttackerCard : DefenderCard;
		DOTween.Sequence()
			.Insert(0,DOTween.ToAlpha(()=>card.tex.color,x=> card.tex.color = x,0,0.3f))
			.Insert(0,card.card.DOScale(new Vector2(0,0), 0.3f))
			.InsertCallback(0.3f,HideAttackerHero)
			.InsertCallback(0.3f,HideDefenderHero)
			.InsertCallback(0.31f,CheckForBattleEnd)
			.Play();
		
		DOTween.Sequence()
			.AppendInterval(0.5f)
			.AppendCallback(Singleton<cBuffsHelper>.Instance.AddGlowForDOT)
			.AppendInterval(0.5f)
			.AppendCallback(Singleton<cBuffsHelper>.Instance.AdjustBuffCountIfRequired)
			.Play();
	}
	
	/// <summary>
	/// onComplete callback for sprite animations; the sprite's GameObject comes back as the
	/// argument.
	/// </summary>
	public void hideGameObject(object obj) {
		GameObject go = obj as GameObject;
		NGUITools.SetActive(go, false);
	}
	
	void HideAttackerHero() {
		NGUITools.SetActive(AttackerCard.card.gameObject, false);
		Singleton<cFramesView>.Instance.MoveFrames(true,false);
	}
	
	void HideDefenderHero() {
		NGUITools.SetActive(DefenderCard.card.gameObject, false);
		Singleton<cFramesView>.Instance.MoveFrames(false,false);
	}

	/// <summary>
	/// Turns the background red on the final turn; CheckAndEndLastAttack turns it white again.
	/// </summary>
	public void TintBackGroundInLastAttack () {
		if (!HasMoreTurns()) {
			Tweener tintRed = DOTween.To(()=> rBattle.bg.color, 
					x=> rBattle.bg.color = x,
						Color.red,	0.5f);
			DOTween.Sequence()
				.Append(tintRed)
				.Play();
		}
	}
	
	/// <summary>
	/// Hit landing on the defender's side; the echo sound variants play on the last turn.
	/// </summary>
	void RunHit(){
		if(HasMoreTurns()) {
			PlayHitAudio(true,false);
		} else {
			PlayHitAudio(true,true);
		}

		TintBackGroundInLastAttack ();
		
		CheckForExplodingOrb(false);
		
		// No defender card: the ground army shows the hit and EndRunHit is not scheduled from
		// here.
		if(DefenderCard == null) {//attack army
			Singleton<cGroundArmy>.Instance.RunDefenderHitIfNoHeroCard();
			return;
		}
		
		Vector3 targetPos = new Vector3(134,0,0);
		
		// A new hit effect per call, chosen by the attacking hero's Order and parented to the
		// defender's card.
		GameObject hit = getOrderSpecificHit(getHeroDataBySlotType(CurrentStep.AttackingSlot, true));
		hit.transform.parent = DefenderCard.card.transform;
		hit.transform.localPosition = Vector3.zero;
		hit.transform.localScale = Vector3.one;
		
		// The damage number appears at x = 126, just inside the defender's card.
		ShowHpLoss (new Vector3(targetPos.x - 8, targetPos.y, targetPos.z));
		
		NGUITools.SetActive(hit.gameObject, true);
		SNSUISpriteAnimation hitAnim = hit.GetComponent<SNSUISpriteAnimation>();
		hitAnim.enabled = true;
		hitAnim.onComplete(hideGameObject, hit.gameObject);
		hitAnim.Play();
		// Buff updates and last-attack cleanup follow 0.9 s after the hit.
		DOTween.Sequence()
			.InsertCallback(0.9f, EndRunHit)
			.Play();
	}

	/// <summary>
	/// For the army slot (6), the battle-end check starts here. The buff glow runs at 0.5 s and the
	/// count adjustment at 1 s, and any last-attack zoom and tint are undone.
	/// </summary>
	public void EndRunHit () {
		if(CurrentStep.AttackingSlot == 6) {
			ArmySkirmishEnds();
		}
		
		DOTween.Sequence()
			.AppendInterval(0.5f)
			.AppendCallback(Singleton<cBuffsHelper>.Instance.AddGlowForDOT)
			.AppendInterval(0.5f)
			.AppendCallback(Singleton<cBuffsHelper>.Instance.AdjustBuffCountIfRequired)
			.Play();
		
		this.CheckAndEndLastAttack();
	}
	
	/// <summary>
	/// Hit landing on the attacker's side; for the army slot or an empty attacker slot, the ground
	/// army shows it.
	/// </summary>
	void RunHitOnAttacker() {
		if(HasMoreTurns()) {
			PlayHitAudio(false,false);
		} else {
			PlayHitAudio(false,true);
		}
		
		TintBackGroundInLastAttack ();
		
		CheckForExplodingOrb(true);

		if(AttackerCard != null && CurrentStep.AttackingSlot != 6 ) {
			Vector3 targetPos = new Vector3(-134,5,0);

			GameObject hit = getOrderSpecificHit(getHeroDataBySlotType(CurrentStep.AttackingSlot, false));
			hit.transform.parent = AttackerCard.card.transform;
			hit.transform.localPosition = Vector3.zero;
			hit.transform.localScale = Vector3.one;
			
			// The damage number appears at x = -126, just inside the attacker's card.
			ShowHpLoss (new Vector3(targetPos.x + 8, targetPos.y, targetPos.z));
			
			NGUITools.SetActive(hit.gameObject, true);
			SNSUISpriteAnimation hitAnim = hit.GetComponent<SNSUISpriteAnimation>();
			hitAnim.enabled = true;
			hitAnim.onComplete(hideGameObject, hit.gameObject);
			hitAnim.Play();
		} else {
			Singleton<cGroundArmy>.Instance.RunAttackerHitIfNoHeroCard();
			return;
		}

		// EndRunHit runs at once here, unlike RunHit's 0.9 s delay.
		DOTween.Sequence()
			.AppendCallback(EndRunHit)
			.Play();
	}
	
	/// <summary>
	/// Shows the loser's damage: the step's damage minus the debuff share from cBuffsHelper, plus
	/// frost-shield damage. Example: attacker wins, DefenderDamage 120, debuff share 20, shield 0
	/// shows "-100". The number grows to 2x over 0.66 s, pauses 0.1 s, shrinks to 0.4 over 0.66 s
	/// and then hides.
	/// </summary>
	public void ShowHpLoss (Vector3 pos) {
		rBattle.hpLossLbl.gameObject.SetActive(true);
		DOTween.ToAlpha(()=>rBattle.hpLossLbl.color,x=> rBattle.hpLossLbl.color = x,1f,0).Play();
		
		int attackerSkillDamage = Singleton<cBuffsHelper>.Instance.GetSegmentedHPIfDeBuffIsToApplied (true);
		int defenderSkillDamage = Singleton<cBuffsHelper>.Instance.GetSegmentedHPIfDeBuffIsToApplied (false);
		
		rBattle.hpLossLbl.transform.localPosition = new Vector3(pos.x, pos.y, pos.z);
		rBattle.hpLossLbl.transform.localScale = Vector3.one;
		int damage = CurrentStep.AttackerWon ? 
			CurrentStep.DefenderDamage - defenderSkillDamage : 
				CurrentStep.AttackerDamage - attackerSkillDamage;
		damage += CurrentStep.AttackerWon ? 
			CurrentStep.DefenderFrostShieldDamage : 
				CurrentStep.AttackerFrostShieldDamage;
		rBattle.hpLossLbl.text = "-" + damage;
		Tweener step1 = rBattle.hpLossLbl.transform.DOScale(new Vector3(2f,2f,2f), 0.66f);
		Tweener step2 = rBattle.hpLossLbl.transform.DOScale(new Vector3(0.4f,0.4f,0.4f), 0.66f);
		DOTween.Sequence()
			.Append(step1)
			.AppendInterval(0.1f)
			.Append(step2)
			.AppendCallback(HideHpLoss)
			.Play();
	}

	void HideHpLoss (){
		rBattle.hpLossLbl.gameObject.SetActive(false);
	}
	
	/// <summary>
	/// Plays a new copy of the defend sprite on the defender's card at 0.7 scale and 10 fps; the
	/// echo sound plays on the last turn. The copy starts fading after 0.25 s and is hidden when
	/// its animation ends.
	/// </summary>
	void runDefendAnim() {
		if(HasMoreTurns()) {
			Singleton<cAudioUtilities>.Instance.PlaySfxBattleDefend();
		} else {
			Singleton<cAudioUtilities>.Instance.PlaySfxBattleDefendEcho();
		}
		
		UISprite defendSprite  = (UISprite)Instantiate(rBattle.defend);
		defendSprite.transform.parent = DefenderCard.card.transform;
		defendSprite.transform.localPosition = new Vector3(0,0,0);
  		defendSprite.transform.localScale = new Vector3(0.7f,0.7f,0);
		
		NGUITools.SetActive(defendSprite.gameObject, true);
		
		DOTween.Sequence()
			.Append(DOTween.ToAlpha(()=>defendSprite.color,x=> defendSprite.color = x,1,0)).Play();
		
		SNSUISpriteAnimation defIMG = defendSprite.GetComponent<SNSUISpriteAnimation>();
		defIMG.enabled = true;
		defIMG.framesPerSecond = 10;
		defIMG.onComplete(hideGameObject, defendSprite.gameObject);
		defIMG.Play();
		
		DOTween.Sequence()
			.InsertCallback(0.25f, ()=>FadeDefendAnim(defendSprite))
			.Play();
	}

	/// <summary>
	/// Fades the given defend sprite to 0 alpha over 0.25 s.
	/// </summary>
	public void FadeDefendAnim(UISprite defendAnim) {
		float time = 0.25f;
		DOTween.Sequence()
			.Append(DOTween.ToAlpha(()=>defendAnim.color,x=> defendAnim.color = x,0,time)).Play();
	}
	
	/// <summary>
	/// Maps slot numbers to the player's hero: 0 LGuard, 1 LHand, 2 Leader, 3 RHand, 4 RGuard; any
	/// other number, such as 6 for the army, gives null.
	/// </summary>
	public mHero getHeroDataBySlotType (int slotType,Boolean isAttacker) {
		mBattlePlayer battlePlayer = isAttacker ? AttackerPlayer : DefenderPlayer;
		mHero hero = null; 
		switch (slotType) {
			case 2 :
			hero = battlePlayer.LeaderSlot.BattleHero;
			break;
			
			case 1 :
			hero = battlePlayer.LHandSlot.BattleHero;
			break;
			
			case 0 :
			hero = battlePlayer.LGuardSlot.BattleHero;
			break;
			
			case 4 :
			hero = battlePlayer.RGuardSlot.BattleHero;
			break;
			
			case 3 :
			hero = battlePlayer.RHandSlot.BattleHero;
			break;
		}
		return hero;
	}
	
	/// <summary>
	/// Order 1 gives fire, 2 ice, 3 arcane and 4 strength; a null hero falls back to fire.
	/// </summary>
	UISprite getOrderSpecificSlash(mHero hero,Boolean isAttacker){
		UISprite slashSprite = null;
		
		if(hero == null) {
			return isAttacker ? rBattle.attackerSlashFire : rBattle.defenderSlashFire;
		}
		
		switch (hero.Order) {
		case 1 :
			slashSprite = isAttacker ? rBattle.attackerSlashFire : rBattle.defenderSlashFire;
			break;
			
		case 2 :
			slashSprite = isAttacker ? rBattle.attackerSlashIce : rBattle.defenderSlashIce;
			break;
			
		case 4 :
			slashSprite = isAttacker ? rBattle.attackerSlashStrength : rBattle.defenderSlashStrength;
			break;
			
		case 3 :
			slashSprite = isAttacker ? rBattle.attackerSlashArcane : rBattle.defenderSlashArcane;
			break;
		}
		return slashSprite;
	}
	
	/// <summary>
	/// Unlike the slash, returns a new instance of the chosen hit sprite; a null hero gives a fire
	/// hit.
	/// </summary>
	GameObject getOrderSpecificHit(mHero hero){
		UISprite hitSprite = null;
		
		if(hero == null) {
			return (GameObject)Instantiate(rBattle.hitFire.gameObject);
		}
		
		switch (hero.Order) {
		case 1 :
			hitSprite = rBattle.hitFire;
			break;
			
		case 2 :
			hitSprite = rBattle.hitIce;
			break;
			
		case 4 :
			hitSprite = rBattle.hitStrength;
			break;
			
		case 3 :
			hitSprite = rBattle.hitArcane;
			break;
		}
		return (GameObject)Instantiate(hitSprite.gameObject);
	}
	
	/// <summary>
	/// Slot 6 plays army slash sounds; for the other slots the sound follows the hero's Order, with
	/// the echo variant on the last attack.
	/// </summary>
	public void PlayHitAudio(Boolean isAttacker,Boolean lastAttack){
		if(CurrentStep.AttackingSlot == 6) {
			if(!lastAttack){
				Singleton<cAudioUtilities>.Instance.PlaySfxBattleArmySlash();
			} else {
				Singleton<cAudioUtilities>.Instance.PlaySfxBattleArmySlashEcho();
			}
		} else {
			mHero hero = getHeroDataBySlotType(CurrentStep.AttackingSlot,isAttacker);
			switch (hero.Order) {
				case 1 :
					if(!lastAttack){
						Singleton<cAudioUtilities>.Instance.PlaySfxBattleFireSlash();
					} else {
						Singleton<cAudioUtilities>.Instance.PlaySfxBattleFireSlashEcho();
					}
					break;
				case 2 :
					if(!lastAttack){
						Singleton<cAudioUtilities>.Instance.PlaySfxBattleIceSlash();
					} else {
						Singleton<cAudioUtilities>.Instance.PlaySfxBattleIceSlashEcho();
					}
					break;
				case 4 :
					if(!lastAttack){
						Singleton<cAudioUtilities>.Instance.PlaySfxBattleStrengthSlash();
					} else {
						Singleton<cAudioUtilities>.Instance.PlaySfxBattleStrengthSlashEcho();
					}
					break;
				case 3 :
					if(!lastAttack){
						Singleton<cAudioUtilities>.Instance.PlaySfxBattleArcaneSlash();
					} else {
						Singleton<cAudioUtilities>.Instance.PlaySfxBattleArcaneSlashEcho();
					}
					break;
			}
		}
	}
	
	//if the order of slugs change then change the lock of getHeroDataBySlotType too
	public mBattleStep CurrentStep {
		// Read from battleData on each access, so it reflects whatever executeNextStep last
		// produced.
		get {
			return Singleton<cBattle>.Instance.battleData.CurrentStep;
		}
	}
	
	/// <summary>
	/// Builds a new wrapper on each access for the attacker's card at the attacking slot: tex is
	/// its texture, card its transform and parent that transform's parent. Returns null for an
	/// empty slot, for slot 6 and for any other value.
	/// </summary>
	public mAnimatedCard AttackerCard {
		get {
			switch (CurrentStep.AttackingSlot) {
			case 2 :
				if (AttackerPlayer.LeaderSlot.BattleHero != null) {
					mAnimatedCard card = new mAnimatedCard();
					card.tex = rBattle.attackerLeader;
					card.card = rBattle.attackerLeader.gameObject.transform;
					card.parent = ((Transform) card.card).transform.parent.gameObject.transform;
					return card;
				}
				break;
			case 1 :
				if (AttackerPlayer.LHandSlot.BattleHero != null) {
					mAnimatedCard card = new mAnimatedCard();
					card.tex = rBattle.attackerLHand;
					card.card = rBattle.attackerLHand.gameObject.transform;
					card.parent = ((Transform) card.card).transform.parent.gameObject.transform;
					return card;
				}
				break;
			case 0 :
				if (AttackerPlayer.LGuardSlot.BattleHero != null) {
					mAnimatedCard card = new mAnimatedCard();
					card.tex = rBattle.attackerLGuard;
					card.card = rBattle.attackerLGuard.gameObject.transform;
					card.parent = ((Transform) card.card).transform.parent.gameObject.transform;
					return card;
				}
				break;
			case 4 :
				if (AttackerPlayer.RGuardSlot.BattleHero != null) {
					mAnimatedCard card = new mAnimatedCard();
					card.tex = rBattle.attackerRGuard;
					card.card = rBattle.attackerRGuard.gameObject.transform;
					card.parent = ((Transform) card.card).transform.parent.gameObject.transform;
					return card;
				}
				break;
			case 3 :
				if (AttackerPlayer.RHandSlot.BattleHero != null) {
					mAnimatedCard card = new mAnimatedCard();
					card.tex = rBattle.attackerRHand;
					card.card = rBattle.attackerRHand.gameObject.transform;
					card.parent = ((Transform) card.card).transform.parent.gameObject.transform;
					return card;
				}
				break;
			case 6 :
				return null;
			}
			
			return null;
		}
	}
	
	
	public mBattlePlayer AttackerPlayer {
		get {
			return Singleton<cBattle>.Instance.battleData.AttackerPlayer;
		}
	}
	
	public mBattlePlayer DefenderPlayer {
		get {
			return Singleton<cBattle>.Instance.battleData.DefenderPlayer;
		}
	}
	
	
	/// <summary>
	/// Same mapping as AttackerCard for the defender's side of the attacking slot.
	/// </summary>
	public mAnimatedCard DefenderCard {
		get {
			
			//if the order of slugs change then change the lock of getHeroDataBySlotType and AttackerCard too
			switch (CurrentStep.AttackingSlot) {
			case 2 :
				if (DefenderPlayer.LeaderSlot.BattleHero != null) {
					mAnimatedCard card = new mAnimatedCard();
					card.tex = rBattle.defenderLeader;
					card.card = rBattle.defenderLeader.gameObject.transform;
					card.parent = ((Transform)card.card).transform.parent.gameObject.transform;
					return card;
				}
				break;
			case 1 :
				if (DefenderPlayer.LHandSlot.BattleHero != null) {
					mAnimatedCard card = new mAnimatedCard();
					card.tex = rBattle.defenderLHand;
					card.card = rBattle.defenderLHand.gameObject.transform;
					card.parent = ((Transform)card.card).transform.parent.gameObject.transform;
					return card;
				}
				break;
			case 0 :
				if (DefenderPlayer.LGuardSlot.BattleHero != null) {
					mAnimatedCard card = new mAnimatedCard();
					card.tex = rBattle.defenderLGuard;
					card.card = rBattle.defenderLGuard.gameObject.transform;
					card.parent = ((Transform)card.card).transform.parent.gameObject.transform;
					return card;
				}
				break;
			case 4 :
				if (DefenderPlayer.RGuardSlot.BattleHero != null) {
					mAnimatedCard card = new mAnimatedCard();
					card.tex = rBattle.defenderRGuard;
					card.card = rBattle.defenderRGuard.gameObject.transform;
					card.parent = ((Transform)card.card).transform.parent.gameObject.transform;
					return card;
				}
				break;
			case 3 :
				if (DefenderPlayer.RHandSlot.BattleHero != null) {
					mAnimatedCard card = new mAnimatedCard();
					card.tex = rBattle.defenderRHand;
					card.card = rBattle.defenderRHand.gameObject.transform;
					card.parent = ((Transform)card.card).transform.parent.gameObject.transform;
					return card;
				}
				break;
			case 6 :
				return null;
			}
			
			return null;
		}
	}
	
	/// <summary>
	/// Applies the step's damage to both sides with FixDeltaAmount, so HP already removed by skills
	/// this step is subtracted first. Example: AttackerDamage 200 after a skill recorded 50 applies
	/// 150. When a debuff share exists it is taken off and the bar animates in 0.5 s instead of 1
	/// s.
	/// </summary>
	public void ShowResultStats(float delayTime) {
		DOTween.Sequence()
			.AppendInterval(0.1f)
			.AppendCallback(TigerEyesCallback)
			.Play();
		
		int attackerSkillDamage = Singleton<cBuffsHelper>.Instance.GetSegmentedHPIfDeBuffIsToApplied (true);
		int defenderSkillDamage = Singleton<cBuffsHelper>.Instance.GetSegmentedHPIfDeBuffIsToApplied (false);
		if(attackerSkillDamage > 0) {
			ApplyHPDamageToAttacker(CurrentStep.AttackerDamage - attackerSkillDamage, 0.5f, delayTime, cBattleView.HealthDeduction.FixDeltaAmount);
		} else {
			ApplyHPDamageToAttacker(CurrentStep.AttackerDamage, 1f, delayTime, cBattleView.HealthDeduction.FixDeltaAmount);
		}
		if(defenderSkillDamage > 0) {
			ApplyHPDamageToDefender(CurrentStep.DefenderDamage - defenderSkillDamage, 0.5f, delayTime, cBattleView.HealthDeduction.FixDeltaAmount);
		} else {
			ApplyHPDamageToDefender(CurrentStep.DefenderDamage, 1f, delayTime, cBattleView.HealthDeduction.FixDeltaAmount);
		}
	}
	
	void TigerEyesCallback() {
	}
	
	/// <summary>
	/// Subtracts amount from the attacker's Hp (negative amounts heal) and animates the bar.
	/// Example: Hp 750 of 1000 gives destination 0.75. The glow starts at the red bar's x plus 0.75
	/// of its width, takes the lost scale (previous scale minus 0.75), then shrinks and fades over
	/// animTime after delayTime. The red bar snaps to 0.75 at delayTime and the label then counts
	/// toward the new Hp.
	/// </summary>
	public void ApplyHPDamageToAttacker(int amount, float animTime, float delayTime, HealthDeduction healthDeduction) {
		if(healthDeduction == HealthDeduction.DeltaAmount) {
			AttackerPlayer.DeltaHealthAmount += amount;
		} else if(healthDeduction == HealthDeduction.FixDeltaAmount) {
			amount = amount - AttackerPlayer.DeltaHealthAmount;
			amount = Mathf.Max(0,amount);
		}
		AttackerPlayer.Hp = AttackerPlayer.Hp - amount;

		float destination = (float)AttackerPlayer.Hp / (float)AttackerPlayer.HealthCap;
		float xPos = rBattle.attackerhealthBarRed.transform.localPosition.x + ((rBattle.attackerhealthBarRed.localSize.x * destination));
		float xScale = rBattle.attackerhealthBarRed.transform.localScale.x - destination;
		rBattle.attackerHealthBarGlow.transform.SetLocalPositionX(xPos);
		DOTween.Sequence()
			.Insert(delayTime,rBattle.attackerHealthBarGlow.transform.DOScaleX(xScale, 0))
			.Insert(delayTime,DOTween.ToAlpha(()=>rBattle.attackerHealthBarGlow.color,x=> rBattle.attackerHealthBarGlow.color = x,1,0))//set value to 1
			.Insert(delayTime + 0.01f,rBattle.attackerHealthBarGlow.transform.DOScaleX(0, animTime))
			.Insert(delayTime + 0.01f,DOTween.ToAlpha(()=>rBattle.attackerHealthBarGlow.color,x=> rBattle.attackerHealthBarGlow.color = x,0,animTime))//set value to 0
			.Play();
		
		DOTween.Sequence()
			.AppendInterval(delayTime)
			.Append(rBattle.attackerhealthBarRed.transform.DOScaleX(destination, 0))
			.AppendCallback(()=>UpdateHealthLblCaller(true, animTime)).Play();
	}
	
	/// <summary>
	/// Mirror of the attacker version; the defender's bar runs the other way, so the glow is placed
	/// to the left of the red bar's x.
	/// </summary>
	public void ApplyHPDamageToDefender(int amount, float animTime, float delayTime, HealthDeduction healthDeduction) {
		if(healthDeduction == HealthDeduction.DeltaAmount) {
			DefenderPlayer.DeltaHealthAmount += amount;
		} else if(healthDeduction == HealthDeduction.FixDeltaAmount) {
			amount = amount - DefenderPlayer.DeltaHealthAmount;
			amount = Mathf.Max(0,amount);
		}
		DefenderPlayer.Hp = DefenderPlayer.Hp - amount;
		
		float destination = (float)DefenderPlayer.Hp / (float)DefenderPlayer.HealthCap;
		float xPos = rBattle.defenderhealthBarRed.transform.localPosition.x - ((rBattle.defenderhealthBarRed.localSize.x * destination));
		float xScale = rBattle.defenderhealthBarRed.transform.localScale.x - destination;
		rBattle.defenderHealthBarGlow.transform.SetLocalPositionX(xPos);
		DOTween.Sequence()
			.Insert(delayTime,rBattle.defenderHealthBarGlow.transform.DOScaleX(xScale, 0))
			.Insert(delayTime,DOTween.ToAlpha(()=>rBattle.defenderHealthBarGlow.color,x=> rBattle.defenderHealthBarGlow.color = x,1,0))//set value to 1
			.Insert(delayTime + 0.01f,rBattle.defenderHealthBarGlow.transform.DOScaleX(0, animTime))
			.Insert(delayTime + 0.01f,DOTween.ToAlpha(()=>rBattle.defenderHealthBarGlow.color,x=> rBattle.defenderHealthBarGlow.color = x,0,animTime))//set value to 0
			.Play();
		
		DOTween.Sequence()
			.AppendInterval(delayTime)
			.Append(rBattle.defenderhealthBarRed.transform.DOScaleX(destination, 0))
			.AppendCallback(()=>UpdateHealthLblCaller(false, animTime)).Play();
	}
	
	/// <summary>
	/// Spreads the label change over about animTime. Example: 100 damage with animTime 1 gives
	/// ceil(1/0.15) = 7 intervals, so 7 steps of about 0.143 s clamped to 0.15, an increment of 14
	/// and a remainder of 2. A heal gives a negative difference: -50 gives an increment of -7 and a
	/// remainder of -1.
	/// </summary>
	void UpdateHealthLblCaller(bool isAttacker, float animTime) {
		mBattlePlayer player = isAttacker ? AttackerPlayer : DefenderPlayer;
		float frameTime = 0.15f; // Don't ramp down too much or the tween gets very jumpy.
		int healthDiff = player.PreviousHealth - player.Hp;
		
		// With no time or no change, the label jumps straight to Hp and any running count stops.
		if(animTime == 0 || healthDiff == 0) {//set to direct hp
			if(isAttacker){
				UnscheduleUpdateAttackerHealthLbl();
			}
			else {
				UnscheduleUpdateDefenderHealthLbl();
			}
			return;
		}
		
		int intervalCount = (int) Mathf.Ceil((float) animTime / frameTime);
		int numSteps = Mathf.Min(Mathf.Abs(healthDiff), intervalCount);
		this.intervalTime = animTime / numSteps;
		intervalTime = Mathf.Max(intervalTime, frameTime);
		
		player.HealthIncrement = healthDiff / numSteps;
		player.RemainingAdjustmentHealth = healthDiff % numSteps;
		
		string methodName = isAttacker ? "UpdateAttackerHealthLbl" : "UpdateDefenderHealthLbl";
		// Starts almost at once and repeats until the update method cancels itself.
		InvokeRepeating(methodName, 0.0001f, intervalTime);
	}
	
	/// <summary>
	/// One tick of the attacker's label count; PreviousHealth is the value on screen, moving toward
	/// Hp.
	/// </summary>
	void UpdateAttackerHealthLbl() {
		// End the increment loop
		if(AttackerPlayer.HealthIncrement == 0) {
			rBattle.attackerHealthLbl.text = AttackerPlayer.Hp + "/" + AttackerPlayer.HealthCap;
			CancelInvoke("UpdateAttackerHealthLbl");
			return;
		}
		
		// The displayed value moves by whatever getAdjustedHealthIncrement returns for this tick.
		AttackerPlayer.PreviousHealth = AttackerPlayer.PreviousHealth - AttackerPlayer.getAdjustedHealthIncrement();
		
		// Health is decrementing, stop when we've reach a value below the damage amount
		if(AttackerPlayer.HealthIncrement > 0) {
			if(AttackerPlayer.PreviousHealth > (AttackerPlayer.Hp)) {
				rBattle.attackerHealthLbl.text = AttackerPlayer.PreviousHealth + "/" + AttackerPlayer.HealthCap;
			} else {
				rBattle.attackerHealthLbl.text = AttackerPlayer.Hp + "/" + AttackerPlayer.HealthCap;
				CancelInvoke("UpdateAttackerHealthLbl");
			}
		}
		// Health is incrementing, stop when we've reach a value above the heal amount
		else if (AttackerPlayer.HealthIncrement < 0) {
			if(AttackerPlayer.PreviousHealth <= (AttackerPlayer.Hp)) {
				rBattle.attackerHealthLbl.text = AttackerPlayer.PreviousHealth + "/" + AttackerPlayer.HealthCap;
			} else {
				rBattle.attackerHealthLbl.text = AttackerPlayer.Hp + "/" + AttackerPlayer.HealthCap;
				CancelInvoke("UpdateAttackerHealthLbl");
			}
		}
	}
	
	/// <summary>
	/// One tick of the defender's label count, identical to the attacker's.
	/// </summary>
	void UpdateDefenderHealthLbl() {
		// End the increment loop
		if(DefenderPlayer.HealthIncrement == 0) {
			rBattle.defenderHealthLbl.text = DefenderPlayer.Hp + "/" + DefenderPlayer.HealthCap;
			CancelInvoke("UpdateDefenderHealthLbl");
			return;
		}
		
		DefenderPlayer.PreviousHealth = DefenderPlayer.PreviousHealth - DefenderPlayer.getAdjustedHealthIncrement();
		
		// Health is decrementing, stop when we've reach a value below the damage amount
		if(DefenderPlayer.HealthIncrement > 0) {
			if(DefenderPlayer.PreviousHealth > (DefenderPlayer.Hp)) {
				rBattle.defenderHealthLbl.text = DefenderPlayer.PreviousHealth + "/" + DefenderPlayer.HealthCap;
			} else {
				rBattle.defenderHealthLbl.text = DefenderPlayer.Hp + "/" + DefenderPlayer.HealthCap;
				CancelInvoke("UpdateDefenderHealthLbl");
			}
		}
		// Health is incrementing, stop when we've reach a value above the heal amount
		else if (DefenderPlayer.HealthIncrement < 0) {
			if(DefenderPlayer.PreviousHealth <= (DefenderPlayer.Hp)) {
				rBattle.defenderHealthLbl.text = DefenderPlayer.PreviousHealth + "/" + DefenderPlayer.HealthCap;
			} else {
				rBattle.defenderHealthLbl.text = DefenderPlayer.Hp + "/" + DefenderPlayer.HealthCap;
				CancelInvoke("UpdateDefenderHealthLbl");
			}
		}
	}
	
	/// <summary>
	/// Stops the count and syncs PreviousHealth with Hp, so the next change counts from the value
	/// now shown.
	/// </summary>
	void UnscheduleUpdateAttackerHealthLbl() {
		CancelInvoke("UpdateAttackerHealthLbl");
		AttackerPlayer.PreviousHealth = AttackerPlayer.Hp;
		rBattle.attackerHealthLbl.text = AttackerPlayer.Hp + "/" + AttackerPlayer.HealthCap;
	}
	
	/// <summary>
	/// Defender counterpart of UnscheduleUpdateAttackerHealthLbl.
	/// </summary>
	void UnscheduleUpdateDefenderHealthLbl() {
		CancelInvoke("UpdateDefenderHealthLbl");
		DefenderPlayer.PreviousHealth = DefenderPlayer.Hp;
		rBattle.defenderHealthLbl.text = DefenderPlayer.Hp + "/" + DefenderPlayer.HealthCap;
	}
	
	/// <summary>
	/// Started by name, so the coroutine can also be stopped by the same name.
	/// </summary>
	void CheckForBattleEnd() {
		StartCoroutine("AttackCompleted");
	}
	
	/// <summary>
	/// Waits 1 s after the skirmish, then either ends the battle or re-enables the Attack button
	/// for the next step.
	/// </summary>
	IEnumerator AttackCompleted() {
		float delayTime = 1;
		yield return new WaitForSeconds(delayTime);
		// Cleared before StartBattleEndProcess, because SubmitBattleResults does nothing while an
		// attack is in progress.
		attackInProgress = false;
		if(!HasMoreTurns()) {
			if(Singleton<cTutorialNew>.Instance.IsTutorialMode())
				Singleton<cTutorialNew>.Instance.BattleSubmitted();
			battleCompleted = true;
			StartBattleEndProcess();
		} else {
			if(Singleton<cTutorialNew>.Instance.IsTutorialMode())
				Singleton<cTutorialNew>.Instance.EnableAttackArrow();
			
			ButtonToggle(rBattle.attackBtn, rBattle.attackBtnLbl, true);
		}
		// Runs on both branches, so the labels end each step at the step's recorded health.
		SetHealthAgainToAvoidError();
	}
	
	/// <summary>
	/// Reads the number before '/' in each label and, if either differs from the step's
	/// AttackerHealth or DefenderHealth, sets both labels and both Hp values to the step's numbers.
	/// Example: label "640/1000" against a recorded 650 becomes "650/1000".
	/// </summary>
	void SetHealthAgainToAvoidError() {
		if(CurrentStep == null)	return;
		int attackerHP = GenericHelper.IntValue(rBattle.attackerHealthLbl.text.ToString().Split('/')[0]);
		int defenderHP = GenericHelper.IntValue(rBattle.defenderHealthLbl.text.ToString().Split('/')[0]);
		if(attackerHP != CurrentStep.AttackerHealth || defenderHP != CurrentStep.DefenderHealth) {
			rBattle.attackerHealthLbl.text = CurrentStep.AttackerHealth +"/"+ AttackerPlayer.HealthCap;
			rBattle.defenderHealthLbl.text = CurrentStep.DefenderHealth +"/"+ DefenderPlayer.HealthCap;
			
			AttackerPlayer.Hp = CurrentStep.AttackerHealth;
			DefenderPlayer.Hp = CurrentStep.DefenderHealth;
		}
	}
	
	void StartBattleEndProcess() {
		SubmitBattleResults();
	}
	
	/// <summary>
	/// Confirming flee always counts as a loss; it is marked as fleeing only after at least one
	/// step, which decides the honour loss shown and the step count submitted.
	/// </summary>
	public void ContinueFleeBtnClicked() {
		HideFleeDialog();
		Singleton<cBattle>.Instance.battleData.AttackerWon = false;
		if(Singleton<cBattle>.Instance.battleData.BattleStepsCounter > 0) {
			Singleton<cBattle>.Instance.battleData.AttackerFlees = true;
		}
		StartBattleEndProcess();
	}
	
	public void CloseFleeBtnClicked() {
		HideFleeDialog();
	}
	
	/// <summary>
	/// Ignored during an attack, after the battle and in the tutorial. After the first step fleeing
	/// needs stamina: with none left, the stamina purchase dialog opens if no boost is owned,
	/// otherwise the refill dialog.
	/// </summary>
	public void FleeBtnClicked() {
		if(attackInProgress || battleCompleted || Singleton<cTutorialNew>.Instance.IsTutorialMode())	return;
		if (Singleton<cBattle>.Instance.battleData.BattleStepsCounter > 0 && Singleton<cData>.Instance.PlayerData.Stamina <= 0) {
			if(Singleton<cData>.Instance.GameData.BoostStaminaObject.OwnedCount <= 0) {
				Singleton<cBoostPurchaseDialog>.Instance.Open(cBoostPurchaseDialog.BoostType.Stamina, true);
			} else if(Singleton<cData>.Instance.GameData.BoostStaminaObject.OwnedCount > 0){
				Singleton<cRefillDialogView>.Instance.Open(cRefillDialogView.BoostType.Stamina, true);
			}
			return;
		}
		
		// The dialog shown depends on whether an attack has happened yet; closing either one goes
		// through cBattle.
		if(Singleton<cBattle>.Instance.battleData.BattleStepsCounter > 0) {
			NGUITools.SetActive(rBattle.fleeDialogAfterFirstAttack.gameObject, true);
			Singleton<cViewStack>.Instance.PushView(rBattle.fleeDialogAfterFirstAttack.gameObject,  Singleton<cBattle>.Instance.CloseFleeBtnClicked, ViewScreen.Dialog);
		} else {
			NGUITools.SetActive(rBattle.fleeDialogBeforeFirstAttack.gameObject, true);
			Singleton<cViewStack>.Instance.PushView(rBattle.fleeDialogBeforeFirstAttack.gameObject,  Singleton<cBattle>.Instance.CloseFleeBtnClicked, ViewScreen.Dialog);
			
		}
	}
	
	/// <summary>
	/// Debug submit that always reports TotalBattleSteps and always shows the end dialog.
	/// </summary>
	public void SubmitBattleResultsDebug() {
		if(!battleSubmitInProgress && !attackInProgress) {
			battleSubmitInProgress = true;
			CancelInvoke("Tick");
			CloseAllGUIs();
			Singleton<cBattleServer>.Instance.SubmitBattleResults(Singleton<cBattle>.Instance.battleData.BattleUID, Singleton<cBattle>.Instance.battleData.TotalBattleSteps);
			ShowBattleEndDialog();
		}
	}
	
	/// <summary>
	/// Submits once. A flee, or a battle with no steps, reports the steps played; otherwise the
	/// full step count. Example: the timer runs out after 3 of 8 steps with no flee, so 8 is sent;
	/// fleeing after 3 sends 3. With no steps the end dialog is skipped.
	/// </summary>
	void SubmitBattleResults() {
		if(!battleSubmitInProgress && !attackInProgress) {
			battleSubmitInProgress = true;
			CancelInvoke("Tick");
			CloseAllGUIs();
			
			int batteleResultStep = Singleton<cBattle>.Instance.battleData.BattleStepsCounter;
			if(!Singleton<cBattle>.Instance.battleData.AttackerFlees && Singleton<cBattle>.Instance.battleData.BattleStepsCounter > 0){
				batteleResultStep = Singleton<cBattle>.Instance.battleData.TotalBattleSteps;
			}
			Singleton<cBattleServer>.Instance.SubmitBattleResults(Singleton<cBattle>.Instance.battleData.BattleUID, batteleResultStep);
			
			if(Singleton<cBattle>.Instance.battleData.BattleStepsCounter > 0) {
				ShowBattleEndDialog();
			} else {
				DoneBtnClicked();
			}
		}
	}
	
	/// <summary>
	/// Hides and pops whichever flee dialog is open, checking the one shown before the first attack
	/// first.
	/// </summary>
	void HideFleeDialog() {
		if(rBattle.fleeDialogBeforeFirstAttack.gameObject.activeSelf){
			Singleton<cViewStack>.Instance.PopView(rBattle.fleeDialogBeforeFirstAttack);
			NGUITools.SetActive(rBattle.fleeDialogBeforeFirstAttack, false);
		} else if(rBattle.fleeDialogAfterFirstAttack.gameObject.activeSelf){
			NGUITools.SetActive(rBattle.fleeDialogAfterFirstAttack, false);
			Singleton<cViewStack>.Instance.PopView(rBattle.fleeDialogAfterFirstAttack);
		}
	}
	
	/// <summary>
	/// Clears overlays that could sit over the end dialog: flee dialogs, army info and the battle
	/// log.
	/// </summary>
	void CloseAllGUIs() {
		HideFleeDialog();
		Singleton<cArmyInfoView>.Instance.Close();
		Singleton<cBattleLog>.Instance.HideBattleLogClicked();
	}
	
	/// <summary>
	/// Three dots fade out over 1 s, the second and third starting 0.4 s later, and the loop
	/// restarts forever; the Done button stays disabled until ShowBattleEndDialogComplete.
	/// </summary>
	public void SubmittingResultsAnim() {
		float loadTime = 1f;
		float gap = 0.4f;
		loadingAnimation = DOTween.Sequence()
			.Append(DOTween.ToAlpha(()=>rBattleEnd.dot1.color,x=> rBattleEnd.dot1.color = x,0,loadTime))
			.Join(DOTween.ToAlpha(()=>rBattleEnd.dot2.color,x=> rBattleEnd.dot2.color = x,0,loadTime).SetDelay(gap))
			.Join(DOTween.ToAlpha(()=>rBattleEnd.dot3.color,x=> rBattleEnd.dot3.color = x,0,loadTime).SetDelay(gap))
			.Play()
			.SetLoops(-1, LoopType.Restart);
		ButtonToggle(rBattleEnd.battleEndDoneBtn, rBattleEnd.battleEndDoneBtnLbl, false);
	}
	
	
	/// <summary>
	/// Does nothing once cBattle is no longer open; otherwise re-enables Done and removes the
	/// loading dots.
	/// </summary>
	public void ShowBattleEndDialogComplete() {
		if(!Singleton<cBattle>.Instance.isOpen)
			return;
			
		ButtonToggle(rBattleEnd.battleEndDoneBtn, rBattleEnd.battleEndDoneBtnLbl, true);
		loadingAnimation.Kill(false);
		rBattleEnd.dot1.gameObject.SetActive(false);
		rBattleEnd.dot2.gameObject.SetActive(false);
		rBattleEnd.dot3.gameObject.SetActive(false);
	}

	/// <summary>
	/// The dialog drops from 2x to normal size in 0.17 s, then shakes diagonally by 6 units four
	/// times, 0.055 s each; the moves are relative and cancel out.
	/// </summary>
	public void ShowBattleEndDialog() {
		SubmittingResultsAnim();
		NGUITools.SetActive(rBattleEnd.battleEndDialogParent, true);
		Singleton<cViewStack>.Instance.PushView(rBattleEnd.battleEndDialogParent,  Singleton<cBattle>.Instance.DoneBtnClicked, ViewScreen.Dialog);
		rBattleEnd.battleEndDialog.transform.localScale = new Vector3(2,2,2);
		float duration = 0.055f;
		float xyVal = 6f;//with zero center.
		DOTween.Sequence()
			.Append(rBattleEnd.battleEndDialog.transform.DOScale(Vector3.one, 0.17f).SetEase(Ease.InSine))
			.Append(rBattleEnd.battleEndDialog.transform.DOLocalMove(new Vector2(-xyVal,-xyVal), duration).SetRelative())
			.Append(rBattleEnd.battleEndDialog.transform.DOLocalMove(new Vector2(+xyVal,xyVal), duration).SetRelative())
			.Append(rBattleEnd.battleEndDialog.transform.DOLocalMove(new Vector2(-xyVal,-xyVal), duration).SetRelative())
			.Append(rBattleEnd.battleEndDialog.transform.DOLocalMove(new Vector2(+xyVal,xyVal), duration).SetRelative())
			.Play();
		
		int battleWinCoins = Singleton<cBattle>.Instance.battleData.BattleStake.Battle_Win_Coins;
		int battleXP = Singleton<cBattle>.Instance.battleData.BattleStake.Battle_Win_XP;
		int honourGain = Singleton<cBattle>.Instance.battleData.BattleStake.HonourPtsGain;
		// Fleeing uses the flee honour loss, and no loss is shown if no step was played.
		int honourLoss = Singleton<cBattle>.Instance.battleData.AttackerFlees ? Singleton<cBattle>.Instance.battleData.BattleStake.HonourPtsLossOnFlee : Singleton<cBattle>.Instance.battleData.BattleStake.HonourPtsLoss;
		honourLoss = Singleton<cBattle>.Instance.battleData.BattleStepsCounter > 0 ? honourLoss : 0;
		
		if (Singleton<cBattle>.Instance.battleData.AttackerWon) {
			RotateGlowInBattleEnd();
			Singleton<cAudioUtilities>.Instance.PlaySfxBattleWin();
			rBattleEnd.battleEndCoinsLbl.text = battleWinCoins + string.Empty;
			rBattleEnd.battleEndXpLbl.text = battleXP + string.Empty;
			rBattleEnd.battleEndHonorPointsLbl.text = honourGain > 0 ? "+" + honourGain : honourGain.ToString();
			rBattleEnd.battleEndLeagueBonusCoinsLbl.text = "+"+Singleton<cBattle>.Instance.battleData.BattleStake.LeagueBonus;
			
			Singleton<cLocale>.Instance.SetLocalTexture("KEY_IMG_BATTLE_WON", rBattleEnd.battleEndWonTitleText, true);
			rBattleEnd.battleEndWonTitleText.transform.localPosition = new Vector3(-4f,193.5f,0f);
			rBattleEnd.lootBonusObj.transform.localPosition = new Vector3(-11.4f,0,1);
			rBattleEnd.leagueBonusObj.transform.localPosition = new Vector3(146,44,1);
			rBattleEnd.battleEndWonDialog.SetActive(true);
			rBattleEnd.flagVicotry.gameObject.SetActive(true);
			rBattleEnd.flagDefeat.gameObject.SetActive(false);
			rBattleEnd.battleEndLossDialog.SetActive(false);
		} else {
			Singleton<cAudioUtilities>.Instance.PlaySfxBattleLoss();
			rBattleEnd.battleEndCoinsLbl.text = "0";
			rBattleEnd.battleEndXpLbl.text = "0";
			rBattleEnd.battleEndHonorPointsLbl.text = honourLoss > 0 ? "-" + honourLoss : honourLoss.ToString();
			rBattleEnd.battleEndLeagueBonusCoinsLbl.text = "0";
			rBattleEnd.lootBonusObj.transform.localPosition = new Vector3(0,0,1);
			rBattleEnd.leagueBonusObj.transform.localPosition = new Vector3(140,44,1);
			
			Singleton<cLocale>.Instance.SetLocalTexture("KEY_IMG_BATTLE_LOSS", rBattleEnd.battleEndWonTitleText, false);
			rBattleEnd.battleEndWonTitleText.transform.localPosition = new Vector3(-10f,190f,0f);
			rBattleEnd.battleEndWonDialog.SetActive(false);
			rBattleEnd.flagVicotry.gameObject.SetActive(false);
			rBattleEnd.flagDefeat.gameObject.SetActive(true);
			rBattleEnd.battleEndLossDialog.SetActive(true);
		}
		
		// League shift shown on the result: a flee with LeagueDemotedInCaseFlee 2 gives -1,
		// LeaguePromoted 1 gives +1 and LeaguePromoted 2 gives -1.
		int playerLeagueDirection = 0;
		if(Singleton<cBattle>.Instance.battleData.AttackerFlees && Singleton<cBattle>.Instance.battleData.LeagueDemotedInCaseFlee.Equals(2)) {
			rBattleEnd.battleEndLeagueDemotedLbl.gameObject.SetActive(true);
			playerLeagueDirection = -1;
		} else if(Singleton<cBattle>.Instance.battleData.LeaguePromoted.Equals(1)) {
			rBattleEnd.battleEndLeaguePromotedLbl.gameObject.SetActive(true);
			playerLeagueDirection = 1;
		} else if(Singleton<cBattle>.Instance.battleData.LeaguePromoted.Equals(2)) {
			rBattleEnd.battleEndLeagueDemotedLbl.gameObject.SetActive(true);
			playerLeagueDirection = -1;
		}
		
		
		
		Dictionary<string, mLeague> leaguesData = Singleton<cData>.Instance.GameData.LeaguesData;
		// Looks up the league by the current league number plus the shift as a string key; league
		// "5" with -1 reads "4".
		mLeague leagueData = GenericHelper.GetValue< string, mLeague >( leaguesData, (GenericHelper.IntValue(Singleton<cData>.Instance.PlayerData.CurrentLeague) + playerLeagueDirection).ToString() );
		 
		rBattleEnd.leagueIcon.mainTexture = Singleton<cCatalog>.Instance.GetImage(leagueData.ImageDic);
		// Category and Division start at 1, so they are shifted to index the zero-based arrays.
		rBattleEnd.leagueBanner.spriteName = kLeaderboard.LEAGUE_TEXTHOLDERS[leagueData.Category - 1];
		rBattleEnd.leagueLvl.text = kLeaderboard.ROMAN_NUMERALS[leagueData.Division - 1];
		// Shows only the first word of the league name.
		rBattleEnd.leagueName.text = leagueData.Name.Split(' ')[0];
		rBattleEnd.leagueLvlUnderName.text = kLeaderboard.ROMAN_NUMERALS[leagueData.Division - 1];
		
		if(Singleton<cTutorialNew>.Instance.IsTutorialMode())
			Singleton<cTutorialNew>.Instance.BattleComplete();
	}

	/// <summary>
	/// Spins the win glow a full turn every 25 s at constant speed, forever.
	/// </summary>
	void RotateGlowInBattleEnd() {
		Sequence innerRotation = DOTween.Sequence()
			.Append(rBattleEnd.wonGlow.transform.DORotate(new Vector3(0, 0, -360), 25, RotateMode.LocalAxisAdd).SetEase(Ease.Linear));
		innerRotation.SetLoops(-1);
		innerRotation.Play();
	}

	/// <summary>
	/// A timer below 1 second ends the turns even if battleData has steps left.
	/// </summary>
	public bool HasMoreTurns() {
		if(Singleton<cBattle>.Instance.battleData.BattleTime < 1)
			return false;
		return Singleton<cBattle>.Instance.battleData.HasMoreTurns();
	}
	
	/// <summary>
	/// Acts only when the Done button is enabled, so it cannot close the battle while results are
	/// still being submitted.
	/// </summary>
	public void DoneBtnClicked() {
		if(!rBattleEnd.battleEndDoneBtn.enabled)	return;
		
		CheckGoals();
		Singleton<cBattle>.Instance.Close();
		
		if(Singleton<cTutorialNew>.Instance.IsTutorialMode()){
			Singleton<cAudioUtilities>.Instance.PlayBgmIsomap();
			Singleton<cTutorialNew>.Instance.BattleClosed();
		} else {
			OpenRespectiveModule();
		}
	}
	
	/// <summary>
	/// A raid goal updates only on a win; the battle-master goal updates on every battle.
	/// </summary>
	private void CheckGoals() {
		if(Singleton<cBattle>.Instance.battleData.AttackerWon)
		    Singleton<cGoalsUpdate>.Instance.Update_GOAL_RAID();
		
		Singleton<cGoalsUpdate>.Instance.Update_GOAL_BATLE_MASTER_CARD();
	}
	
	/// <summary>
	/// Restores global settings, then reopens the screen that cBattle.uiState says started the
	/// battle: raids, spy view or inbox.
	/// </summary>
	private void OpenRespectiveModule () {
		this.CustomGlobalSettings(false);
		
		if(Singleton<cBattle>.Instance.uiState == Singleton<cRaids>.Instance.GetType()) {
			Singleton<cRaids>.Instance.Open(cRaidsView.OpenTab.Raids);
		} else if(Singleton<cBattle>.Instance.uiState == Singleton<cSpyHUD>.Instance.GetType()) {
			Singleton<cSpyHUD>.Instance.BackClicked();
		} else if(Singleton<cBattle>.Instance.uiState == Singleton<cInbox>.Instance.GetType()) {
			Singleton<cInbox>.Instance.OpenView();
		}
	}
	
	/// <summary>
	/// While a battle is open: the iso view knows a UI is open, DOTween tweens wait for an explicit
	/// Play, and multi-touch is off. Passing false restores the defaults.
	/// </summary>
	private void CustomGlobalSettings(bool isCustom) {
		if(isCustom) {
			Singleton<cIso>.Instance.isUIOpen = true;
			DOTween.defaultAutoPlay = AutoPlay.None;
			UICamera.mainCamera.GetComponent<UICamera>().allowMultiTouch = false;
		} else {
			Singleton<cIso>.Instance.isUIOpen = false;
			DOTween.defaultAutoPlay = AutoPlay.All;
			UICamera.mainCamera.GetComponent<UICamera>().allowMultiTouch = true;
		}
	}
	
	/// <summary>
	/// The end dialog is popped only when steps were played, which matches SubmitBattleResults
	/// showing it only then.
	/// </summary>
	public void Close() {
		if(Singleton<cBattle>.Instance.battleData.BattleStepsCounter > 0) {
			Singleton<cViewStack>.Instance.PopView(rBattleEnd.battleEndDialogParent);
		}
		Singleton<cViewStack>.Instance.PopView(battlePrefab);
		Singleton<cBuffsHelper>.Instance.Close();
		
		CancelInvoke("Tick");
		attackInProgress = false;
		battleCompleted = false;
		// rBattle sits on the prefab root, so this destroys the whole battle prefab.
		Destroy(rBattle.gameObject);
		rBattle = null;
		GenericHelper.FreeMemory();
		this.CustomGlobalSettings(false);
	}
}
