using UnityEngine;
using System.Collections.Generic;
using System;

/// <summary>
/// Controls the ignored-players dialog: it builds one cell per ignored name and tracks which cells
/// are checked.
/// </summary>
public class cIgnoredUserList : Singleton<cIgnoredUserList> 
{
	/// <summary>
	/// The protected constructor keeps other classes from calling new on it, so it is reached
	/// through Singleton&lt;cIgnoredUserList&gt;.Instance.
	/// </summary>
	protected cIgnoredUserList () {} // guarantee this will be always a singleton only - can't use the constructor!
	
	private rIgnoredUserList 			ignoredUserRef;
	private UnityEngine.Object 			ignoredUserCell;
	/// <summary>
	/// Maps a player name to its checked cell. Its key count decides whether the unignore button is
	/// enabled.
	/// </summary>
	private Dictionary<string, rIgnoredName>	selectedCellDictionary;
	private GameObject					ignoredUserList;

	public void Open()
	{
		// Each Open creates a new dialog instance from Resources. Close destroys it, so Open and
		// Close must come in pairs.
		ignoredUserList = Instantiate(Resources.Load("IgnoredUserList")) as GameObject;
		// push to viewStack
		Singleton<cViewStack>.Instance.PushView(ignoredUserList, Close, ViewScreen.Dialog);
		
		// Parenting to the HUD camera and then resetting the local position and scale keeps the
		// dialog centred and at its authored size.
		ignoredUserList.transform.parent = Singleton<cHUD>.Instance.hudRefs.camera.transform;
		ignoredUserList.transform.localPosition = Vector3.zero;
		ignoredUserList.transform.localScale = Vector3.one;
		
		// ignoredUserRef must be set before Init and PopulateList, because both read labels and
		// the grid through it.
		ignoredUserRef = ignoredUserList.GetComponent<rIgnoredUserList>();
		
		// Unignore Button starts disabled
		UnignoreButtonEnabled(false);
		
		// run initializeCode
		Init();
		
		// populate list with message objects
		PopulateList();
	}

	public void UnignoreButtonEnabled(bool enable)
	{
		// get the button object
		UIButton button = ignoredUserRef.ignoreBtn.GetComponent<UIButton>();
		
		// enable it
		button.isEnabled = enable;
	}
	
	public void Init()
	{
		Singleton<cLocale>.Instance.SetLabelString("KEY_IGNORED_PLAYERS", ignoredUserRef.headerLbl);
		Singleton<cLocale>.Instance.SetLabelString("KEY_UNIGNORE", ignoredUserRef.ignoreBtnLbl);
		
		// The expiry check runs before the selection dictionary is rebuilt, so any pruning happens
		// before a new selection starts.
		CheckAndUnignoreUsersIfTimeComplete();
		
		// A new dictionary on every open means selections never carry over from an earlier session
		// of the dialog.
		selectedCellDictionary						= new Dictionary<string, rIgnoredName>();
	}
	
	public void ClearList()
	{
		// This takes a snapshot list of the children, so destroying them inside the loop does not
		// change what is being enumerated.
		List<Transform>	children = ignoredUserRef.ignoredUserGrid.GetComponent<UIGrid>().GetChildList();
		foreach (Transform child in children)
		{
			Destroy(child.gameObject);
		}
		// Destroy is deferred to the end of the frame, so the grid is flagged for a reposition
		// rather than laid out now.
		ignoredUserRef.ignoredUserGrid.repositionNow = true;
	}

