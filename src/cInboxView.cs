/*
 * Builds and runs the full-screen inbox. Open loads the Inbox prefab, pushes it on the view stack
 * with cInbox's close callback, parents it to the HUD camera and localizes its tab labels. Message
 * and news rows are made from prefabs that are loaded once, cached, and parented under
 * inboxRef.newsGrid. ShowMessageRead, RemoveMessage and IsMessageDisplayed find rows by scanning
 * their rSocialMessage components for a matching messageId. Close drops the cached prefabs,
 * destroys the screen and clears inboxRef, so every grid method needs Open to have run first.
 */
using UnityEngine;

using DG.Tweening;

public class cInboxView : Singleton<cInboxView> {

	/// <summary>
	/// Set by Open, read by every grid and cell method, and set to null by Close.
	/// </summary>
	private rInbox inboxRef;
	public GameObject Inbox;
	
	// For limiting the number of instantiations
	private Object newsCell;
	private Object pmCell;

	protected cInboxView () {}
	
	// Opens inbox screen
	public void Open() {
		Inbox = Instantiate( Resources.Load("Inbox") ) as GameObject;
		Singleton<cViewStack>.Instance.PushView(Inbox, Singleton<cInbox>.Instance.CloseView, ViewScreen.FullScreenBlurr);
		Inbox.transform.parent = Singleton<cHUD>.Instance.hudRefs.camera.transform;
		// Position and scale are reset after re-parenting, so the screen sits at the camera's
		// origin at unit size whatever transform the prefab was saved with.
		Inbox.transform.localPosition = Vector3.zero;
		Inbox.transform.localScale = Vector3.one;
		inboxRef = Inbox.GetComponent<rInbox>();
		// This call has to follow GetComponent, because LocalizeLabels reads its labels through
		// inboxRef.
		LocalizeLabels();
	}
	
	public void LocalizeLabels() {		
		Singleton<cLocale>.Instance.SetLabelString("KEY_INBOX", inboxRef.inboxTabLbl);
		Singleton<cLocale>.Instance.SetLabelString("KEY_NEWS", inboxRef.newsTabLbl);
		Singleton<cLocale>.Instance.SetLabelString("KEY_NO_MESSAGES", inboxRef.noNewsLbl);
		Singleton<cLocale>.Instance.SetLabelString("KEY_NEW_MESSAGE", inboxRef.newMessageBtnLbl);
	}
	
	public rInbox InboxRef { 
		get{ return inboxRef; }
	}
	
	// Destroys unnecessary things in cache
	public void DestroyCellRef() {
		newsCell = null;
		pmCell = null;
	}
	
	// Closes the inbox
	public void Close() {
		// The cached prefabs are cleared first. Once inboxRef is null, any grid method called
		// before the next Open would dereference null.
		DestroyCellRef();
		NGUITools.Destroy(inboxRef.gameObject);
		inboxRef = null;
	}
	
	// Changes color of given message cell and makes it inactive
	public void ShowMessageRead( string messageId ) {
		// Only the first row whose messageId matches gets the read sprite; the row stays in the
		// grid, and an id with no match changes nothing.
		var allChildren = inboxRef.newsGrid.GetComponent<UIGrid>().GetChildList();
		foreach( var child in allChildren ) {
			var childScript = child.gameObject.GetComponent<rSocialMessage>();
			if( childScript.messageId == messageId ) {
				childScript.messageRowBackground.spriteName = "NewsRead_Strip";
				break;
			}
		}
	}
	
	// Removes a message given a message id
	public void RemoveMessage( string messageId ) {
		var allChildren = inboxRef.newsGrid.GetComponent<UIGrid>().GetChildList();
		foreach( var child in allChildren ) {
			var childScript = child.gameObject.GetComponent<rSocialMessage>();
			var childMessageId = childScript.messageId;
			if( childMessageId == messageId ) {
				// Unity defers Destroy to the end of the frame, so IsMessageDisplayed called in
				// the same frame still finds this row.
				Destroy(child.gameObject);
				break;
			}
		}
	}
	
	public bool IsMessageDisplayed( string messageId ) {
		// This is a linear scan that returns true on the first match and false when the grid is
		// empty.
		var allChildren = inboxRef.newsGrid.GetComponent<UIGrid>().GetChildList();
		foreach( var child in allChildren ) {
			var childScript = child.gameObject.GetComponent<rSocialMessage>();
			if( childScript.messageId == messageId ) {
				return true;
			}
		}
		return false;
	}

	// Creates a Private Message cell and adds it to inboxRef.newsGrid
	public void CreateInboxCell( mMessage messageState ) {
		// Set up for the info needed to display on the cell
		var sender = messageState.Username;
		string subject;
		// A localized subject dictionary takes priority, and the entry is picked by the user's
		// language; the plain Subject is used only when MultiLingualSubject is null.
		if( messageState.MultiLingualSubject == null )	subject = messageState.Subject;
		else											subject =GenericHelper.GetStringFromDictionary(messageState.MultiLingualSubject, Singleton<cLocale>.Instance.userLanguage);
		
		var actualTimestamp = GenericHelper.IntValue(messageState.Timestamp);
		
		// This local hides the pmCell field. The prefab comes from the cache, but each call still
		// creates a new instance.
		var pmCell = Instantiate( CachedPMCellObject() ) as GameObject;
		pmCell.transform.parent = inboxRef.newsGrid.transform;
		// Scale and position are reset after parenting, so the row starts at unit size at the
		// grid's origin.
		pmCell.transform.localScale = new Vector3(1f,1f,1);
		pmCell.transform.localPosition = new Vector3(0f,0f,0);
		var pmCellRef = pmCell.GetComponent<rSocialMessage>();
		pmCellRef.messageId = messageState.MessageId;
		pmCellRef.fromNameLbl.text = sender;
		pmCellRef.subjectContentLbl.text = subject;
		pmCellRef.timeLbl.text = GenericHelper.GetTimeString(actualTimestamp, true);
		// Read messages show different color
		if( messageState.Read ) 	pmCellRef.messageRowBackground.spriteName = "NewsRead_Strip";
		else 						pmCellRef.messageRowBackground.spriteName = "social_BarBG";

		
		Singleton<cLocale>.Instance.SetLabelString("KEY_FROM", pmCellRef.fromTxtLbl);
		Singleton<cLocale>.Instance.SetLabelString("KEY_SUBJECT", pmCellRef.subjectTxtLbl);
		Singleton<cLocale>.Instance.SetLabelString("KEY_VIEW", pmCellRef.viewBtnLbl);
	}
	
