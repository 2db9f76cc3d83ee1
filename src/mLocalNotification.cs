/*
 * Plain data holder for one local notification: a key, a delay in seconds from now, and its
 * display strings, passed to the notification service's Notify.
 */
using UnityEngine;

public class mLocalNotification
{
	private string key;
	private long secondsFromNow;
	private string text;
	private string title;
	private string subTitle;
	private string note;
	private string smallIcon;
	private string largeIcon;
	
	/// <summary>
	/// The helper callers pass the localized message as subTitle and leave text empty.
	/// </summary>
	public mLocalNotification( 
		string key,
		long secondsFromNow,
		string title,
		string subTitle,
		string text = "",
		string note = "",
		string smallIcon = "",
		string largeIcon = "")
	{
		this.key = key;
		this.secondsFromNow = secondsFromNow;
		this.text = text;
		this.title = title;
		this.subTitle = subTitle;
		this.note = note;
		// Every instance starts with the icon name "notification" whatever smallIcon is passed;
		// only the SmallIcon setter changes it.
		this.smallIcon = "notification";
		this.largeIcon = largeIcon;
	}
	
	public string Key
	{
		get
		{
			return key;
		}
		set
		{
			key = value;
		}
	}
	
	public long SecondsFromNow
	{
		get
		{
			return secondsFromNow;
		}
		set
		{
			secondsFromNow = value;
		}
	}
	
	public string Text
	{
		get
		{
			return text;
		}
		set
		{
			text = value;
		}
	}
	
	public string Title
	{
		get
		{
			return title;
		}
		set
		{
			title = value;
		}
	}
	
	public string SubTitle
	{
		get
		{
			return subTitle;
		}
		set
		{
			subTitle = value;
		}
	}
	
	public string Note
	{
		get
		{
			return note;
		}
		set
		{
			note = value;
		}
	}
	
	public string SmallIcon
	{
		get
		{
			return smallIcon;
		}
		set
		{
			smallIcon = value;
		}
	}
	
	public string LargeIcon
	{
		get
		{
			return largeIcon;
		}
		set
		{
			largeIcon = value;
		}
	}
}
