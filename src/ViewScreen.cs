/// <summary>
/// How a view pushed on cViewStack covers the screen. Dialog is first, so a default ViewScreen is a
/// plain dialog.
/// </summary>
public enum ViewScreen
{
	Dialog,
	FullScreen,
	FullScreenBlurr,
	DialogBlurr
}
