/*
 * Stacks UI panels by depth. PushPanelGameObject renumbers a panel and its nested panels upward
 * from the current top and records the highest depth used. PopPanelGameObject removes a panel and
 * sets the top to one above the highest remaining record, or to 2 when none remain. Arrange walks
 * the hierarchy recursively and keeps each nested panel's offset from its parent panel.
 */
using System.Collections.Generic;
using UnityEngine;

public class cPanelDepthManager : Singleton <cPanelDepthManager>
{
	// private constructor, cannot instantiate
	private cPanelDepthManager() {}
	
	private Dictionary<object, int> panelDictionary;
	private int topPanelDepth = 2;
	
	public void PushPanelGameObject( GameObject panelGameObject )
	{
		// Only a push creates the dictionary, and PopPanelGameObject reads it without this check,
		// so a push must come before any pop.
		if ( panelDictionary == null )
		{
			panelDictionary = new Dictionary<object, int>();
		}

		objectsTraversed = 0;
		scrollViews = 0;
		UIPanel panel = panelGameObject.GetComponent< UIPanel >();
		this.topPanelDepth = this.ArrangePanelGameObjectRecursiveDepths( panel, topPanelDepth );
		// Dictionary.Add throws if the same GameObject is pushed twice without a pop in between.
		panelDictionary.Add( panelGameObject, this.topPanelDepth );
		topPanelDepth++;
	}
	
	public void PopPanelGameObject( GameObject panelGameObject )
	{
		if ( panelDictionary.ContainsKey( panelGameObject ) )
		{
			panelDictionary.Remove( panelGameObject );
		}
		
		topPanelDepth = 0;
		
		if ( panelDictionary.Count == 0 )
		{
			topPanelDepth = 2;
		}
		else
		{
			foreach ( KeyValuePair<object, int> panelDictKVPair in panelDictionary )
			{
				topPanelDepth = Mathf.Max( topPanelDepth, panelDictKVPair.Value );
			}
			
			topPanelDepth++;
		}
	}
	
	private int ArrangePanelGameObjectRecursiveDepths( UIPanel panel, int newDepth )
	{
		return Arrange( panel.gameObject, 0, newDepth );
	}

	private static int objectsTraversed = 0;
	private static int scrollViews;

	private int Arrange( GameObject go, int parentPanelDepth, int newDepth )
	{
		objectsTraversed++;
		
		int returnDepth = newDepth;

		// Check if this object is a child window
		UIPanel panel = go.GetComponent< UIPanel >();

		if ( panel != null )
		{
			parentPanelDepth = panel.depth;
			// This should be the new base value for our recursive calls
			panel.depth = newDepth;
            // If this panel has a scroll view then we don't need to recurse further
			if ( go.GetComponent< UIScrollView >() != null )
			{
				scrollViews++;
				return returnDepth;
			}
		}
		
		//If no children then stop
		int childCount = go.transform.childCount;
		if ( childCount == 0 )
		{
			return returnDepth;
		}
		
		foreach ( Transform child in go.transform )
		{
			UIPanel childPanel = child.GetComponent< UIPanel >();
			if ( childPanel == null )
			{
				returnDepth = Mathf.Max( returnDepth, Arrange( child.gameObject, parentPanelDepth, newDepth ) );
			}
			else
			{
				// Nested panels keep their original gap from the parent. Example: with an original
				// parent depth of 3, a child at depth 5 and a new base of 10, the child gets 12.
				int childRelativeDepth = childPanel.depth - parentPanelDepth;
				int result = Arrange( child.gameObject, parentPanelDepth, newDepth + childRelativeDepth );
				returnDepth = ( result > returnDepth ) ? result : returnDepth;
			}
		}
		
		return returnDepth;
	}
}
