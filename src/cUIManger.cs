/*
 * Tracks which of two UI scenes is active. It switches between them by closing the current one,
 * then loading the requested scene and recording its id in activeId.
 */
using UnityEngine.SceneManagement;

public class cUIManger : Singleton<cUIManger>
{
    protected cUIManger() { }

    public UI activeId = UI.none;

    public enum UI
    {
        none   = 0,
        Start  = 1,
        Loading = 2
    }

    public void Initialize() { }

    public void SetUI( UI id )
    {
        // The old UI is closed before the new scene loads. Passing none closes the current UI but
        // loads nothing and leaves activeId unchanged.
        switch ( activeId )
        {
            case UI.Start:
                Singleton<cStart>.Instance.OnClose();
                break;
            case UI.Loading:
                Singleton<cLoading>.Instance.Close();
                break;
        }

        switch ( id )
        {
            case UI.Start:
                LoadScene( "StartScene", UI.Start );
                break;
            case UI.Loading:
                LoadScene( "LoadingScene", UI.Loading );
                break;
        }
    }

    public void LoadScene( string name, UI id )
    {
        SceneManager.LoadScene( name );
        // activeId is updated only after LoadScene returns, so the close step of the next SetUI
        // targets this id.
        activeId = id;
    }
}
