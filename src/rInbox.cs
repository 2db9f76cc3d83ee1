/*
 * Holds inspector-assigned references to the inbox window: tab labels and sprites, the news scroll
 * view and grid, the empty-news placeholder, and tag badges. It has no behaviour of its own.
 */
using UnityEngine;

public class rInbox : MonoBehaviour {

	public UILabel inboxTabLbl;
	public UILabel newsTabLbl;
	public UILabel newMessageBtnLbl;
	public UILabel noNewsLbl;
	
	/* newsprites and news scroll*/
	public UIScrollView newsScroll;
	public UIGrid newsGrid;
	public UISprite noNewsIconImg,inboxTabImg,newsTabImg,noNewsBgImg;	

	/* inbox tag */ 
	public UISprite inboxTagImg;
	public UILabel inboxTagLbl;
	public UISprite newsTagImg,whatsNewTagImg;
	public UILabel newsTagLbl,whatsNewTagLbl;

	protected rInbox() {
	}
	
}