	public void PopulateList()
	{
		CheckAndUnignoreUsersIfTimeComplete();
		
		// The list works on a copy, so changes to the game data during the loop cannot invalidate
		// this enumeration.
		Dictionary<string, object> ignoredUserListDict		= Singleton<cData>.Instance.GameData.GetIgnoredPlayersCopy();
		
		int	i = 0;
		foreach(KeyValuePair<string, object> kv in ignoredUserListDict) 
		{				
			GameObject nameCell 		= Instantiate(CachedIgnoredUserCellObject()) as GameObject;
			string	ignoredUserName 	= kv.Key;
			rIgnoredName rIUN			= nameCell.GetComponent<rIgnoredName>();
			
			// set the message string
			rIUN.nameLbl.text			= ignoredUserName;
			
			// cellNumber is the position in dictionary enumeration order, starting at 0. It is not
			// a stable player index.
			rIUN.cellNumber				= i;
			
			nameCell.transform.parent	= ignoredUserRef.ignoredUserGrid.transform;
			// Reset scale and position after parenting so that the grid, not the prefab, decides
			// where the cell goes.
			nameCell.transform.localScale = new Vector3(1f, 1f, 1f);
			nameCell.transform.localPosition = new Vector3(0f, 0f, 0f);
			i++;
		}
		ignoredUserRef.ignoredUserGrid.repositionNow = true;
		// ResetPosition scrolls the list back to the top after the content changes.
		ignoredUserRef.ignoredUserList.ResetPosition();
		
		// disable unignore button
		UnignoreButtonEnabled(false);
	}
		
	private void CheckAndUnignoreUsersIfTimeComplete()
	{
		// Each entry holds the GameTimer at which the player was ignored; ChatIgnoreTime is in minutes.
		mGameData gameData = Singleton<cData>.Instance.GameData;
		foreach(KeyValuePair<string, object> kv in gameData.GetIgnoredPlayersCopy())
		{
			if(gameData.GameTimer - Convert.ToInt32(kv.Value) >= gameData.ChatIgnoreTime * 60)
			{
				gameData.RemovePlayerFromIgnoredPlayersList(kv.Key);
			}
		}
	}
	
	public UnityEngine.Object CachedIgnoredUserCellObject()
	{
		// The prefab is loaded from Resources once and reused for every cell.
		if(ignoredUserCell == null)
		{
			ignoredUserCell = Resources.Load("IgnoredUserName");
		}
		
		return ignoredUserCell;
	}
	
	
///// Highlight Cells /////
	public void HighlightCells(rIgnoredName selectedCell, string selectedName)
	{
		// if already highlighted, remove highlight
		if(GenericHelper.GetValue(selectedCellDictionary, selectedName))
		{
			// remove from dictionary
			selectedCellDictionary.Remove(selectedName);
			
			// un highlight the cell and hide checkmark
			NGUITools.SetActive(selectedCell.checkMark.gameObject, false);
		}
		// if not, add to highlighted
		else
		{
			// add to dictionary
			selectedCellDictionary.Add(selectedName, selectedCell);

			// highlight the cell and show checkmark
			NGUITools.SetActive(selectedCell.checkMark.gameObject, true);
		}
	}
	
	
	
///// User Actions /////
	public void SelectIgnoredUser(rIgnoredName refItem)
	{
		// cache string value
		UILabel 	l 	= refItem.nameLbl.GetComponent<UILabel>();
		string 	n 	= l.text;
		
		// An empty label is ignored, so a blank name never becomes a dictionary key.
		if(n.Length > 0)
		{
			// highlight cells
			HighlightCells(refItem, n);
			
			// toggle button - only if at least one is selected
			if(selectedCellDictionary.Count >= 1)
			{
				UnignoreButtonEnabled(true);
			}
			else
			{
				UnignoreButtonEnabled(false);
			}
		}
	}
	
	public void UnignoreUser()
	{
		// With no selection, this does nothing, so an early tap leaves the list as it is.
		if(selectedCellDictionary.Count >= 1)
		{			
			foreach(string name in selectedCellDictionary.Keys)
			{
				Singleton<cData>.Instance.GameData.RemovePlayerFromIgnoredPlayersList(name);
			}
			// reset dictionary 
			selectedCellDictionary = new Dictionary<string, rIgnoredName>();
				
			//disable button 
			UnignoreButtonEnabled(false);
				
			// clear list
			ClearList();
				
			// repopulate list
			PopulateList();
		}
	}
	
	
///// Close /////
	public void Close()
	{
		Singleton<cViewStack>.Instance.PopView(ignoredUserList);
		// The references are cleared after popping and destroying, so a later Close with no new
		// Open would fail on null.
		ignoredUserList	= null;
		
		// This destroys the object that holds rIgnoredUserList, which is the instantiated dialog.
		Destroy(ignoredUserRef.gameObject);
		ignoredUserRef = null;
	}
} // END