	// Creates a News cell and adds it to inboxRef.newsGrid
	public void CreateNewsCell( mNews newsState ) {
		// Instantiate news cell item
		var newsCell = Instantiate( CachedNewsCellObject() ) as GameObject;
		newsCell.transform.parent = inboxRef.newsGrid.transform;
		newsCell.transform.localScale = new Vector3(1f,1f,1);
		newsCell.transform.localPosition = new Vector3(0f,0f,0);
		
		// Set the values of appropriate objects in rNewsItem
		var newsCellRef = newsCell.GetComponent<rNewsItem>();
		// Variables needed to start revenge attack
		newsCellRef.opponentName = newsState.Username;
		newsCellRef.newsId = newsState.NewsId;
		// Headline message
		var headlinePrefix = "[AC6A0D]"+newsState.Username+" [190707]"+Singleton<cLocale>.Instance.GetString("KEY_ATTACKED_YOU")+" ";
		// Gold and honor string indexes based on attack result
		var goldIndex = "";
		var hpIndex = "";
		// supportEncoding makes the bracketed colour tags in the headline render as colours
		// instead of showing as text.
		newsCellRef.headlineLbl.GetComponent<UILabel>().supportEncoding = true;
		Color textColor;
		// Only the exact AttackerWon value checked here takes the first branch, which puts a minus
		// sign before both amounts; any other value shows coins unsigned and honor with a plus.
		// Example: Coins 120 and HonorPoints 5 become "-120" and "-5" in the first branch, and
		// "120" and "+5" otherwise.
		if( newsState.AttackerWon.Equals("5002") ) {
			headlinePrefix += "[DF0101]"+Singleton<cLocale>.Instance.GetString("KEY_LOST_THE_FIGHT")+string.Empty;
			goldIndex = "-";
			hpIndex = "-";
			textColor = new Color( 0.54f, 0.03f, 0.03f, 1f );
		}
		else {
			headlinePrefix += "[31B404]"+Singleton<cLocale>.Instance.GetString("KEY_WON_THE_FIGHT")+string.Empty;
			goldIndex = string.Empty;
			hpIndex = "+";
			textColor = new Color( 0.04f, 0.38f, 0.04f, 1f );
		}
		goldIndex += newsState.Coins.ToString();
		hpIndex += newsState.HonorPoints.ToString();
		newsCellRef.headlineLbl.text = headlinePrefix;
		newsCellRef.timeLbl.text = GenericHelper.GetTimeString( GenericHelper.IntValue(newsState.Timestamp), true );
		newsCellRef.coinsLostLbl.GetComponent<UILabel>().supportEncoding = true;
		newsCellRef.hpLostLbl.GetComponent<UILabel>().supportEncoding = true;
		newsCellRef.coinsLostLbl.color = textColor;
		newsCellRef.hpLostLbl.color = textColor;
		newsCellRef.coinsLostLbl.text = goldIndex;
		newsCellRef.hpLostLbl.text = hpIndex;

		// Health Bars
		var attackerHPBar = newsCellRef.yourDamageBar.GetComponent<UISprite>();
		var defenderHPBar = newsCellRef.enemyDamageBar.GetComponent<UISprite>();
		
		// Fill is the share of 100 that remains: a damage of 30 gives (100 - 30) / 100 = 0.7, 0
		// gives a full bar and 100 an empty one.
		attackerHPBar.fillAmount = (100f - newsState.DefenderHealthDamage) / 100f;
		defenderHPBar.fillAmount = (100f - newsState.AttackerHealthDamage) / 100f;

		Singleton<cLocale>.Instance.SetLabelString("KEY_YOU", newsCellRef.YourDamageLbl);
		Singleton<cLocale>.Instance.SetLabelString("KEY_ENEMY", newsCellRef.EnemyDamageLbl);
		Singleton<cLocale>.Instance.SetLabelString("KEY_REVENGE", newsCellRef.revengeBtnLbl);
		
		// News rows that are already read lose their revenge button; unread rows keep it.
		if( newsState.Read )
			NGUITools.SetActive(newsCellRef.revengeButton, false);
	}

	// Limiting the number of instantiations
	public Object CachedNewsCellObject() {
		// The prefab is loaded on the first call, and the same asset is returned after that until
		// DestroyCellRef clears it.
		if ( this.newsCell == null ) {
			this.newsCell = Resources.Load("NewsCell") as Object;
		}
		return this.newsCell;
	}
	
	// Limiting the number of instantiations
	public Object CachedPMCellObject() {
		// Works like the news cache but for the private message cell prefab; it is cleared by the
		// same DestroyCellRef call.
		if ( this.pmCell == null ) {
			this.pmCell = Resources.Load("SocialMessageCell") as Object;
		}
		return this.pmCell;
	}
	
}
