/*
 * Connects Unity lifecycle callbacks to the cAppState singleton. Awake removes leftover singleton
 * objects, Start logs the launch and reports it, and pause and resume are forwarded. The Escape
 * key either closes the top view, asks for quit confirmation, or quits outright while loading.
 */
using UnityEngine;

public class eAppState : MonoBehaviour
{

    private void Awake()
    {
        this.PreLaunched();
        awakeCalled = true;
    }

    private void Start()
    {
        Singleton<cAnalytics>.Instance.LogEvent( "GAME_LAUNCH" );
        Singleton<cAppState>.Instance.Launched();
    }

    public void PreLaunched()
    {
        GameObject[] array = UnityEngine.Object.FindObjectsOfType<GameObject>();
        for ( int i = 0 ; i < array.Length ; i++ )
        {
            if ( array[ i ].name.StartsWith( "(singleton)" ) )
            {
                // DestroyImmediate removes these objects at once rather than at the end of the
                // frame, so later lookups in this frame do not find them.
                UnityEngine.Object.DestroyImmediate( array[ i ] );
            }
        }
    }

    private void Update()
    {
        if ( Input.GetKeyDown( KeyCode.Escape ) )
        {
            // Back is handled only after loading is complete and while no SNS loader, tutorial or
            // view lock is active. With views open, it runs the top view's close delegate through
            // PeekView.
            if ( Singleton<cLoading>.Instance.loadingPhase == kLoading.LOADING_PHASE.LoadingCompleted && !Singleton<SNSLoader>.Instance.isShowing && !Singleton<cTutorialNew>.Instance.IsTutorialMode() && !Singleton<cViewStack>.Instance.isLock )
            {
                if ( !Singleton<cViewStack>.Instance.IsViewOpen() )
                {
                    Singleton<cAppState>.Instance.QuitConfirmation();
                }
                else
                {
                    Singleton<cViewStack>.Instance.PeekView();
                }
            }
            else if ( Singleton<cLoading>.Instance.loadingPhase != kLoading.LOADING_PHASE.LoadingCompleted )
            {
                Singleton<cAppState>.Instance.Quit();
            }
        }
    }

    private static bool awakeCalled = false;

    private void OnApplicationPause( bool paused )
    {
        if ( paused )
        {
            // The static flag is cleared on pause, so the next unpause reports Resumed. Awake sets
            // the flag to true, so an unpause arriving before any pause is not reported.
            awakeCalled = false;
            Singleton<cAppState>.Instance.Paused();
        }
        else if ( !awakeCalled )
        {
            Singleton<cAppState>.Instance.Resumed();
        }
    }

    private void OnApplicationQuit()
    {
    }

    private void OnDisable()
    {
    }
}
