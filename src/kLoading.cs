/*
 * Holds timing constants for splashes, fades, text changes and dialogs, plus the LOADING_PHASE
 * values given to cLoading.ExecuteLoadingPhase. Declaration order is not run order, because the
 * callers shown name the next phase directly. For example, DownloadWebTextures is followed by
 * DownloadLocalizationFile.
 */
using UnityEngine;

public class kLoading : MonoBehaviour {

	public const float EXTENDED_SPLASH_TIME = 1.0f;
	public const float FIXED_SPLASH_TIME = 2.5f;
	public const float PROMO_SPLASH_TIME = 2.5f;
	public const float FADE_OUT_TIME = 0.5f;
	public const float LOADING_TEXT_CHANGE_TIME = 2.5f;
	public const float PROGRESS_BAR_ANIMATION = 0.05f;

	public enum LOADING_PHASE
	{
		None,
		ProcessUpdates,
		LoadData,
		DownloadImages,
		DownloadWebTextures,
		FinalizeLoading,
		LoadingCompleted,
		DownloadSplash,
		LoadIso,
		DownloadLocalizationFile,
	}
	
	public const int RESTART_TIME_ON_RESUME = 5;
	// Update Dialog
	public const float UPDATE_FADE_OUT_ANIM_DURATION = 0.5f;
  	public const float UPDATE_FADE_IN_ANIM_DURATION = 0.25f;
  	public const float MAINTENANCE_FADE_IN_ANIM_DURATION = 0.5f;
	public const float DELAY_TO_SKIP_INTRO_STORY = 1.0f;
}
