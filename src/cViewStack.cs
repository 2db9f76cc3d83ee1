/*
 * Keeps an ordered stack of open views in four parallel lists (name, object, close delegate,
 * screen kind) that are indexed together, and raises static UnityEvents as views of each screen
 * kind come and go. PeekView runs the top view's close delegate. PopView removes a given view and
 * fires the empty events. IsViewOpen first drops entries whose object was destroyed or
 * deactivated. Two counters, for full-screen and full-screen-blur views, decide when their push
 * and empty events fire.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;

public class cViewStack : Singleton<cViewStack>
{

    /// <summary>
    /// eAppState reads this flag to ignore the back key; nothing in this class sets or reads it.
    /// </summary>
    public bool isLock;

    private List<System.Action> closeMethodList = new List<System.Action>();
    private List<GameObject>    viewList         = new List<GameObject>();

    private List<ViewScreen> viewScreenLst = new List<ViewScreen>();
    private List<string>     viewNamesLst  = new List<string>();

    /// <summary>
    /// Counts open FullScreenBlurr views. Its push event fires only on the change from 0 to 1, and
    /// its empty event only on the change from 1 to 0.
    /// </summary>
    private int             blurrScreenCounter;
    /// <summary>
    /// Counts open FullScreen views. Unlike the blur counter, its push event fires on every
    /// FullScreen push.
    /// </summary>
    private int             fulScreenCounter;
    /// <summary>
    /// Set by the DIALOG_TYPES overload of PushView and reset to NONE by PopView. While it holds
    /// ISO_INFO_VIEW, IsStackEmpty reports empty.
    /// </summary>
    private DIALOG_TYPES    dialogType;

    public static UnityEvent onViewStackEmpty               = new UnityEvent();
    public static UnityEvent onViewStackFirstPush           = new UnityEvent();

    public static UnityEvent onFullScreenViewStackEmpty     = new UnityEvent();
    public static UnityEvent onFullScreenViewPush           = new UnityEvent();

    public static UnityEvent onFullScreenBlurrViewStackEmpty  = new UnityEvent();
    public static UnityEvent onFullScreenBlurrViewPush        = new UnityEvent();

    public static UnityEvent onDialogBlurrViewStackEmpty      = new UnityEvent();
    public static UnityEvent onDialogBlurrViewPush            = new UnityEvent();

    public void PushView( GameObject view, System.Action viewCloseMethod, ViewScreen viewScreen = ViewScreen.Dialog )
    {
        if ( view == null || viewCloseMethod == null )
        {
            Singleton<cCommonDialog>.Instance.ShowText( "Error", "You are pushing null view or delegate in viewstack", cCommonDialog.dialogButtonType.Ok, null );
        }
        else
        {
            // A view already present with the same name and delegate is taken out and re-added at
            // the top, so pushing it twice moves it up instead of duplicating it. The index comes
            // from the delegate list and is used for all four lists.
            if ( this.viewNamesLst.Contains( view.name ) && this.closeMethodList.Contains( viewCloseMethod ) )
            {
                int index = this.closeMethodList.IndexOf( viewCloseMethod );
                this.viewScreenLst.RemoveAt( index );
                this.viewList.RemoveAt( index );
                this.viewNamesLst.RemoveAt( index );
                this.closeMethodList.Remove( viewCloseMethod );
            }

            this.viewNamesLst.Add( view.name );
            this.viewList.Add( view );
            this.closeMethodList.Add( viewCloseMethod );
            this.viewScreenLst.Add( viewScreen );

            if ( viewScreen == ViewScreen.FullScreenBlurr )
            {
                if ( this.blurrScreenCounter == 0 )
                {
                    onFullScreenBlurrViewPush.Invoke();
                }
                this.blurrScreenCounter++;
            }

            if ( viewScreen == ViewScreen.FullScreen )
            {
                this.fulScreenCounter++;
                onFullScreenViewPush.Invoke();
            }

            // The stack-level events fire only when this push brought the count to exactly 1. A
            // DialogBlurr view pushed above other views therefore raises no DialogBlurr event.
            if ( this.viewList.Count == 1 )
            {
                onViewStackFirstPush.Invoke();

                if ( viewScreen == ViewScreen.DialogBlurr )
                {
                    onDialogBlurrViewPush.Invoke();
                }
            }
        }
    }

    public void PushView( GameObject view, System.Action viewCloseMethod, DIALOG_TYPES dialogType )
    {
        this.dialogType = dialogType;

        // Always passes Dialog as the screen kind, so this overload never touches the full-screen
        // or blur counters.
        this.PushView( view, viewCloseMethod, ViewScreen.Dialog );
    }

    public void PeekView()
    {
        // Runs the top view's close delegate without removing its entry; on an empty stack the
        // index is -1 and the list throws.
        this.closeMethodList[ this.closeMethodList.Count - 1 ]();
    }

    public bool IsViewOpen()
    {
        // Stale entries are purged first, so a view destroyed or hidden without PopView does not
        // count as open.
        this.CleanImmediate();
        if ( this.closeMethodList == null || this.closeMethodList.Count == 0 )
        {
            return false;
        }
        return true;
    }

    private IEnumerator Clean()
    {
        yield return null;
        this.CleanImmediate();
    }

    private void CleanImmediate()
    {
        // Walks backwards so that RemoveAt does not shift entries not yet visited. No counters
        // change and no events fire for the entries removed here.
        for ( int i = this.viewList.Count - 1 ; i >= 0 ; i-- )
        {
            if ( this.viewList[i] == null || !this.viewList[i].activeSelf )
            {
                this.viewList.RemoveAt( i );
                this.closeMethodList.RemoveAt( i );
                this.viewScreenLst.RemoveAt( i );
                // The name list is the only one removed with a bounds check.
                if ( i < this.viewNamesLst.Count )
                {
                    this.viewNamesLst.RemoveAt( i );
                }
            }
        }
    }

    public void PopView( GameObject view )
    {
        // dialogType is cleared first, even when the view turns out not to be on the stack.
        dialogType = DIALOG_TYPES.NONE;

        if ( viewList.Count > 0 )
        {
            // A view that is not on the stack is ignored and no events fire.
            int index = viewList.IndexOf( view );
            if ( index < 0 )
            {
                return;
            }
            viewNamesLst.RemoveAt( index );
            viewList.RemoveAt( index );
            closeMethodList.RemoveAt( index );

            // The screen kind is read from the removed index, and that entry is what gets removed
            // at the end.
            if ( viewScreenLst[ index ] == ViewScreen.FullScreen )
            {
                fulScreenCounter--;
            }

            // dialogType was reset to NONE above, so here empty simply means no objects remain.
            if ( IsStackEmpty() )
            {
                onViewStackEmpty.Invoke();

                if ( viewScreenLst[ index ] == ViewScreen.DialogBlurr )
                {
                    onDialogBlurrViewStackEmpty.Invoke();
                }
            }

            // Fires on every pop while no FullScreen view is open, not only when the count drops
            // to zero.
            if ( fulScreenCounter == 0 )
            {
                onFullScreenViewStackEmpty.Invoke();
            }

            if ( viewScreenLst[ index ] == ViewScreen.FullScreenBlurr )
            {
                blurrScreenCounter--;
                if ( blurrScreenCounter == 0 )
                {
                    onFullScreenBlurrViewStackEmpty.Invoke();
                }
            }

            // The screen kind is removed at the same index, after all the checks above have read
            // that entry.
            viewScreenLst.RemoveAt( index );
        }
    }

    public bool IsStackEmpty()
    {
        // An ISO_INFO_VIEW dialog makes the stack report empty even when views are on it.
        return viewList.Count == 0 || dialogType == DIALOG_TYPES.ISO_INFO_VIEW;
    }

    public GameObject GetTopView()
    {
        if ( viewList.Count > 0 )
        {
            // Returns the last pushed entry, or null when the stack is empty. No cleanup runs
            // here, so the entry may be destroyed or inactive.
            return viewList[ viewList.Count - 1 ];
        }
        return null;
    }
}
