/*
 * Drives an isometric hub map: it loads a hub prefab under the HUD camera, places an animated
 * character on a numbered path of tiles, walks it tile by tile toward a tapped tile, and shows
 * quest progress bars and reward chests. Open loads the map and calls Init, which zooms the map
 * in. Init then either walks to the tutorial quest tile or loads the lower HUD for the saved tile.
 * SetUpPathAndMoveCharacter builds a trimmed tile list that MoveCharacter uses up one hop per
 * tween. currentTile is shared by the walk, the chest, the progress bar and the save on Close.
 */
using System;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;

public class cHubMapPanelView : Singleton<cHubMapPanelView> {

		protected cHubMapPanelView() {}
	
		/// <summary>
		/// Component on the loaded hub prefab; every method except Open reads it, so it is only
		/// valid between Open and Close.
		/// </summary>
		private rHubMapPanel hubMapRef;	
		/// <summary>
		/// Destination of the current or last walk; -1 means none, and a repeated request for the
		/// same target is ignored.
		/// </summary>
		private int targetTile = -1;
		/// <summary>
		/// Index into completePathList of the tile the character is on or, during a walk, the tile
		/// it is heading to.
		/// </summary>
		private int currentTile;
		private int tutorialQuestTile;
		private Vector2 currentCharacterPosition = Vector2.zero;
		/// <summary>
		/// Written into previous and next coordinates when the current tile has no neighbour at
		/// that end of the path, so they are compared against neighbour coordinates and fail the
		/// match.
		/// </summary>
		private Vector2 errorStateVector = new Vector2(-100, -100);
		/// <summary>
		/// Tiles still to visit in the current walk; MoveCharacter removes the first entry on each
		/// hop.
		/// </summary>
		public List<GameObject> pathList;
		private string characterTypePrefix;
		private string rewardChestTypePrefix;
		/// <summary>
		/// Records that the sprite's x scale was negated for the current hop, so MoveCharacter can
		/// undo it before choosing the next hop's facing.
		/// </summary>
		private bool characterFlipped = false;
		private GameObject currentProgressBar;
		private Vector3 tilePivotOriginalScale;
		private GameObject hubMap;
		private GameObject energyFX;
		private int currentTileDepth;
		private int nextTileDepth;
		private float depthValue;
		
		public void Open(int hubID) {
			// Maps the hub id to a Resources path via the kQuests.HUBS table, then parents the
			// instance to the HUD camera at zero offset and unit scale.
			string hubToLoad = GenericHelper.GetValue<int, string>(kQuests.HUBS, hubID);
			hubMap = Instantiate(Resources.Load(hubToLoad)) as GameObject;
			hubMap.transform.parent = Singleton<cHUD>.Instance.hudRefs.camera.transform;
			hubMap.transform.localPosition = Vector3.zero;
			hubMap.transform.localScale = Vector3.one;
			hubMapRef = hubMap.GetComponent<rHubMapPanel>();
			
			Init();
		}

		public void Close() {
			// Runs before the walking tween is killed so the saved tile is the one nearest where
			// the character actually stopped, even mid-walk.
			CalculateCurrentTile();
			KillAnimation("CHARACTER_WALKING_ANIMATION");
			Singleton<cAudioUtilities>.Instance.StopSfxFootsteps();
			Singleton<cAudioUtilities>.Instance.StopSfxPotionDrink();
			
			// Init switched auto-play off; this restores it so tweens created elsewhere after the
			// map closes start on their own.
			DOTween.defaultAutoPlay = AutoPlay.All;
			hubMap = null;
			
			if(!Singleton<cTutorialNew>.Instance.IsTutorialMode()){
				// The tutorial walk does not overwrite the stored position.
				SaveAvatarPositionToPlayerPrefs();
			}
			
			Destroy(hubMapRef.gameObject);
			hubMapRef = null;
			targetTile = -1;
			currentCharacterPosition = Vector2.zero;
			pathList = null;
			characterTypePrefix = null;
			GenericHelper.FreeMemory();
		}

