/*
 * Holds the announcement dialog's labels and checkmark for cAnnouncementView to fill.
 */
using UnityEngine;

public class rAnnouncement : MonoBehaviour 
{
    public UILabel announcementTitle;
    public UILabel announcementMessage;
    public UILabel okLabel;
    public UILabel donotShowAgainLabel;
    public UISprite checkMark;
}