		public void Init() {
			// With auto-play off, every sequence built here must call Play, as each one in this
			// class does.
			DOTween.defaultAutoPlay = AutoPlay.None;
			
			hubMapRef.pivot.uiCamera = Singleton<cHUD>.Instance.hudRefs.camera.GetComponent<Camera>();
			hubMapRef.backgroundPivot.uiCamera = Singleton<cHUD>.Instance.hudRefs.camera.GetComponent<Camera>();
			
			// The pivot is zoomed to 3.5 next and then tweened back to this saved scale, giving a
			// zoom-in entrance.
			tilePivotOriginalScale = hubMapRef.pivot.transform.localScale;
			
			hubMapRef.pivot.transform.localScale = new Vector3(3.5f, 3.5f, 3.5f);
			hubMapRef.backgroundPivot.transform.localScale = new Vector3(2.0f, 2.0f, 2.0f);
			hubMapRef.backgroundPivot.GetComponent<NGUIPinchAndZoom>().enabled = false;
			
			hubMapRef.mapBackground.alpha = 0;
			hubMapRef.isoTilesContainer.alpha = 0;
			hubMapRef.cloudContainer.alpha = 0;
			
			// A stored list means the saved tile for this hub is used; otherwise a fresh list is
			// created.
			if(Singleton<cPlayerPrefs>.Instance.AvatarPositionsInHubsList != null) {
				currentTile = GetAvatarPositionFromPlayerPrefs();	
			}
			else { //Generate an avatarPositionInHubsList that contains all zeroes (representing playerLocation 1 in all hubLocations)
				// The list holds 36 entries, one per index continent*12 + zone*3 + hub as used by
				// the player-pref helpers below.
				string[] avatarPositionsInHubsList = new string [36];
				for(int i = 0; i < 36; i++) {
					avatarPositionsInHubsList[i] = "0";
				}
				Singleton<cPlayerPrefs>.Instance.AvatarPositionsInHubsList = avatarPositionsInHubsList;
				currentTile = 0;
			}
			
			characterFlipped = false;
			
			// Must run before InitializeCharacter and any walk, because it assigns pathTileNumber
			// and finds tutorialQuestTile.
			InitializePathTiles();
			InitializeCharacter();
			
			// All five joined tweens run together over one second; the HUD opens only after the
			// fade and zoom end.
			Sequence s = DOTween.Sequence();
			s.Append(DOTween.ToAlpha(() => hubMapRef.mapBackground.color, x => hubMapRef.mapBackground.color = x, 1.0f, 1.0f))
			.Join(DOTween.ToAlpha(() => hubMapRef.isoTilesContainer.color, x => hubMapRef.isoTilesContainer.color = x, 1.0f, 1.0f))
			.Join(DOTween.ToAlpha(() => hubMapRef.cloudContainer.color, x => hubMapRef.cloudContainer.color = x, 1.0f, 1.0f))
			.Join(hubMapRef.pivot.transform.DOScale(tilePivotOriginalScale, 1.0f))
			.Join(hubMapRef.backgroundPivot.transform.DOScale(new Vector3(1.5f, 1.5f, 1.5f), 1.0f))
			.AppendCallback(LoadHUD);
			// Half-second pause before either the tutorial walk or the lower HUD starts.
			s.AppendInterval(0.5f);

			if(Singleton<cTutorialNew>.Instance.IsTutorialMode()){
				s.AppendCallback(() => {
					Singleton<cHubMapPanel>.Instance.WalkCharacter(tutorialQuestTile);
				});
			}
			else {
				s.AppendCallback(() => {
					Singleton<cHubMapPanelView>.Instance.LoadLowerHUD(currentTile);
				});	
			}
			
			s.Play();
		}

		private void LoadHUD() {
			Singleton<cHubHUD>.Instance.OpenHUD();
		}
		
		#region INITIALIZATION
		
		/// <summary>
		/// Numbers each tile by its index in completePathList; CalculateCurrentTile and
		/// MoveCharacter read this number back as the tile's position in the path.
		/// </summary>
		public void InitializePathTiles() {
			for(int i = 0; i < hubMapRef.completePathList.Count; i++) {
				GameObject thisTile = hubMapRef.completePathList[i];
				rTile tileRef = thisTile.GetComponent<rTile>();
				tileRef.pathTileNumber = i;
				SetJobTileStates(tileRef);
				
				if(Singleton<cTutorialNew>.Instance.IsTutorialMode()){
					if(tileRef.jobNumber == 1){
						// If several tiles carry job 1, the last one in the list wins.
						tutorialQuestTile = i;
					}
				}
				else {
					// Outside the tutorial, tile button audio handlers are cleared.
					tileRef.tileButton.onPlayAudio.Clear();
				}
			}
		}
		
		public void EnablePathTiles() {
			for(int i = 0; i < hubMapRef.completePathList.Count; i++) {
				GameObject thisTile = hubMapRef.completePathList[i];
				rTile tileRef = thisTile.GetComponent<rTile>();
				
				if(!Singleton<cTutorialNew>.Instance.IsTutorialMode()){
					// In tutorial mode the buttons are left as they are.
					tileRef.tileButton.enabled = true;
				}
			}
		}

		/// <summary>
		/// Shows exactly one of three watermarks on a job tile; jobNumber is 1-based into
		/// HubSpecificQuests, and 0 marks a plain path tile that is left untouched.
		/// </summary>
		private void SetJobTileStates(rTile tileRef) {

			if(tileRef.jobNumber != 0) {
				mQuest thisQuest = Singleton<cHubMapPanel>.Instance.HubSpecificQuests[tileRef.jobNumber - 1];
				NGUITools.SetActive(tileRef.jobLockedWatermark.gameObject, false);
				NGUITools.SetActive(tileRef.jobCompletedWatermark.gameObject, false);
				NGUITools.SetActive(tileRef.jobUnlockedWatermark.gameObject, false);

				// Locking takes priority: a completed quest above the player's level still shows
				// locked, and a completion count of at least 1 shows completed.
				if(thisQuest.UnlockLevel > Singleton<cData>.Instance.PlayerData.Level) {
					NGUITools.SetActive(tileRef.jobLockedWatermark.gameObject, true);
				}
				else if(thisQuest.CompletionCount >= 1.0f) {
					NGUITools.SetActive(tileRef.jobCompletedWatermark.gameObject, true);
				}
				else {
					NGUITools.SetActive(tileRef.jobUnlockedWatermark.gameObject, true);
				}
			}	
		}

		public void InitializeCharacter() {

			// Gender 1 and the tutorial use the male atlas; 2 uses the female atlas; any other
			// value leaves the prefix and atlas as they were.
			if(Singleton<cData>.Instance.PlayerData.Gender == 1 || Singleton<cTutorialNew>.Instance.IsTutorialMode()) {
				characterTypePrefix = "M";
				hubMapRef.character.atlas = Resources.Load("MaleCharacter_Atlas", typeof(UIAtlas)) as UIAtlas;
			}
			else if(Singleton<cData>.Instance.PlayerData.Gender == 2) {
				characterTypePrefix = "F";
				UIAtlas femaleAtlas = Resources.Load("FemaleCharacter_Atlas", typeof(UIAtlas)) as UIAtlas;
				hubMapRef.character.atlas = femaleAtlas;
			}

			SelectCharacterAnimationType("_Still_Breathing_", 5); 

			// currentTile comes from Init, either the stored value or 0.
			GameObject startingTile = hubMapRef.completePathList[currentTile];
			rTile startingTileRef = startingTile.GetComponent<rTile>();
			currentCharacterPosition = startingTileRef.tileCoordinates;
			hubMapRef.character.transform.localPosition = startingTile.transform.localPosition;
			
			// Three depth steps above the starting tile so the character draws over it; the tile's
			// own depth is kept for the depth properties.
			hubMapRef.character.depth = startingTile.GetComponent<UIWidget>().depth + 3;
			currentTileDepth = startingTile.GetComponent<UIWidget>().depth;
			
		}

		#endregion
		
		#region MOVING CHARACTER
		
		/// <summary>
		/// Entry point for tapping a tile: it removes any energy effect, re-derives the current
		/// tile from the character's position, and starts a walk only when the tap is elsewhere and
		/// differs from the existing target.
		/// </summary>
		public void SetUpPathAndMoveCharacter(int endingTile) {
			
			DestroyEnergyFX();
			CalculateCurrentTile();

			if(currentTile != endingTile) {
				// The target arrows still show when the tapped tile is already the target.
				ShowTargetTileAnimation(endingTile);
				
				if(targetTile != endingTile) {
					targetTile = endingTile;
					Singleton<cHubMapPanel>.Instance.IsCharacterMoving = true;
					KillAnimation("CHARACTER_WALKING_ANIMATION");
					SetUpPath(endingTile);
					// Hides the lower HUD while walking; it is reloaded when the walk ends on a
					// job tile.
					Singleton<cHubMapPanel>.Instance.LoadLowerHUD(false, 0);
					MoveCharacter(endingTile);
				}
			}
		}
		
		/// <summary>
		/// Copies tiles from currentTile to endingTile inclusive, in walking order, then drops
		/// middle tiles lying on a straight line so each tween covers a whole straight run.
		/// </summary>
		public void SetUpPath(int endingTile) {
			pathList = new List<GameObject>();

			// When the two are equal the list stays empty, and MoveCharacter returns at once.
			if(currentTile < endingTile) {
				for(int i = currentTile; i <= endingTile; i++) {
					pathList.Add(hubMapRef.completePathList[i]);	
				}
			}
			else if(endingTile < currentTile) {
				for(int i = currentTile; i >= endingTile; i--) {
					pathList.Add(hubMapRef.completePathList[i]);	
				}
			}

			// Example: coordinates (2,0),(2,1),(2,2),(3,2). At j=1 all three x values are 2, so
			// (2,1) goes; at j=1 again x is 2,2,3 and y is 0,2,2, so j becomes 2 and the loop ends
			// with (2,0),(2,2),(3,2).
			for(int j = 1; j < pathList.Count - 1;) { //Don't include the first and last tile in this check for consolidation
				GameObject previousTile = pathList[j - 1].gameObject;
				rTile previousTileRef = previousTile.GetComponent<rTile>();
				Vector2 previousTileCoordinates = previousTileRef.tileCoordinates;

				GameObject currentTile = pathList[j].gameObject;
				rTile currentTileRef = currentTile.GetComponent<rTile>();
				Vector2 currentTileCoordinates = currentTileRef.tileCoordinates;

				GameObject nextTile = pathList[j + 1].gameObject;
				rTile nextTileRef = nextTile.GetComponent<rTile>();
				Vector2 nextTileCoordinates = nextTileRef.tileCoordinates;

				if(previousTileCoordinates.x == currentTileCoordinates.x && currentTileCoordinates.x == nextTileCoordinates.x) {
					// j is not advanced after a removal, because the next tile has shifted into
					// slot j.
					pathList.RemoveAt(j); //Consolidate to make character movement smoother
				}
				else if(previousTileCoordinates.y == currentTileCoordinates.y && currentTileCoordinates.y == nextTileCoordinates.y) {
					pathList.RemoveAt(j); //Consolidate to make character movement smoother
				}
 				else {
					j++;
				}
			}
		}

		/// <summary>
		/// Picks the tile whose local position is nearest the character; with equal distances the
		/// lower index wins, since only a strictly smaller distance replaces the choice.
		/// </summary>
		private void CalculateCurrentTile() {
			float closestTileDistance = 0.0f;

			for(int i = 0; i < hubMapRef.completePathList.Count; i++) {
				GameObject nextTile = hubMapRef.completePathList[i].gameObject;
				float tileDistance = Vector3.Distance(nextTile.transform.localPosition, hubMapRef.character.transform.localPosition);

				if(i == 0 || tileDistance < closestTileDistance) {
					closestTileDistance = tileDistance;
					rTile nextTileRef = nextTile.GetComponent<rTile>();
					currentTile = nextTileRef.pathTileNumber;
					currentCharacterPosition = nextTileRef.tileCoordinates;
				}
			}
		}
		
		/// <summary>
		/// Walks one hop per call: it drops the tile just reached, tweens to the new first tile,
		/// and the tween's end callback calls this again until the list is empty.
		/// </summary>
		public void MoveCharacter(int endingTile) {

			if(pathList.Count == 0) {
				return;
			}

			KillAnimation("CHARACTER_WALKING_ANIMATION");
			// On the first call this is the starting tile; on later calls it is the tile just
			// reached.
			pathList.RemoveAt(0); //Remove the current tile the character is on

			// Any flip from the previous hop is undone first, so each hop starts from the
			// unflipped sprite.
			if(characterFlipped) {
				characterFlipped = false;
				Vector3 newScale = hubMapRef.character.transform.localScale;
				newScale.x *= -1;
				hubMapRef.character.transform.localScale = newScale;
			}

			if(pathList.Count != 0) { //Guard case

				Singleton<cAudioUtilities>.Instance.PlaySfxFootsteps();

				GameObject nextTile = pathList[0].gameObject; //Grab the next tile in the path
				rTile nextTileRef = nextTile.GetComponent<rTile>();

				// Rising y or x uses the front run animation; a change in y also mirrors the
				// sprite, while an x-only change keeps it unmirrored.
				if(currentCharacterPosition.y < nextTileRef.tileCoordinates.y || currentCharacterPosition.x < nextTileRef.tileCoordinates.x) {
					
					if(currentCharacterPosition.y < nextTileRef.tileCoordinates.y) {
						Vector3 newScale = hubMapRef.character.transform.localScale;
						newScale.x *= -1;
						hubMapRef.character.transform.localScale = newScale;
						characterFlipped = true;
					}
					SelectCharacterAnimationType("_Front_Run_", 12);
				}
				else if(currentCharacterPosition.y > nextTileRef.tileCoordinates.y || currentCharacterPosition.x > nextTileRef.tileCoordinates.x) {

					// Same rule for the back run animation when y or x falls.
					if(currentCharacterPosition.y > nextTileRef.tileCoordinates.y) {
						Vector3 newScale = hubMapRef.character.transform.localScale;
						newScale.x *= -1;
						hubMapRef.character.transform.localScale = newScale;
						characterFlipped = true;
					}
					SelectCharacterAnimationType("_Back_Run_", 12);
				}
				
				float tileDistance = Mathf.Abs(Vector3.Distance(nextTile.transform.localPosition, hubMapRef.character.transform.localPosition));
				// Constant speed of 120 local units per second: a 240-unit straight run takes 2
				// seconds.
				float moveDuration = tileDistance / 120f;
				Sequence s = DOTween.Sequence();
				s.Append(hubMapRef.character.transform.DOLocalMove(nextTile.transform.localPosition, moveDuration)
					.SetEase(Ease.Linear))
					.AppendCallback(() => {
						MoveCharacter(endingTile);	
					});
					
				// The id lets KillAnimation stop the walk from SetUpPathAndMoveCharacter or Close.
				s.id = "CHARACTER_WALKING_ANIMATION";
				// Updated as the hop starts, so during the tween currentTile already names the
				// destination of the hop.
				currentTile = nextTileRef.pathTileNumber;
				currentCharacterPosition = nextTileRef.tileCoordinates;
				s.SetRecyclable(true);
				s.Play();
			}
			else {
				// Empty list after removal means the last tile was reached: stop footsteps, clear
				// the moving flag and return to breathing.
				Singleton<cAudioUtilities>.Instance.StopSfxFootsteps();
				Singleton<cHubMapPanel>.Instance.IsCharacterMoving = false;
				SelectCharacterAnimationType("_Still_Breathing_", 5);
				LoadLowerHUD(endingTile);
			}
		}
		
		/// <summary>
		/// Shows the quest HUD only when the given tile carries a job.
		/// </summary>
		private void LoadLowerHUD(int endingTile) {
			GameObject nextTile = hubMapRef.completePathList[endingTile].gameObject;
			rTile tileRef = nextTile.GetComponent<rTile>();

			if(tileRef.jobNumber != 0) { //Calling this function from the HUD destroy's function, so need to avoid loading the HUD if user is over a non job tile path
				Singleton<cHubMapPanel>.Instance.LoadLowerHUD(true, tileRef.jobNumber);
			}
		}
		
		#endregion

		#region CHARACTER ANIMATION FUNCTIONS

		/// <summary>
		/// Plays the job animation once, then the completion callback returns the character to
		/// breathing.
		/// </summary>
		public void RunCharacterPostQuestAttemptAnimation() {
			SNSUISpriteAnimation animatorRef = hubMapRef.character.GetComponent<SNSUISpriteAnimation>();
			animatorRef.ResetToBeginning();
			animatorRef.namePrefix = characterTypePrefix + "_Job_1_";
			animatorRef.framesPerSecond = 7;
			animatorRef.loop = false;
			animatorRef.onComplete(new SNSUISpriteAnimation.OnCompleteDelegate(RunStillBreathingAnimation)); 
			animatorRef.Play();
		}

		/// <summary>
		/// Same one-shot pattern with the celebration frames.
		/// </summary>
		public void RunCharacterQuestCompleteAnimation() {
			SNSUISpriteAnimation animatorRef = hubMapRef.character.GetComponent<SNSUISpriteAnimation>();
			animatorRef.ResetToBeginning();
			animatorRef.namePrefix = characterTypePrefix + "_Celebration_";
			animatorRef.framesPerSecond = 7;
			animatorRef.loop = false;
			animatorRef.onComplete(new SNSUISpriteAnimation.OnCompleteDelegate(RunStillBreathingAnimation));
			animatorRef.Play();
		}
		
		public void ResetCharacterPosition() { //Resets the player back to playerLocation1 (Beginning tile of the path list) if they go to a new hub
			// Only the tile index and the sprite position are reset here.
			currentTile = 0;
			GameObject startingTile = hubMapRef.completePathList[currentTile].gameObject;
			hubMapRef.character.transform.localPosition = startingTile.transform.localPosition;
		}

		/// <summary>
		/// Sprite frames are looked up by the gender prefix plus the animation type, for example
		/// "M" + "_Front_Run_".
		/// </summary>
		private void SelectCharacterAnimationType(string animationType, int animationFrameRate) {
			SNSUISpriteAnimation animatorRef = hubMapRef.character.GetComponent<SNSUISpriteAnimation>();
			animatorRef.ResetToBeginning();
			animatorRef.namePrefix = characterTypePrefix + animationType;
			animatorRef.framesPerSecond = animationFrameRate;
			animatorRef.loop = true;
			animatorRef.Play();
		}

		/// <summary>
		/// Uses the chest prefix chosen by CalculateRewardChestDropLocation, so it must run after
		/// DropChest has set it.
		/// </summary>
		private void SelectChestAnimationType() {
			SNSUISpriteAnimation animatorRef = hubMapRef.rewardChest.GetComponent<SNSUISpriteAnimation>();
			animatorRef.namePrefix = rewardChestTypePrefix;
			animatorRef.framesPerSecond = 10;
			animatorRef.Play();
		}

		private void ShowTargetTileAnimation(int targetTileValue) {
			GameObject destinationTile = hubMapRef.completePathList[targetTileValue].gameObject;
			// The arrows sit 12 units above the target tile and hide themselves when their
			// animation completes.
			hubMapRef.targetTileArrows.transform.localPosition = new Vector3(destinationTile.transform.localPosition.x, destinationTile.transform.localPosition.y + 12f, destinationTile.transform.localPosition.z);
			NGUITools.SetActive(hubMapRef.targetTileArrows.gameObject, true);
			SNSUISpriteAnimation targetTileArrowsAnimatorRef = hubMapRef.targetTileArrows.GetComponent<SNSUISpriteAnimation>();
			targetTileArrowsAnimatorRef.onComplete(new SNSUISpriteAnimation.OnCompleteDelegate(HideArrows)); 
			targetTileArrowsAnimatorRef.Play();
		}

		private void HideArrows(object gameObject = null) {
			NGUITools.SetActive(hubMapRef.targetTileArrows.gameObject, false);
		}

		private void RunStillBreathingAnimation(object gameObject = null) {
			SelectCharacterAnimationType("_Still_Breathing_", 5);
		}

		/// <summary>
		/// Kills every DOTween tween or sequence registered under the given id.
		/// </summary>
		public void KillAnimation(string tweenID) {
			DOTween.Kill(tweenID);
		}
		#endregion
		
		#region PROGRESS BAR
		
		public void RunEnergyRefillParticleAnimation() {
			// Clones the template effect and copies its parent, position and scale; the clone is
			// kept so DestroyEnergyFX can remove it.
			energyFX = (GameObject)Instantiate(hubMapRef.energyFX);
			NGUITools.SetActive(energyFX, true);
			energyFX.transform.parent = hubMapRef.energyFX.transform.parent;
			energyFX.transform.localPosition = hubMapRef.energyFX.transform.localPosition;
			energyFX.transform.localScale = hubMapRef.energyFX.transform.localScale;
		}
		
		public void DestroyEnergyFX() {
			if(energyFX != null) {
				Destroy(energyFX);
				energyFX = null;
			}
		}

		public void StartProgressBar() {
			// The flag stays set here; this method does not clear it.
			Singleton<cHubMapPanel>.Instance.IsProgressBarAnimationInProgress = true;

			GameObject playersCurrentTile = hubMapRef.completePathList[currentTile].gameObject;
			int tileWidgetHeight = playersCurrentTile.GetComponent<UISprite>().height;
			// The bar is raised five-eighths of the tile sprite height with integer division: a
			// 64-high tile gives 40, a 50-high tile gives 31.
			hubMapRef.questIsoProgressBar.transform.localPosition = new Vector3(playersCurrentTile.transform.localPosition.x, playersCurrentTile.transform.localPosition.y + ((5 * tileWidgetHeight) / 8), playersCurrentTile.transform.localPosition.z);
			NGUITools.SetActive(hubMapRef.questIsoProgressBar, true);
		}

		/// <summary>
		/// Tile watermarks are refreshed before the bar is given its rewards.
		/// </summary>
		public void UpdateMapAndStopProgressBar(int goldRewarded, int expRewarded) {
			UpdateMapTiles();
			StopProgressBar(goldRewarded, expRewarded);
		}

		private void StopProgressBar(int goldRewarded, int expRewarded) {
			if(hubMapRef.questIsoProgressBar != null) {
				eQuestProgressBar questProgressBarAnimation = hubMapRef.questIsoProgressBar.GetComponent<eQuestProgressBar>();
				questProgressBarAnimation.SetRewardsValue(goldRewarded.ToString(), expRewarded.ToString());
				// The bar component receives the reward text and this flag.
				questProgressBarAnimation.readyForDestroy = true;
			}
		}

		/// <summary>
		/// Hands the choice of whether the quest should still perform to the bar's
		/// DestroyAnimation.
		/// </summary>
		public void StopGoldDropAnimation(bool shouldPerformQuest) { //Early out in the bouncing animation so that the quest does not perform immediately
			eQuestProgressBar questProgressBarAnimation = hubMapRef.questIsoProgressBar.GetComponent<eQuestProgressBar>();
			questProgressBarAnimation.DestroyAnimation(shouldPerformQuest);
		}
		
		public void UpdateMapTiles() {
			for(int i = 0; i < hubMapRef.completePathList.Count; i++) {
				GameObject thisTile = hubMapRef.completePathList[i];
				rTile tileRef = thisTile.GetComponent<rTile>();
				SetJobTileStates(tileRef);
			}
		}
		#endregion
		
		#region REWARD CHEST
		
		/// <summary>
		/// Places the chest 400 units above its landing spot, drops it 400 units down over one
		/// second with snapping, plays the drop and fall sounds, bounces it, then opens it.
		/// </summary>
		public void DropChest() {
			hubMapRef.rewardChest.transform.localPosition = CalculateRewardChestDropLocation();
			hubMapRef.rewardChest.spriteName = rewardChestTypePrefix + "0001";
			NGUITools.SetActive(hubMapRef.rewardChest.gameObject, true);
			Sequence s = DOTween.Sequence();
			// InsertCallback at time 0 starts the drop sound together with the fall.
			s.Append(hubMapRef.rewardChest.transform.DOLocalMoveY(-400f, 1.0f, true).SetRelative(true).SetEase(Ease.InExpo))
			.InsertCallback(0.0f, Singleton<cAudioUtilities>.Instance.PlaySfxQuestChestDrop)
			.AppendCallback(() => {
				// Background music is faded as the chest lands.
				Singleton<cAudioUtilities>.Instance.FadeBgmToVolumeIfEnabled(0.2f, 0.2f);
			})
			.AppendCallback(Singleton<cAudioUtilities>.Instance.PlaySfxQuestChestFall)
			.Append(hubMapRef.rewardChest.transform.DOPunchPosition(new Vector3(0, 25f, 0), 0.25f, 10, 1.0f))
			.AppendCallback(OpenChest)
			.Play();
		}
		
		/// <summary>
		/// Chooses the chest side, frame set and mirroring from whichever neighbouring path tile
		/// touches the current tile, and returns a spot 400 units above the landing point for
		/// DropChest.
		/// </summary>
		private Vector3 CalculateRewardChestDropLocation() {
			Vector3 chestScale = hubMapRef.rewardChest.transform.localScale;

			// A chest left mirrored by an earlier drop is set back to positive x scale before a
			// side is chosen.
			if(chestScale.x == -1f) {
				chestScale.x *= -1;
				hubMapRef.rewardChest.transform.localScale = chestScale;
			}

			GameObject playerCurrentTile = hubMapRef.completePathList[currentTile];
			rTile playerCurrentTileRef = playerCurrentTile.GetComponent<rTile>();
			// The four grid neighbours as offsets of one in x or y; each branch below checks
			// whether the previous or next path tile sits at one of them.
			Vector2 playerSouthWestTile = new Vector2(playerCurrentTileRef.tileCoordinates.x, playerCurrentTileRef.tileCoordinates.y + 1);
			Vector2 playerSouthEastTile = new Vector2(playerCurrentTileRef.tileCoordinates.x - 1, playerCurrentTileRef.tileCoordinates.y);
			Vector2 playerNorthWestTile = new Vector2(playerCurrentTileRef.tileCoordinates.x + 1, playerCurrentTileRef.tileCoordinates.y);
			Vector2 playerNorthEastTile = new Vector2(playerCurrentTileRef.tileCoordinates.x, playerCurrentTileRef.tileCoordinates.y - 1);

			// Each neighbour found replaces this value; one that is not found keeps it.
			Vector2 previousTileCoordinates = errorStateVector;
			if(currentTile - 1 != -1) { //For the beginning tile, check to make sure the previous tile does not equal -1
				GameObject previousTile = hubMapRef.completePathList[currentTile - 1];
				rTile previousTileRef = previousTile.GetComponent<rTile>();
				previousTileCoordinates = previousTileRef.tileCoordinates;
			}

			Vector2 nextTileCoordinates = errorStateVector;
			if(currentTile + 1 != hubMapRef.completePathList.Count) { //For the entry tile, check to be sure the next tile does not have an index outside of the tile list index
				GameObject nextTile = hubMapRef.completePathList[currentTile + 1];
				rTile nextTileRef = nextTile.GetComponent<rTile>();
				nextTileCoordinates = nextTileRef.tileCoordinates;
			}

			// Checks run in a fixed order, so when both path neighbours match different sides the
			// first matching branch decides.
			if(previousTileCoordinates.Equals(playerSouthWestTile) || nextTileCoordinates.Equals(playerSouthWestTile)) { //is on right side
				rewardChestTypePrefix = "chestBackFrame_";
				chestScale = hubMapRef.rewardChest.transform.localScale;
				chestScale.x *= -1;
				hubMapRef.rewardChest.transform.localScale = chestScale;
				return new Vector3(playerCurrentTile.transform.localPosition.x + 18.5f, playerCurrentTile.transform.localPosition.y + 3f + 400f, playerCurrentTile.transform.localPosition.z);
			} 
			else if(previousTileCoordinates.Equals(playerSouthEastTile) || nextTileCoordinates.Equals(playerSouthEastTile)) { //is on top
				rewardChestTypePrefix = "chestFrontFrame_";
				return new Vector3(playerCurrentTile.transform.localPosition.x + 27.5f, playerCurrentTile.transform.localPosition.y + 31f + 400f, playerCurrentTile.transform.localPosition.z);
			} 
			else if(previousTileCoordinates.Equals(playerNorthWestTile) || nextTileCoordinates.Equals(playerNorthWestTile)) { //is on bottom
				rewardChestTypePrefix = "chestBackFrame_";
				return new Vector3(playerCurrentTile.transform.localPosition.x - 19.8f, playerCurrentTile.transform.localPosition.y + 3.7f + 400f, playerCurrentTile.transform.localPosition.z);
			} 
			else if(previousTileCoordinates.Equals(playerNorthEastTile) || nextTileCoordinates.Equals(playerNorthEastTile)) { //is on left side
				rewardChestTypePrefix = "chestFrontFrame_";
				chestScale = hubMapRef.rewardChest.transform.localScale;
				chestScale.x *= -1;
				hubMapRef.rewardChest.transform.localScale = chestScale;
				return new Vector3(playerCurrentTile.transform.localPosition.x - 19.5f, playerCurrentTile.transform.localPosition.y + 32f + 400f, playerCurrentTile.transform.localPosition.z);
			} 
				
			return new Vector3(0.0f, 0.0f, 0.0f); //Error case
		}

		/// <summary>
		/// Timing: the open animation starts, 0.7 s later the reward screen shows, and 1 s after
		/// that the chest is hidden.
		/// </summary>
		private void OpenChest() { //Chest open > Show loot panel > hide chest image
		Sequence s = DOTween.Sequence();
		s.AppendCallback(SelectChestAnimationType)
		 .AppendInterval(0.7f)
		 .AppendCallback(Singleton<cHubMapPanel>.Instance.ShowQuestRewardScreen)
		 .AppendInterval(1.0f)
		 .AppendCallback(HideChest)
		 .Play();
		}
		private void HideChest() {
			SNSUISpriteAnimation animatorRef = hubMapRef.rewardChest.GetComponent<SNSUISpriteAnimation>();
			// Rewinding the frames means the next chest opening starts from its first frame.
			animatorRef.ResetToBeginning();
			NGUITools.SetActive(hubMapRef.rewardChest.gameObject, false); 
		}
		#endregion
		
		public void EnablePinchPan(bool shouldEnable) {
			// Toggles the pinch-and-zoom component on the tile pivot.
			hubMapRef.pivot.GetComponent<NGUIPinchAndZoom>().enabled = shouldEnable;
		}
		
		#region PLAYER PREFS
		
		/// <summary>
		/// Stores currentTile as text at index continent*12 + zone*3 + hub; continent 1, zone 2,
		/// hub 1 gives 12+6+1 = 19.
		/// </summary>
		private void SaveAvatarPositionToPlayerPrefs() {
			int continentValue = Singleton<cPlayerPrefs>.Instance.CurrentContinent * 12;
			int zoneValue = Singleton<cPlayerPrefs>.Instance.CurrentZone * 3;
			int hubValue = Singleton<cPlayerPrefs>.Instance.CurrentHub;
			Singleton<cPlayerPrefs>.Instance.ModifyAvatarPositioningArray((continentValue + zoneValue + hubValue), currentTile.ToString());
		}

		private int GetAvatarPositionFromPlayerPrefs() {
			int continentValue = Singleton<cPlayerPrefs>.Instance.CurrentContinent * 12;
			int zoneValue = Singleton<cPlayerPrefs>.Instance.CurrentZone * 3;
			int hubValue = Singleton<cPlayerPrefs>.Instance.CurrentHub;
			// Reads the same index as the save and parses the stored text back to a tile number.
			return Convert.ToInt32(Singleton<cPlayerPrefs>.Instance.AvatarPositionsInHubsList[continentValue + zoneValue + hubValue]);
		}
		#endregion
		
		public void HideMapAndClouds(bool shouldHide) {
			// The map background is not included in this toggle.
			NGUITools.SetActive(hubMapRef.cloudContainer.gameObject, !shouldHide);
			NGUITools.SetActive(hubMapRef.isoTilesContainer.gameObject, !shouldHide);
			NGUITools.SetActive(hubMapRef.character.gameObject, !shouldHide);
		}
		
		#region NGUI WIDGET DEPTH GETTERS/SETTERS
		
		/// <summary>
		/// Plain stored value, set in InitializeCharacter from the starting tile's depth.
		/// </summary>
		public int CurrentTileDepth {
			get {
				return currentTileDepth;	
			} 
			set {
				currentTileDepth = value;
			}
		}
		
		public int NextTileDepth {
			get {
				return nextTileDepth;
			}
			set {
				nextTileDepth = value;
			}
		}
		
		public float DepthValue {
			get {
				// The getter reads the character widget's live depth rather than the last value
				// set.
				depthValue = hubMapRef.character.depth;
				return depthValue;
			}
			set {
				depthValue = value;
				// Widget depth is an integer, so fractional values round up: 12.2 becomes 13.
				hubMapRef.character.depth = Mathf.CeilToInt(depthValue);
			}
		}
		
		#endregion
	}
